/*
 * Stores this object's AudioSource statically at Start, so playred works only after that runs.
 */
using UnityEngine;

public class Audio : MonoBehaviour {

	public static AudioSource red;
	// Use this for initialization
	void Start () {
		red = GetComponent<AudioSource>();
	}

    public void playred()
    {
		red.Play();
    }
}
