/*
 * Moves a platform horizontally at speed * t, pausing 1.5 s at each rockWall before reversing.
 * vacham ignores further wall contacts during that pause. A headPlayer contact makes the collider
 * a trigger for 1.5 s so the player passes through it. The collision callbacks record that the
 * player touches it and where; public getters expose this.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class rockFly : MonoBehaviour {
    public float speed = 10, t = 1;
    BoxCollider2D box;
    bool legPlayer;
    Vector2 posPlayerStay;
    bool vacham;
    // Use this for initialization
    void Start () {
        // Overrides any inspector value, so the platform always starts at 10 units per second.
        speed = 10;
        vacham = true;
        legPlayer = false;
        posPlayerStay = Vector2.zero;
        box = this.gameObject.GetComponent<BoxCollider2D>();

    }
	
	// Update is called once per frame
	void Update () {
        rigidbody2D.velocity = new Vector2( speed * t, 0);
	}
    void OnTriggerEnter2D(Collider2D col) {
        if (col.gameObject.name.Equals("rockWall") && vacham) {
            t = 0;
            vacham = false;
            StartCoroutine(delayMove());
        }
        if (col.gameObject.tag == "headPlayer" && box != null) {
            box.isTrigger = true;
            StartCoroutine(delay(1.5f));
        }
        // legPlayer is set on contact here and in the collision callbacks, but this class never
        // clears it.
        if (col.gameObject.tag == "legPlayer") {
            setLegplayer(true);
            setPosPlayer(new Vector2(transform.position.x, transform.position.y));
            StartCoroutine(delay(0.1f));
        }

    }
    void OnCollisionEnter2D(Collision2D col) {
       if (col.gameObject.tag == "player") {
            setLegplayer(true);
            setPosPlayer(col.contacts[0].point);
           
        }
    }
    void OnCollisionStay2D(Collision2D col) {
        if (col.gameObject.tag == "player") {
            setLegplayer(true);
            // Each contact overwrites the last, so the stored point is the final contact listed.
            foreach (ContactPoint2D contact in col.contacts) {
                setPosPlayer(contact.point);
            }
        }
    }
    /// <summary>
    /// Zero during a wall pause, otherwise plus or minus 10, because Start fixes speed at 10.
    /// </summary>
    public float rockSpeed() {
        return speed * t;
    }
    IEnumerator delayMove() {
        yield return new WaitForSeconds(1.5f);
        speed *= -1;
        t = 1;
        vacham = true;
        StopCoroutine(delayMove());
    }
    IEnumerator delay(float time) {
        yield return new WaitForSeconds(time);
        box.isTrigger = false;
        StopCoroutine(delay(time));
    }

    public void setLegplayer(bool x) {
        legPlayer = x;
    }
    public bool getLegPlayer() {
        
        return legPlayer;
    }
    public void setPosPlayer(Vector2 x) {
        posPlayerStay = x;
    }
    public Vector2 getPosPlayer() {
        return posPlayerStay;
    }
}
