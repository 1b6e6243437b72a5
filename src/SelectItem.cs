/*
 * Holds an integer index that the map click handlers read from the clicked object.
 */
using UnityEngine;

public class SelectItem : MonoBehaviour {
	public int index;
}
