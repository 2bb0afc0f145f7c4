/*
 * Runs a vehicle-selection screen that shows one model from Cars at a time and steps a 1-based
 * index through them with the arrow buttons. Each vehicle's lock state and remaining video count
 * are stored in PlayerPrefs, under keys built from that index. Awake seeds the first-run video
 * counts and shows the first vehicle. LeftClicked and RightClicked swap the visible model, then
 * call BusStatus to redraw the lock, price and button state for the new index. A locked vehicle is
 * unlocked either by paying stored cash through a confirm dialog or by counting its rewarded
 * videos down to zero. SelectButtonClicked saves the choice, requests an interstitial and loads
 * the level one second later.
 */
using UnityEngine;
using UnityEngine.UI;

public class BusSelectionScript : MonoBehaviour
{
    public Text vidText;
    public GameObject Btn;
    public Text cashText;
    public GameObject BuyButton;
    public GameObject SelectButton;
    public GameObject BuyDialog;
    public GameObject NotEnoughCashDialog;
    public GameObject Locked;
    public GameObject VideoButton;
    public GameObject Loading;
    public Text BusPriceText;
    public GameObject right;
    public GameObject left;
    public GameObject UnlockBtn;
    public Image speedBar;
    public Image HandlingBar;
    public Image EnginegBar;
    /// <summary>
    /// 1-based number of the shown vehicle, so Cars[currentCar - 1] is the visible model and
    /// busPrices is read at currentCar - 2 because vehicle 1 has no price.
    /// </summary>
    int currentCar = 1;
    /// <summary>
    /// Static copy of the number last passed to BusStatus, set to 1 in Awake.
    /// </summary>
    public static int currentVehicle = 0;
    /// <summary>
    /// Entry 0 is the price of vehicle 2, entry 1 of vehicle 3, and so on.
    /// </summary>
    public int[] busPrices;
    public GameObject[] Cars;
    private DragMouseOrbit drg;
    public static BusSelectionScript instance;
    public static bool unlockStatus;
    GoogleMobileAdsDemoScript gds;
    void Awake()
    {
        gds = FindObjectOfType<GoogleMobileAdsDemoScript>();
        unlockStatus = false;
        instance = this;
        // Reset to 1 every time this screen loads, so vehicle 1 is used unless SelectButtonClicked
        // stores another number.
        PlayerPrefs.SetInt("SelectedCar", 1);


        // GetInt returns 0 for a missing key, so this block runs only until First1 is written at
        // its end; it sets how many rewarded videos vehicles 2 to 10 need.
        if (PlayerPrefs.GetInt("First1") == 0)
        {
            Debug.Log("FIRSTPASSSS");
            PlayerPrefs.SetInt("Vide2", 2);
            PlayerPrefs.SetInt("Vide3", 2);
            PlayerPrefs.SetInt("Vide4", 3);
            PlayerPrefs.SetInt("Vide5", 2);
            PlayerPrefs.SetInt("Vide6", 2);
            PlayerPrefs.SetInt("Vide7", 3);
            PlayerPrefs.SetInt("Vide8", 2);
            PlayerPrefs.SetInt("Vide9", 2);
            PlayerPrefs.SetInt("Vide10", 3);
            PlayerPrefs.SetInt("First1", 1);
        }
        currentCar = 1;
        currentVehicle = currentCar;
        Time.timeScale = 1f;
        HideAllVehicles();
        Cars[0].SetActive(true);
        cashText.text = " " + PlayerPrefs.GetInt("Cash");
        // Vehicle 1 is written as unlocked on every load.
        PlayerPrefs.SetInt("Bus1Status", (int)Bus_Unlocked_Status.UNLOCKED);
        // Reads keys Bus0Status up to Bus(N-1)Status; any unlocked one clears the lock overlay and
        // price, so with two or more entries in Cars the Bus1Status set above always triggers it.
        for (int i = 0; i < Cars.Length; i++)
        {
            if (PlayerPrefs.GetInt("Bus" + i + "Status") == (int)Bus_Unlocked_Status.UNLOCKED)
            {
                Locked.SetActive(false);
                BusPriceText.text = string.Empty;
            }
        }
    }
    void Update()
    {
        // Checked every frame: the right arrow hides on the last vehicle and the left arrow on the
        // first, following currentCar after any change.
        if (currentCar == Cars.Length)
        {
            right.SetActive(false);
        }
        else
        {
            right.SetActive(true);
        }
        if (currentCar == 1)
        {
            left.SetActive(false);
        }
        else
        {
            left.SetActive(true);
        }

    }
    public void UnlockBTN_Fun()
    {
        
    }
    /// <summary>
    /// Writes every vehicle as unlocked, then redraws the current panel in its unlocked state.
    /// </summary>
    public void UnlockAll_Vehicles()
    {
        Cheat();
        Locked.SetActive(false);
        BusPriceText.text = string.Empty;
        SelectButton.SetActive(true);
        BuyButton.SetActive(false);
    }
    void Cheat()
    {
        // Writes Bus1Status through Bus{Cars.Length}Status, matching the 1-based numbering.
        for (int i = 1; i <= Cars.Length; i++)
        {
            PlayerPrefs.SetInt("Bus" + i + "Status", (int)Bus_Unlocked_Status.UNLOCKED);
        }
    }
    public void BackButtonClicked()
    {
        Application.LoadLevel("LevelSelection");
    }
    void HideAllVehicles()
    {
        for (int i = 0; i < Cars.Length; i++)
        {
            Cars[i].SetActive(false);
        }

    }
    /// <summary>
    /// Shows the model one below the current one before the index changes; for example, currentCar
    /// 3 shows Cars[1], which is vehicle 2. The branches go up to 10, and at 1 the model stays as
    /// it is.
    /// </summary>
    public void LeftClicked()
    {
        if (currentCar == 1)
        {

        }
        else if (currentCar == 2)
        {
            HideAllVehicles();
            Cars[0].SetActive(true);
        }
        else if (currentCar == 3)
        {
            HideAllVehicles();
            Cars[1].SetActive(true);
        }
        else if (currentCar == 4)
        {
            HideAllVehicles();
            Cars[2].SetActive(true);
        }
        else if (currentCar == 5)
        {
            HideAllVehicles();
            Cars[3].SetActive(true);
        }
        else if (currentCar == 6)
        {
            HideAllVehicles();
            Cars[4].SetActive(true);
        }
        else if (currentCar == 7)
        {
            HideAllVehicles();
            Cars[5].SetActive(true);
        }
        else if (currentCar == 8)
        {
            HideAllVehicles();
            Cars[6].SetActive(true);
        }
        else if(currentCar == 9)
        {
            HideAllVehicles();
            Cars[7].SetActive(true);
        }
        else if (currentCar == 10)
        {
            HideAllVehicles();
            Cars[8].SetActive(true);
        }
        // Going left from 1 wraps to Cars.Length, but Update hides the left arrow at 1.
        if (currentCar == 1)
        {
            currentCar = Cars.Length;
        }
        else
        {
            currentCar--;
        }
        BusStatus(currentCar);
    }
    public void RightClicked()
    {

        // Shows the model one above the current one, for example currentCar 1 shows Cars[1]; at 10
        // or beyond no branch matches and the model stays as it is.
        if (currentCar == 1)
        {
            HideAllVehicles();
            Cars[1].SetActive(true);

        }
        else if (currentCar == 2)
        {
            HideAllVehicles();
            Cars[2].SetActive(true);

        }
        else if (currentCar == 3)
        {
            HideAllVehicles();
            Cars[3].SetActive(true);

        }
        else if (currentCar == 4)
        {
            HideAllVehicles();
            Cars[4].SetActive(true);

        }
        else if (currentCar == 5)
        {
            HideAllVehicles();
            Cars[5].SetActive(true);

        }
        else if (currentCar == 6)
        {
            HideAllVehicles();
            Cars[6].SetActive(true);

        }
        else if (currentCar == 7)
        {
            HideAllVehicles();
            Cars[7].SetActive(true);

        }
        else if (currentCar == 8)
        {
            HideAllVehicles();
            Cars[8].SetActive(true);
        }
        else if (currentCar == 9)
        {
            HideAllVehicles();
            Cars[9].SetActive(true);
        }

        // Going right from the last vehicle wraps to 1.
        if (currentCar == Cars.Length)
        {
            currentCar = 1;
        }
        else
        {
            currentCar++;
        }
        BusStatus(currentCar);

    }
    /// <summary>
    /// Vehicle 1 is always drawn as owned; any other number reads its stored status, and a value
    /// that is neither LOCKED nor UNLOCKED leaves the panel unchanged.
    /// </summary>
    public void BusStatus(int busNumber)
    {
        currentVehicle = busNumber;
        if (busNumber != 1)
        {
            int status = PlayerPrefs.GetInt("Bus" + busNumber + "Status");
            if (status == (int)Bus_Unlocked_Status.LOCKED)
            {
                Locked.SetActive(true);
                BuyButton.SetActive(true);
                SelectButton.SetActive(false);
                // Vehicle 4, for example, shows busPrices[2] followed by "$".
                BusPriceText.text = busPrices[busNumber - 2] + "$";
                // The video button is only switched on here, and only while the mediation manager
                // reports a rewarded video ready.
                if (ISMediationManager.instance.isRewardedVideoAvailable() == true)
                {
                    Btn.SetActive(true);
                }
                // Shows how many videos are still needed for this vehicle.
                vidText.text = PlayerPrefs.GetInt("Vide" + busNumber) + string.Empty;
            }
            else if (status == (int)Bus_Unlocked_Status.UNLOCKED)
            {
                SelectButton.SetActive(true);
                Locked.SetActive(false);
                Btn.SetActive(true);
                BuyButton.SetActive(false);
                BusPriceText.text = string.Empty;
            }

        }
        else if (busNumber == 1)
        {
            Btn.SetActive(true);
            Locked.SetActive(false);
            BuyButton.SetActive(false);
            SelectButton.SetActive(true);
            BusPriceText.text = string.Empty;
            BuyButton.SetActive(false);
        }
    }
    /// <summary>
    /// Cash is only compared here; it is deducted in YesButtonClickedBuyDialog after confirmation.
    /// </summary>
    public void BuyButtonClicked()
    {
        int cash = PlayerPrefs.GetInt("Cash");
        if (cash >= busPrices[currentCar - 2])
        {
            BuyDialog.SetActive(true);

            HideLockedButtons();
        }
        else
        {
            NotEnoughCashDialog.SetActive(true);
            ShowLockedButtons();
        }
    }
    void HideLockedButtons()
    {
        BuyButton.SetActive(false);
        Locked.SetActive(false);
    }
    void ShowLockedButtons()
    {
        BuyButton.SetActive(true);
        Locked.SetActive(true);
    }
    /// <summary>
    /// Closing either dialog puts the lock overlay and buy button back.
    /// </summary>
    public void OkButtonNotEnoughCash()
    {
        NotEnoughCashDialog.SetActive(false);
        ShowLockedButtons();
    }
    public void NoButtonClickedBuyDialog()
    {
        BuyDialog.SetActive(false);
        ShowLockedButtons();
    }
    public void ShowRewardedVideoVehicle()
    {
        // Plays a rewarded video only if gds reports one ready.
        if (gds.checkRewardedVideo() == true)
        {
            gds.ShowRewardBasedVideo();
        }
    }
    /// <summary>
    /// Counts down the current vehicle's video counter, never below 0, and unlocks the vehicle once
    /// it reads 0; Vide4 starts at 3, so three calls unlock vehicle 4.
    /// </summary>
    public void Unlock_On_Videos()
    {
      
        int val = PlayerPrefs.GetInt("Vide" + currentCar);
        if(val>0)
        {
            val--;
            PlayerPrefs.SetInt("Vide" + currentCar, val);
            vidText.text= PlayerPrefs.GetInt("Vide" + currentCar) + string.Empty;
        }
        if (PlayerPrefs.GetInt("Vide" + currentCar) == 0)
        {
            UnlockSelectedVehicle();
        }
    }
    void UnlockSelectedVehicle()
    {
        PlayerPrefs.SetInt("Bus" + currentCar + "Status", (int)Bus_Unlocked_Status.UNLOCKED);
        BusPriceText.text = string.Empty;
        Locked.SetActive(false);
        SelectButton.SetActive(true);
        BuyButton.SetActive(false);
    }
    /// <summary>
    /// Unlocks the current vehicle and subtracts its price from stored cash; for example, 5000 cash
    /// and a 2000 price for vehicle 2 saves 3000.
    /// </summary>
    public void YesButtonClickedBuyDialog()
    {
        BuyDialog.SetActive(false);

            PlayerPrefs.SetInt("Bus" + currentCar + "Status", (int)Bus_Unlocked_Status.UNLOCKED);
            int cash = PlayerPrefs.GetInt("Cash");
            cash -= busPrices[currentCar - 2];
            PlayerPrefs.SetInt("Cash", cash);
            cashText.text = cash + string.Empty;
            BusPriceText.text = string.Empty;
            Locked.SetActive(false);
            SelectButton.SetActive(true);

            // Hides UnlockBtn once vehicles 1 to 7 are all stored as unlocked.
            if (PlayerPrefs.GetInt("Bus1Status") == (int)Bus_Unlocked_Status.UNLOCKED &&
                PlayerPrefs.GetInt("Bus2Status") == (int)Bus_Unlocked_Status.UNLOCKED &&
                PlayerPrefs.GetInt("Bus3Status") == (int)Bus_Unlocked_Status.UNLOCKED &&
                PlayerPrefs.GetInt("Bus4Status") == (int)Bus_Unlocked_Status.UNLOCKED &&
                PlayerPrefs.GetInt("Bus5Status") == (int)Bus_Unlocked_Status.UNLOCKED &&
                PlayerPrefs.GetInt("Bus6Status") == (int)Bus_Unlocked_Status.UNLOCKED &&
                PlayerPrefs.GetInt("Bus7Status") == (int)Bus_Unlocked_Status.UNLOCKED
                )
            {
                UnlockBtn.SetActive(false);
                print("UNLOCK GYB");
            }

        
    }
    
    public void SelectButtonClicked()
    {
        int status = PlayerPrefs.GetInt("Bus" + currentCar + "Status");
        // Vehicle 1 passes even if its key is unset; a locked vehicle goes into the purchase flow
        // instead.
        if (status == (int)Bus_Unlocked_Status.UNLOCKED || currentCar == 1)
        {
            PlayerPrefs.SetInt("SelectedCar", currentCar);
            FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
            // The level loads one second later, after the interstitial request and with the
            // Loading overlay shown.
            Invoke("LoadlEvel", 1f);
            Loading.SetActive(true);
        }
        else
        {
            BuyButtonClicked();
        }
    }
    void LoadlEvel()
    {
        Application.LoadLevel("Level1");
    }
}
