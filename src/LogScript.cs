/*
 * Tilts the log while its on-screen buttons are held, resets its rotation when "r" is held, and
 * quits the application on Escape.
 */
using UnityEngine;

public class LogScript : MonoBehaviour {
    public Transform theLog;
    
   public bool LogRotateLeftOn;
   public bool LogRotateRightOn;

public void Start () {
LogRotateLeftOn = false;
LogRotateRightOn = false;
}

public void Update () {

if (Input.GetKey ("escape"))
        Application.Quit ();
		
	 if (Input.GetKey ("r")) {
    Respawn();
	}
	
	if (LogRotateLeftOn == true){
	// The z component of the rotation quaternion changes by 0.7 per second of frame time. It
	// changes only while it is inside ±0.35, so the last frame can carry it slightly past the
	// limit.
	if (theLog.transform.rotation.z < 0.35f){
  Quaternion rot = theLog.transform.rotation;
  rot.z = theLog.transform.rotation.z + 0.7f * Time.deltaTime;
  theLog.transform.rotation = rot; 
 }
 }
 
 if (LogRotateRightOn == true){
	if (theLog.transform.rotation.z > -0.35f){
  Quaternion rot = theLog.transform.rotation;
  rot.z = theLog.transform.rotation.z + -0.7f * Time.deltaTime;
  theLog.transform.rotation = rot; 
 }
 }

}

public void Respawn () {
// The x, y and z components are set to zero one after another, and w is left unchanged.
Quaternion rot = theLog.transform.rotation;
rot.x = 0;
theLog.transform.rotation = rot;

rot = theLog.transform.rotation;
rot.y = 0;
theLog.transform.rotation = rot;

rot = theLog.transform.rotation;
rot.z = 0;
theLog.transform.rotation = rot;
   }

public void LogRotateLeftDown (){
   LogRotateLeftOn = true; 

  }
public void LogRotateLeftUp (){
   LogRotateLeftOn = false;
  }
public void LogRotateRightDown (){
   LogRotateRightOn = true; 

  }
public void LogRotateRightUp (){
   LogRotateRightOn = false; 
  }
}
