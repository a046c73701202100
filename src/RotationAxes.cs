/*
 * Selects the mouse rotation axes: both X and Y, X only, or Y only.
 */
using System;

[Serializable]
public enum RotationAxes
{
    MouseXAndY,

    MouseX,

    MouseY
}
