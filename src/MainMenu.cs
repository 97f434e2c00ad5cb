/*
 * Main menu handlers: start puts the saved volume into the slider, Save pushes the slider value to
 * both static audio sources and PlayerPrefs, and playgame resets statics and the timer before
 * loading scene 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour {
	public Slider volumeslider;
    public int oldtime=Timer.timeleft;

    public void start()
    {
        // First run seeds volume 1, so Load always reads a stored key.
        if (!PlayerPrefs.HasKey("volume"))
        {
            PlayerPrefs.SetFloat("volume", 1);
            Load();
        }
        else
        {
            Load();
        }
    }
    public void Continue()
    {
        SceneManager.LoadScene(1);
    }
    public void playgame()
    {
  
        script.count = -1;
        Score.points = 0;
        Timer.timeleft = 100;
        SceneManager.LoadScene(1);
    }

    public void quitgame()
    {
        Application.Quit();
    }

     private void Load()
	{
		volumeslider.value = PlayerPrefs.GetFloat("volume");
	}
	public void Save()
	{
		// Needs Audio.Start and Audio2.Start to have run, or these static fields are null.
		Audio.red.volume = volumeslider.value;
		Audio2.green.volume = volumeslider.value;
		PlayerPrefs.SetFloat("volume", volumeslider.value);
	}
    
}
