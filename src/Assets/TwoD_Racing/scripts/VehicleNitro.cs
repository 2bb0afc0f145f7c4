/*
 * An empty component on each car; it declares nothing that the engine calls.
 */
using UnityEngine;

public class VehicleNitro : MonoBehaviour
{
}
