/*
 * Handles the fail panel: Restart reloads the current scene and Home opens MainMenu, and both
 * restore the time scale to 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameFailedScript : MonoBehaviour 
{

    public GameObject VideoButton;
    public Text cashtext;
	// Use this for initialization
	void Start () 
    {

       
	}
    public void RestartClicked()
    {
        Application.LoadLevel(Application.loadedLevel);
        Time.timeScale = 1;

    }
    public void HomeClicked()
    {
       
        Time.timeScale = 1;
        Application.LoadLevel("MainMenu");
    }
}
