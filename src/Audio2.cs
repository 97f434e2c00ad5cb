/*
 * Stores this object's AudioSource in static green at Start, for playgreen and MainMenu.Save.
 */
using UnityEngine;

public class Audio2 : MonoBehaviour {


    public static AudioSource green;
	// Use this for initialization
	void Start () {


        green = GetComponent<AudioSource>();
	}
	
    public void playgreen()
    {
        green.Play();
    }
}
