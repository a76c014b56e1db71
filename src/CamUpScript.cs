using UnityEngine;

public class CamUpScript : MonoBehaviour {
    public Transform theBall;

public void Update () {
    // Below y = -10 this negates the camera's height on every frame, so it flips sign each frame
    // while the ball stays down.
    if (theBall.transform.position.y < -10){
	Debug.Log (theBall.transform.position.y);
 Vector3 pos = transform.position;
 pos.y = - transform.position.y;
 transform.position = pos;
  }
}
}
