using UnityEngine;

public class CamUpScript : MonoBehaviour {
    public Transform theBall;

public void Update () {
    // Below y = -10 a camera height below zero is mirrored above it, so the camera stays up.
    if (theBall.transform.position.y < -10){
	Debug.Log (theBall.transform.position.y);
 Vector3 pos = transform.position;
 pos.y = Mathf.Abs(transform.position.y);
 transform.position = pos;
  }
}
}
