/*
 * settime resets the static counters; letsplay truncates the slider value into Timer.timeleft
 * (42.7 becomes 42) and loads scene 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Setplaytime : MonoBehaviour {

    public Slider sdr;
	
    public void settime()
    {

        script.count = -1;
        Score.points = 0;
    }
    public void letsplay()
    {
        Timer.timeleft = (int)sdr.value;
        SceneManager.LoadScene(1);
    }
}
