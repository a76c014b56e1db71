/*
 * Keeps the score for each side and shows it in that side's text label. Other scripts call
 * AddLogScore and AddBallScore by message. When a side reaches 10, it is shown WINNER and the
 * other side LOSER. The ball and log are then destroyed, a sound plays, and after a pause the
 * music fades and the Game scene loads again.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;

public class ScoringSystem : MonoBehaviour {
    	public int LogScore;
 public int BallScore;
 

 public GameObject LogScoreObject;
 public GameObject BallScoreObject;
 
 public GameObject Ball;
 public GameObject Log;
 
 public GameObject Music;
 
 public GameObject BlackScreen;
 
 public void Start (){
 LogScore = 0;
 BallScore = 0;
 
 Text LogScoreText = LogScoreObject.GetComponent<Text>();
 Text BallScoreText = BallScoreObject.GetComponent<Text>();
 
 LogScoreText.text = "Score: " + LogScore;
 BallScoreText.text = "Score: " + BallScore;
 }
public IEnumerator  AddLogScore (){
 LogScore ++;

      
       Text LogScoreText = LogScoreObject.GetComponent<Text>();
       
       LogScoreText.text = "Score: " + LogScore;

if (LogScore == 10) {
    
    LogScoreText.text = "WINNER";
    Text BallScoreText = BallScoreObject.GetComponent<Text>();
       
       BallScoreText.text = "LOSER";
    Destroy (Ball);
    Destroy (Log);
    audio.Play ();
    // After five seconds for the result and the sound, the black screen fades in, and a further
    // three seconds pass before the reload.
    yield return new WaitForSeconds (5);
    BlackScreen.SetActive (true);
    Music.GetComponent<Animator>().SetBool ("fade", true);		    
    BlackScreen.GetComponent<Animator>().SetBool ("fadein", true); 
    yield return new WaitForSeconds (3);
    Application.LoadLevel ("Game");
}		

}
public IEnumerator  AddBallScore (){
 BallScore++;
 

      
       Text BallScoreText = BallScoreObject.GetComponent<Text>();			
       
       BallScoreText.text = "Score: " + BallScore;

// Unlike AddLogScore, this ending does not turn on the black screen before the scene is reloaded.
if (BallScore == 10)  {
    
    BallScoreText.text = "WINNER";
    Text LogScoreText = LogScoreObject.GetComponent<Text>();
       
       LogScoreText.text = "LOSER";
    Destroy (Ball);
    Destroy (Log);
    audio.Play ();
    yield return new WaitForSeconds (5);
    Music.GetComponent<Animator>().SetBool ("fade", true);		    
    yield return new WaitForSeconds (3);
    Application.LoadLevel ("Game");
}		

}
}
