/*
 * When something enters this trigger, the camera is parented to the ball and the ball's CamUp
 * child is moved to (0, 8, -15).
 */
using UnityEngine;

public class ChilderScript : MonoBehaviour {
    public Transform Ball;
 
 public GameObject Cam;

 public void OnTriggerEnter (Collider theCollider) {

Cam.transform.parent = Ball.transform;

   Transform CamUp = Ball.transform.Find("CamUp");
   CamUp.position = new Vector3(0,8,-15);
  
   }
}
