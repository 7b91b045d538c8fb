/*
 * Turns this platform's collider into a trigger when a headPlayer-tagged collider touches it, then
 * makes it solid again 0.3 s later. A legPlayer contact restores solidity after 0.1 s. When there
 * is no BoxCollider2D, an EdgeCollider2D on the same object is used instead.
 */
using UnityEngine;
using System.Collections;

public class groundTren : MonoBehaviour
{

		BoxCollider2D box;
		// Use this for initialization
		void Start ()
		{
				box = gameObject.GetComponent <BoxCollider2D> ();
				
		}

		float timer;

		void FixedUpdate ()
		{
		}

		void OnTriggerEnter2D (Collider2D col)
		{
				if (col.gameObject.tag == "headPlayer") {
						// box is cached in Start, so the null check picks the edge-collider path
						// for the object's whole lifetime.
						if (box != null) {
								box.isTrigger = true;
						} else {
								gameObject.GetComponent <EdgeCollider2D> ().isTrigger = true;
						}
						StartCoroutine (delayAffterhead ());
				}
				if (col.gameObject.tag == "legPlayer") {
						StartCoroutine (delay ());
				}
		}

	
		IEnumerator delay ()
		{
				yield return new WaitForSeconds (0.1f);
				if (box != null) {
						box.isTrigger = false;
				} else {
						gameObject.GetComponent <EdgeCollider2D> ().isTrigger = false;
				}
				StopCoroutine (delay ());
		}

		IEnumerator delayAffterhead ()
		{
				// A longer delay than the leg path, so the collider stays a trigger for 0.3 s
				// after a head contact.
				yield return new WaitForSeconds (0.3f);
				if (box != null) {
						box.isTrigger = false;
				} else {
						gameObject.GetComponent <EdgeCollider2D> ().isTrigger = false;
				}
				StopCoroutine (delay ());
		}

}
