/*
 * Drives the ball: while a side button is held, a sideways force of 10 is applied each frame. A
 * ten-second timer gives the ball side a point if the ball is still above y = -5 and then lets
 * Update start the next timer. Respawn puts the ball and the camera back at their start positions.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;

public class BallScript : MonoBehaviour {
    public Vector3 ballVelocity;
 public Vector3 ballVelocityStart;
 
 public bool BallRotateLeftOn;
 public bool BallRotateRightOn;

 
 public GameObject CamUp;
 
 public GameObject Scoring;
 
 public bool BallTimerOn = true;
 
 public void  Start (){
 // The starting velocity is stored so Respawn can give the ball the same velocity again.
 ballVelocityStart = rigidbody.velocity; 
 BallRotateLeftOn = false;
 BallRotateRightOn = false;
 StartCoroutine(BallScoreTimer());
}

public void  Update (){

if (Input.GetKey("r")) {
    Respawn();
	BallTimerOn = true;
	}
	
	if (BallRotateLeftOn == true){
	rigidbody.AddForce (-10,0,0);
	}
	if (BallRotateRightOn == true){
	rigidbody.AddForce (10,0,0);
	}
	
	if (BallTimerOn){
	
	  // BallScoreTimer clears BallTimerOn before its first wait, so Update starts only one timer
	  // each time the flag is set.
	  StartCoroutine(BallScoreTimer());
	  Debug.Log ("Start Ball Timer");
	}

}

public IEnumerator BallScoreTimer (){
BallTimerOn = false;
yield return new WaitForSeconds(10);
    // If the ball has fallen to y = -5 or lower, no point is given and the flag stays off until
    // Respawn sets it again.
    if (transform.position.y > -5){
	Scoring.GetComponent<ScoringSystem>().SendMessage("AddBallScore");
	 BallTimerOn = true;
	}

}


public void Respawn () {

CamUp.transform.parent = null;
 CamUp.transform.position = new Vector3(0,8,-15);

// The three separate writes leave the ball at (0, 3, 0).
Vector3 pos = transform.position;
pos.x = 0;
transform.position = pos;

pos = transform.position;
pos.y = 3;
transform.position = pos;

pos = transform.position;
pos.z = 0;
transform.position = pos;

   rigidbody.velocity = ballVelocityStart;
   // A timer still waiting is stopped, so Update starts just one.
   StopAllCoroutines();
   BallTimerOn = true;
  }

public void BallRotateLeftDown (){
   BallRotateLeftOn = true; 
   Debug.Log ("BallRotateLeftDown");

  }
public void BallRotateLeftUp (){
   BallRotateLeftOn = false;
   Debug.Log ("BallRotateLeftUp");
  }
public void BallRotateRightDown (){
   BallRotateRightOn = true; 
 }
public void BallRotateRightUp (){
   BallRotateRightOn = false; 
  }
  
  public void OnCollisionEnter() {
    audio.Play();
	}
}
