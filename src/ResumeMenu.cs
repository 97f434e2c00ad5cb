using UnityEngine;
using UnityEngine.SceneManagement;

public class ResumeMenu : MonoBehaviour {


    /// <summary>
    /// This reloads scene 1 fresh; only static values such as Score.points carry over.
    /// </summary>
    public void resume()
    {
        SceneManager.LoadScene(1);
    }

    public void quit()
    {
        
        SceneManager.LoadScene(0);
    }


    public void pause()
    {
        SceneManager.LoadScene(2);
    }

}
