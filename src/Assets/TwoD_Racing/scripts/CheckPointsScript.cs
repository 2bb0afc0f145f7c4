using UnityEngine;
using UnityEngine.UI;

public class CheckPointsScript : MonoBehaviour {
    Text cashText;
    public static float cashPrice;
	bool chakpoint;

    GameObject Controls;

	AudioSource ad;
	AudioSource ad1;

	bool gameEnd; 

	// Use this for initialization
	void Start () {
		gameEnd = false;
        ad = GameObject.Find("LoseAudioEffect").GetComponent<AudioSource>();
		ad1 = GameObject.Find("checkPointSoundEffect").GetComponent<AudioSource>();
        Controls = GameObject.Find("Controls");

        chakpoint = false;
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
            chakpoint = true;
			ad1.Play ();
            Invoke("ReseTimeFun", 1f);
        }
    }
    void ReseTimeFun()
    {
        chakpoint = false; 
    }
    void OnCollisionEnter(Collision col)
    { 

        if(col.gameObject.tag == "Hurdle")
        {
            if (!gameEnd)
            {

                VehicleManager.SelectedCar.transform.GetChild(3).gameObject.SetActive(true);
                VehicleManager.SelectedCar.GetComponent<Rigidbody>().isKinematic = true;
                ad.Play();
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
