/*
 * Endgame only logs a game-over message to the Unity console.
 */
using UnityEngine;


public class GameManager : MonoBehaviour {

 

 	public void Endgame() {
		Debug.Log ("Game Over!");
	}
}
