/*
 * Runs the parking finish through three tagged trigger zones and a fill bar. Staying in the first
 * zone fills the bar to at most 0.3, and the second zone fills it to 0.6 and disables the first
 * zone's collider. The third zone disables the second zone's collider and, once the bar reaches
 * 0.6, sets it to 1 and ends the level as a win. Leaving the first or second zone re-enables that
 * zone's collider and starts draining the bar in Update.
 */
using UnityEngine;
using UnityEngine.UI;

public class FinalPositionScript : MonoBehaviour {

	Image filledImage;
	bool isInParkingPos;
	bool first; 
	bool second; 
	bool third;
	GameObject firstGOB;
	GameObject secondGOB;  
    GameObject MainCam;
    GameObject Controls;
	GameObject winnerAudio;
	bool gameEnd;  
	// Use this for initialization
	void Start () {
		gameEnd = false;
		winnerAudio = GameObject.Find ("WinnerAudioEffect");
		winnerAudio.SetActive (false);
        Controls = GameObject.Find("Controls");
        MainCam = GameObject.Find("MainCamera");
		first = true; 
		second = false;
		third  = false;
		filledImage = GameObject.Find("FillBar").GetComponent<Image>();
		isInParkingPos = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(isInParkingPos)
		{
			// Drains 0.7 per second after leaving a zone; only a stay in the first zone stops it.
			filledImage.fillAmount -= Time.deltaTime * 0.7f;
		}
	}
	void OnTriggerStay(Collider other)
	{
		if(other.gameObject.tag == "FinalPosFirstPoint")
		{
			
				isInParkingPos = false;
				// Fills 1 per second, so from empty the 0.3 cap is reached after about 0.3 s.
				filledImage.fillAmount += Time.deltaTime  ;
				if(filledImage.fillAmount >= 0.3f)
				{
					filledImage.fillAmount = 0.3f;
				}
			
			firstGOB = other.gameObject;
		}
		if(other.gameObject.tag == "FinalPos2Point")
		{
			
				filledImage.fillAmount += Time.deltaTime * 0.5f;
				if(filledImage.fillAmount >= 0.6f)
				{
					filledImage.fillAmount = 0.6f;
				}
			
			// firstGOB must already be set by a stay in the first zone.
			firstGOB.GetComponent<BoxCollider>().enabled = false;
			secondGOB = other.gameObject;
		}

		// gameEnd makes the win sequence run only once.
		if(other.gameObject.tag == "FinalPos3Point" && !gameEnd)
		{ 
			secondGOB.GetComponent<BoxCollider>().enabled = false; 
					filledImage.fillAmount += Time.deltaTime * 0.5f;
					if(filledImage.fillAmount >= 0.6f)
					{
						// Shows children 2 and 4 of the car, turns off the main camera and opens
						// the complete screen 0.3 s later.
						filledImage.fillAmount = 1f;

					VehicleManager.SelectedCar.GetComponent<Rigidbody>().isKinematic = true;

					VehicleManager.SelectedCar.transform.GetChild(2).gameObject.SetActive(true);
					VehicleManager.SelectedCar.transform.GetChild(4).gameObject.SetActive(true);
                    MainCam.SetActive(false);
					winnerAudio.SetActive(true);
					 gameEnd = true;
					GamePlayScript.GameStart = false;
					Invoke("ShowGameFun",0.3f);
					}
				 
		}
	}
    void ShowGameFun()
    {
        Controls.SetActive(false);
        FindObjectOfType<GamePlayScript>().ShowGameComplete();
    }
	void GameComplete()
	{
        
	}
    void OnTriggerExit(Collider other)
    {
        if(other.gameObject.tag =="FinalPosFirstPoint")
        {
            // Re-enabling the collider lets the zone be entered again after the car backs out.
            firstGOB.GetComponent<BoxCollider>().enabled = true;
            isInParkingPos = true;  
        }
        if (other.gameObject.tag == "FinalPos2Point" )
        {
            secondGOB.GetComponent<BoxCollider>().enabled = true;
            isInParkingPos = true;

        }
    }
}
