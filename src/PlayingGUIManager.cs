/*
 * A component with no members; Scene adds one to the Playing_Group prefab.
 */
using UnityEngine;

public class PlayingGUIManager : MonoBehaviour {
}
