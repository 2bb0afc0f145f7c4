/*
 * Handles the level-complete panel buttons, and each one resets the time scale to 1 before loading
 * a scene. Next raises a stored level counter and reloads the current scene, and it loads MainMenu
 * instead once the counter passes 15.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Xml.Serialization;

public class GameCompleteScript : MonoBehaviour
{
    /// <summary>
    /// Free mode advances Current_FreeMode, while NextClicked advances C_Level; otherwise the two
    /// are the same.
    /// </summary>
    public void NextClicked_FreeMode()
    {
        Time.timeScale = 1;
        int level = PlayerPrefs.GetInt ("Current_FreeMode");
        level++;
        PlayerPrefs.SetInt ("Current_FreeMode",level);
        Application.LoadLevel(Application.loadedLevel);
        if(level>15)
        {
            Application.LoadLevel("MainMenu");
        }
    }
	public void NextClicked()
	{
        Time.timeScale = 1;
        int level = PlayerPrefs.GetInt ("C_Level");
        level++;
        PlayerPrefs.SetInt ("C_Level",level);
        Application.LoadLevel(Application.loadedLevel);
        if(level>15)
        {
            Application.LoadLevel("MainMenu");
        }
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
