/*
 * Counts the shared static timeleft down once per second with a coroutine and shows it as "00:"
 * followed by the number, so 5 shows "00:5". At zero it loads scene 3 and resets the count to 100.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class Timer : MonoBehaviour
{
public static int timeleft = 100;

   
 private void Start()
    {  
		
		counter.text = "00:" + timeleft;
       
    }

    private bool isactive;
    public Text counter;
        IEnumerator timer()
         {



             isactive = true;
             yield return new WaitForSeconds(1);

             timeleft--;
            counter.text = "00:" + timeleft;
        
         isactive = false;
     }  

    private void FixedUpdate()
    {
         // isactive stops a second coroutine from starting while one is still waiting.
         if(isactive == false && timeleft>0)
        StartCoroutine(timer()); 
     
		if(timeleft==0)
    {
        Time.timeScale = 0f;
        SceneManager.LoadScene(3);
        Time.timeScale = 1f;
        timeleft = 100;
    }
   }


}
