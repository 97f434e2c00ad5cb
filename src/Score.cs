/*
 * Each frame copies the static points and script.count into the two Text labels.
 */
using UnityEngine;
using UnityEngine.UI;

public class Score : MonoBehaviour {
    public Transform player;
    public static int points= 0;
    public Text txt,collcount;

    void Update()

    {
        txt.text = points.ToString();

        collcount.text = script.count.ToString();
    }
        
}
