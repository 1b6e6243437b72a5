using UnityEngine;
using DG.Tweening;

public class HandMoveTut : MonoBehaviour {
	public bool isRight;
	public Transform posMove;
	// Use this for initialization
	void Start () {
		if(isRight){
			// Both branches make the same tween, so isRight currently has no effect. Each loop
			// restarts at the starting x and slides to posMove.
			transform.DOMoveX(posMove.position.x,.8f).SetLoops(-1,LoopType.Restart);

		}else{
			transform.DOMoveX(posMove.position.x,.8f).SetLoops(-1,LoopType.Restart);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
