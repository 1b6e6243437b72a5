/*
 * Removes the item ten seconds after it appears and makes it blink during its last three seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DestroyItemController : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Destroy(this.gameObject, 10);
        Invoke("ItemSapMat", 7f);
    }
    void ItemSapMat()
    {
        StartCoroutine(ItemNhapNhay());
        // Re-invokes itself every 0.5 s until destruction at 10 s, so blinks start at 7, 7.5 … 9.5
        // s; each dims alpha to 0.6 for 0.2 s.
        Invoke("ItemSapMat", 0.5f);
    }
    IEnumerator ItemNhapNhay()
    {
        GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0.6f);
        yield return new WaitForSeconds(0.2f);
        GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
    }
  
}
