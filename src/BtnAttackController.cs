/*
 * Forwards an EasyTouch touch-down to the Player's PlayerController attack handler, but only when
 * the touched object is this button; the handler is subscribed only while the component is
 * enabled.
 */
using UnityEngine;

public class BtnAttackController : MonoBehaviour
{
    public GameObject Player;
    
    private void OnEnable()
    {
        EasyTouch.On_TouchDown += BtnAttack;
    }
    private void OnDisable()
    {
        EasyTouch.On_TouchDown -= BtnAttack;
    }
    private void BtnAttack(Gesture gesture)
    {
        if (gesture.pickedObject != null && gesture.pickedObject == this.gameObject)
        {
            Player.GetComponent<PlayerController>().OnclickAttack();
        }
    }
}
