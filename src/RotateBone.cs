/*
 * LateUpdate runs after Update, and while the first-person camera object is active it overwrites
 * the local rotation of both spine bones and the neck with the camera's negated local angles.
 */
using UnityEngine;

[System.Serializable]
public class RotateBone : MonoBehaviour{
 public  Transform  BoneToMoveSpine1 ;
 public  Transform  BoneToMoveSpine2 ;
 public  Transform  BoneToMoveNeck ;
 public  Transform  camera1st ;
private  float  rotationX  ;
private  float  rotationY  ;
private  float  rotationZ  ;
 public void LateUpdate ()
{
 if ( camera1st.gameObject.activeSelf)
{
 float newRotationZ  =  - camera1st.localRotation.eulerAngles.z ;
 float newRotationX  =  - camera1st.localRotation.eulerAngles.x ;
 float newRotationY  =  - camera1st.localRotation.eulerAngles.y ;
// Arguments go in as Z, X, Y to parameters named X, Y, Z, and the setter reorders them again, so
// camera Euler (10, 20, 30) becomes bone Euler (-30, -20, -10).
changeBoneOrientation ( newRotationZ , newRotationX , newRotationY );
}
}
 public   void  changeBoneOrientation ( float newRotationX , float newRotationY , float newRotationZ )
{
rotationX  =  newRotationX ;
rotationY  =  newRotationY ;
rotationZ  =  newRotationZ ;
// Each bone gets these same absolute angles, not an offset from its previous pose.
Quaternion spine1Rotation  =  BoneToMoveSpine1.localRotation ;
spine1Rotation.eulerAngles  =  new Vector3 ( rotationX , rotationZ , rotationY );
BoneToMoveSpine1.localRotation  =  spine1Rotation ;
Quaternion spine2Rotation  =  BoneToMoveSpine2.localRotation ;
spine2Rotation.eulerAngles  =  new Vector3 ( rotationX , rotationZ , rotationY );
BoneToMoveSpine2.localRotation  =  spine2Rotation ;
Quaternion neckRotation  =  BoneToMoveNeck.localRotation ;
neckRotation.eulerAngles  =  new Vector3 ( rotationX , rotationZ , rotationY );
BoneToMoveNeck.localRotation  =  neckRotation ;
}
}
