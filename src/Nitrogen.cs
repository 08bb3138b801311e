/*
 * A component with no members; CarManager.NitrogenManager holds a reference to one.
 */
using UnityEngine;

public class Nitrogen : MonoBehaviour {
}
