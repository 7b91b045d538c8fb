/*
 * Logs the tag of every object that enters its trigger, and the player branch does nothing. The
 * delay coroutine makes the box collider solid after half a second.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class Diemkiemtra : MonoBehaviour {
    BoxCollider2D box;
    // Use this for initialization
    void Start () {
        box = this.GetComponent<BoxCollider2D>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnTriggerEnter2D(Collider2D col) {
        Debug.Log(col.gameObject.tag);
        if (col.gameObject.tag == "player") {
        }
    }
    IEnumerator delay() {
        yield return new WaitForSeconds(0.5f);
        box.isTrigger = false;
        StopCoroutine(delay());
    }
}
