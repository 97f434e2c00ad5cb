/*
 * ExitGame loads scene 0; newgame resets the static counters and loads scene 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Gameover : MonoBehaviour {

    public MainMenu m;
    

    public void ExitGame()
    { 
        SceneManager.LoadScene(0);
    }

    public void newgame()
    {
        script.count = -1;
        Score.points = 0;
        SceneManager.LoadScene(1);
    }
}
