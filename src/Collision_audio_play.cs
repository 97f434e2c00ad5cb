/*
 * Play sounds this object's AudioSource, fetched at Start over any Inspector assignment.
 */
using UnityEngine;

public class Collision_audio_play : MonoBehaviour {
	public AudioSource ads;
	// Use this for initialization
	void Start () {
		ads = GetComponent<AudioSource> ();
	}

	public void play()
    {
        ads.Play();
    }
}
