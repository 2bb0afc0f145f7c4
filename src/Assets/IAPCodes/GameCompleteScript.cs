using UnityEngine;
using UnityEngine.UI;
using System.Xml.Serialization;

public class GameCompleteScript : MonoBehaviour
{
    public void NextClicked_FreeMode()
    {
        Time.timeScale = 1;
        int x = PlayerPrefs.GetInt ("Current_FreeMode");
        x++;
        PlayerPrefs.SetInt ("Current_FreeMode",x);
        Application.LoadLevel(Application.loadedLevel);
        if(x>15)
        {
            Application.LoadLevel("MainMenu");
        }
    }
	public void NextClicked()
	{
        Time.timeScale = 1;
        int x = PlayerPrefs.GetInt ("C_Level");
        x++;
        PlayerPrefs.SetInt ("C_Level",x);
        Application.LoadLevel(Application.loadedLevel);
        if(x>15)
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
