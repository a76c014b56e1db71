using UnityEngine;

/// <summary>
/// Keyboard control for the ball: holding "q" pushes it toward +x and holding "e" pushes it toward
/// -x.
/// </summary>
public class gameUpGUI : MonoBehaviour {
    public GUISkin theSkin;
 public Transform theBall;
public void Update () {

 if (Input.GetKey ("q")){
    theBall.rigidbody.AddForce (10,0,0);
     }
     
   if (Input.GetKey ("e")){
    theBall.rigidbody.AddForce (-10,0,0);
     }   
}
}
