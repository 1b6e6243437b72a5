/*
 * Bobs this object 0.3 units down with an elastic ease, looping forever and ignoring timeScale.
 */
using UnityEngine;
using DG.Tweening;

public class HandController : MonoBehaviour {


	void OnEnable () {
		transform.DOMoveY(transform.position.y-0.3f, 1).SetLoops(-1).SetUpdate(true).SetEase(Ease.OutElastic);

	}

}
