/*
 * Plays this object's audio whenever something enters its trigger.
 */
using UnityEngine;

public class WaterScript : MonoBehaviour {
	public void OnTriggerEnter () {
		audio.Play();
	}
}
