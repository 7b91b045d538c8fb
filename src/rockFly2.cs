/*
 * Moves a platform opposite to rockFly, with velocity -speed * t, pausing 3 s at each rockWall
 * before reversing. A headPlayer contact makes its collider a trigger, and a later legPlayer
 * contact makes it solid again after 0.2 s.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class rockFly2 : MonoBehaviour {
    public float speed = 10, t = 1;
    BoxCollider2D box;
    // Use this for initialization
    void Start () {
        box = this.gameObject.GetComponent<BoxCollider2D>();
        speed = 10;
    }
	
	// Update is called once per frame
	void Update () {
        rigidbody2D.velocity = new Vector2(-speed * t, 0);
        
	}
    void OnTriggerEnter2D(Collider2D col) {
        if (col.gameObject.name.Equals("rockWall")) {
            t = 0;
            StartCoroutine(delayMove());
        }
        if (col.gameObject.tag == "headPlayer" ) {
            box.isTrigger = true;
        }
        if (col.gameObject.tag == "legPlayer") {
           StartCoroutine(delay());
        }

    }
    IEnumerator delayMove() {
        yield return new WaitForSeconds(3);
        speed *= -1;
        t = 1;
        StopCoroutine(delayMove());
    }
    IEnumerator delay() {
        yield return new WaitForSeconds(0.2f);
        box.isTrigger = false;
        StopCoroutine(delay());
    }
}
