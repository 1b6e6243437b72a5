/*
 * Holds the loading scene for 5.5 seconds, then loads the "gameplay" scene.
 */
using UnityEngine;
using System.Collections;

public class LoadingController : MonoBehaviour {

	// Use this for initialization
	void Start () {

		StartCoroutine(LoadingGame());
	}

	IEnumerator LoadingGame(){
		yield return new WaitForSeconds(5.5f);
		Application.LoadLevel("gameplay");
	}
}
