/*
 * Watches the player's collisions during a run. Touching a checkpoint light hides the light, plays
 * a sound and raises a flag for one second. Hitting a Hurdle ends the run once: it freezes the
 * selected car, hides the controls, clears GamePlayScript.GameStart and asks GamePlayScript for
 * the fail screen after one second.
 */
using UnityEngine;
using UnityEngine.UI;

public class CheckPointsScript : MonoBehaviour {
    Text cashText;
    /// <summary>
    /// Static value set to 0 each time Start runs.
    /// </summary>
    public static float cashPrice;
	bool checkpoint;

    GameObject Controls;

	AudioSource loseAudio;
	AudioSource checkpointAudio;

	bool gameEnd; 

	// Use this for initialization
	void Start () {
		gameEnd = false;
        loseAudio = GameObject.Find("LoseAudioEffect").GetComponent<AudioSource>();
		checkpointAudio = GameObject.Find("checkPointSoundEffect").GetComponent<AudioSource>();
        Controls = GameObject.Find("Controls");

        checkpoint = false;
        cashPrice = 0;
	}
	
	// Update is called once per frame
	void Update () {
      
	}
    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "checkpointlight")
        {
            other.gameObject.SetActive(false);
            // Raised here and cleared one second later by ReseTimeFun.
            checkpoint = true;
			checkpointAudio.Play ();
            Invoke("ReseTimeFun", 1f);
        }
    }
    void ReseTimeFun()
    {
        checkpoint = false; 
    }
    void OnCollisionEnter(Collision col)
    { 

        if(col.gameObject.tag == "Hurdle")
        {
            // gameEnd stops repeated hurdle hits from replaying the fail sequence.
            if (!gameEnd)
            {

                // Child 3 of the selected car is turned on as the crash visual, and isKinematic
                // stops its physics motion.
                VehicleManager.SelectedCar.transform.GetChild(3).gameObject.SetActive(true);
                VehicleManager.SelectedCar.GetComponent<Rigidbody>().isKinematic = true;
                loseAudio.Play();
                Controls.SetActive(false);
                gameEnd = true;
                GamePlayScript.GameStart = false;
                Invoke("GameFail", 1);
            }
        }
    }
    void GameFail()
    {
		print ("Failllll");
        FindObjectOfType<GamePlayScript>().ShowGameOver();
    }
}
