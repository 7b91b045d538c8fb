/*
 * Leaves a rock undriven until Boss1's hp is read as zero or less. From then on it moves
 * vertically, starting downward at 10 units per second and reversing after a 1.5 s pause at each
 * rockWall.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class rockFlyDoc : MonoBehaviour {
    public float speed = 15, t =1;
    float b1 ;
    // Use this for initialization
    void Start () {
        b1 = 1;
        speed = -10;
	    
	}
	
	// Update is called once per frame
	void Update () {
        // b1 keeps its last reading, so the rock keeps moving after Boss1 is destroyed. If no
        // Boss1 is ever found, b1 stays 1 and the rock is never driven.
        if (GameObject.Find("Boss1") != null) {
            b1 = GameObject.Find("Boss1").GetComponent<Boss1>().getHp();
        }
        if (b1 <= 0) {
        rigidbody2D.velocity = new Vector2(0, speed* t);
        }
	}
    void OnTriggerEnter2D(Collider2D col) {
        if(col.gameObject.name.Equals("rockWall")) {
            t = 0;
            StartCoroutine(delayMove());
            }
    }
    IEnumerator delayMove() {
        yield return new WaitForSeconds(1.5f);
        speed *= -1;
        t = 1;
        StopCoroutine(delayMove());
    }
}
