/*
 * Waits on the title screen for a touch or a left click. It then sets the start animation, turns
 * the music on, and after three seconds shows the ball and hides this screen.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;

using UnityEngine.UI;

public class BlackScreenScript : MonoBehaviour {
    public GameObject Ball;
 
 public GameObject Music;

public void Update (){
	for (int i = 0; i < Input.touchCount; i++) {
                if (Input.GetTouch(i).phase == TouchPhase.Began) {
                    StartCoroutine (StartGame());
                }
            }
	if (Input.GetMouseButtonDown(0))
		{
		 StartCoroutine (StartGame());
		 } 
              }

public IEnumerator StartGame (){
GetComponent<Animator>().SetBool ("StartGame", true);
Music.SetActive (true);
yield return new WaitForSeconds (3);
Ball.SetActive (true);
gameObject.SetActive (false);
}
}
