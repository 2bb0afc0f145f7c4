/*
 * A static flag that outlives scene loads; the tests expect OK_Click to set it.
 */
using UnityEngine;

public class pointScript : MonoBehaviour
{
    public static bool over;
}
