using UnityEngine;

/// <summary>
/// A coin: once magnetised it flies to the player and adds its value to the coins.
/// </summary>
public class GoldController : MonoBehaviour {
	public bool isMagnet;
	public int _value;
	GameObject player;

	void Update(){
		if(isMagnet){
			player = GameObject.FindGameObjectWithTag("Player");
			if(player == null){
				return;
			}
			transform.position = Vector3.MoveTowards(transform.position, player.transform.position, 8f * Time.deltaTime);
			if(Vector3.Distance(transform.position, player.transform.position) < 0.1f){
				GameManager.GetInstance().TotalCoin += _value;
				Destroy(gameObject);
			}
		}
	}
}
