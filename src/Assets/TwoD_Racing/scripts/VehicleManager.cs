using UnityEngine;

public class VehicleManager : MonoBehaviour
{
    public GameObject[] Cars;
    /// <summary>
    /// Static, so it survives a scene load until the next Awake.
    /// </summary>
    public static GameObject SelectedCar;

    // Shows the car saved by the selection screen (1-based); the others stay hidden.
    void Awake()
    {
        SelectedCar = Cars[PlayerPrefs.GetInt("SelectedCar") - 1];
        SelectedCar.SetActive(true);
    }
}
