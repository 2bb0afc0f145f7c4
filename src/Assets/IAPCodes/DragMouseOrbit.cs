/*
 * An empty script: it declares no fields or methods for the engine to call.
 */
using UnityEngine;

public class DragMouseOrbit : MonoBehaviour
{
}
