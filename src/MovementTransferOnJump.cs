/*
 * Four named modes, None to PermaLocked, for movement transfer on jump.
 */
using System;

[Serializable]
public enum MovementTransferOnJump
{
    None,

    InitTransfer,

    PermaTransfer,

    PermaLocked
}
