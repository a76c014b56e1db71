/*
 * When something enters this trigger, the log and the ball are both reset and the log side gets a
 * point.
 */
using UnityEngine;

public class RespawnerScript : MonoBehaviour {
    public Transform Ball;
 public Transform Log;
 public GameObject Scoring;
    
 public void OnTriggerEnter (Collider theCollider) {
 Log.SendMessage ("Respawn");
 Ball.SendMessage ("Respawn");
 Scoring.GetComponent<ScoringSystem>().SendMessage("AddLogScore");      
 }
}
