/*
 * Keyboard control for the log: holding "a" or "d" tilts it at the same 0.7-per-second rate and
 * within the same ±0.35 z limit as LogScript's buttons.
 */
using UnityEngine;

public class gameDownGUI : MonoBehaviour {
    public GUISkin theSkin;
 public Transform theLog;

public void Update () {
  if (Input.GetKey ("a"))
  {
 if (theLog.rotation.z < 0.35f){
  Quaternion rot = theLog.rotation;
  rot.z = theLog.rotation.z + 0.7f * Time.deltaTime;
  theLog.rotation = rot; 
 }
  }
  if (Input.GetKey ("d"))
  {
 if (theLog.rotation.z > -0.35f){
  Quaternion rot = theLog.rotation;
  rot.z = theLog.rotation.z + -0.7f * Time.deltaTime;
  theLog.rotation = rot; 
 }
  }
}
}
