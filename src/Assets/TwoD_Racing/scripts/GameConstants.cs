/*
 * Holds a single static flag named init, which is false when the class loads.
 */
using UnityEngine;

public class GameConstants : MonoBehaviour 
{
	public static bool init = false;
}
