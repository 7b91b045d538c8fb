/*
 * Runs a boss fight as a countdown in test, from 4 down to 0. In phase 4 the boss plays s1 with
 * its collider off, and once both zombies from indan1 are gone or out of hp, it moves to phase 3.
 * Phases 3 to 1 call Attack with their own animation and timings, which pans the main camera to
 * the boss and back. Any thump or kick hit drops one phase. At 0 or below, the win sequence plays
 * once. The shootSk coroutines spawn projectiles only when timer has reached a second.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Trum : MonoBehaviour
{
	private Animator anima;
	private GameObject go;
	public int hp;
	public int dmg;
	private PlayerController pc;
	public Blood blood;
	private Sounds soundManager;
	public GameObject dan1;
	public GameObject dan11;
	public GameObject dan2;
	public GameObject dan3;
	public GameObject Win;
	public GameObject dan4;
	public Transform posDan1;
	public Transform posDan2;
	public Transform posDan3;
	public Transform posDan4;
	public Transform pos1;
	public Transform pos2;
	/// <summary>
	/// Phase counter. 4 is the zombie phase, 3 to 1 are attack phases, and 0 or below means
	/// defeated.
	/// </summary>
	public int test = 4;
	private GameObject goDan1;
	private GameObject goDan11;
	/// <summary>
	/// A shared buffer for every shoot coroutine. Slots are overwritten on each spawn.
	/// </summary>
	private GameObject[] goD3 = new GameObject[8];
	int i = 1;
	/// <summary>
	/// Grows every Update. Each shoot coroutine proceeds only at 1 or more and resets it.
	/// </summary>
	float timer;
	/// <summary>
	/// Attack's clock for the camera pan and the animation start. It runs only while
	/// pc.getIsCamera() is false.
	/// </summary>
	float timerCamera;
	bool zombieAppearance;
	bool flipped;
	/// <summary>
	/// Guards the win sequence so it runs once.
	/// </summary>
	bool icon;
	string[] state = {
		"s1",
		"s2",
		"s3",
		"s4",
		"die",
		"default"
	};
	public bool facingLeft = true;
	
	void Start ()
	{
		icon = true;
		flipped = false;
		zombieAppearance = false;
		timerCamera = timer = 0f;
		soundManager = GameObject.Find ("SoundManager").GetComponent <Sounds> ();
		go = GameObject.Find ("pos3Bos");
		anima = GetComponent<Animator> ();
		pc = GameObject.Find ("player").GetComponent<PlayerController> ();
		List<EnemyDB> enem = GameObject.Find ("GameController").GetComponent <GameController> ()
			.db.Query<EnemyDB> ("select * from creep where id = '9'");
		foreach (EnemyDB e in enem) {
			setDmg (e.dmg);
			setHp (e.hp);
		}
	}



	

	void Update ()
	{
		timer += Time.deltaTime;

		if (test == 4 && !anima.GetBool ("s1")) {
			if (!pc.getIsCamera ()) {
				enableState ("s1");
			}
			// The collider is turned off here during phase 4; Attack turns it back on in later
			// phases.
			GetComponent <BoxCollider2D>().enabled = false;
		}
		if (zombieAppearance) {
			float hp1;
			// A destroyed zombie compares equal to null under Unity's object equality and counts
			// as 0 hp. For example, if goDan1 is destroyed and goDan11 still has 3 hp, the phase
			// waits.
			if (goDan1 != null) {
				hp1 = goDan1.GetComponent <Zombie>().getHp();
			} else {
				hp1 = 0;
			}
			float hp2;
			if (goDan11 != null) {
				hp2 = goDan11.GetComponent <Zombie2>().getHp();
			} else {
				hp2 = 0;
			}
			if (hp1 <= 0 && hp2 <= 0) {
				// Clearing zombieAppearance makes this decrement happen once per wave.
				test--;
				zombieAppearance = false;
				pc.setIsCamera(false);
			}
		}
		if (test == 3) {
			Attack ("s2", 1f, 1.8f);
		}
		
		
		if (test == 2) {
			// Leftover dansk2 objects are destroyed on every frame of phase 2; phase 1 does the
			// same for dansk3.
			GameObject[] oldShots = GameObject.FindGameObjectsWithTag ("dansk2");
			for (int i = 0; i < oldShots.Length; i++) {
				Destroy (oldShots [i]);
			}
			Attack ("s3", 1, 1.8f);
		}
		if (test == 1) {
			GameObject[] oldShots = GameObject.FindGameObjectsWithTag ("dansk3");
			for (int i = 0; i < oldShots.Length; i++) {
				Destroy (oldShots [i]);
			}
			Attack ("s4", 2, 3.5f);
		}

		if (test <= 0) {
			if (icon) {
				IconWin ();
				pc.setSoundBoss (false);
				enableState("die");
				icon =false;
				soundManager.danhTrum.Stop ();
				soundManager.superman.Stop ();
				soundManager.plwin.Play();
			}
		
		}
	}

	

	void OnTriggerEnter2D (Collider2D col)
	{
		// Each hit lowers test by one, so one hit advances one phase.
		if (col.gameObject.tag == "thump" || col.gameObject.tag == "kick") {
			enableState ("die");
			Instantiate (blood, transform.position, blood.transform.rotation);
			test--;
			pc.setIsCamera (false);
		}
	
	}

	void indan1 ()
	{
		// Both zombies spawn at posDan1. Their presence is tracked through goDan1 and goDan11.
		goDan1 = Instantiate (dan1, posDan1.position, dan1.transform.rotation) as GameObject;
		goDan11 = Instantiate (dan11, posDan1.position, dan11.transform.rotation) as GameObject;
		zombieAppearance = true;
	}

	void IconWin ()
	{
		Instantiate (Win, transform.position, Win.transform.rotation);
	}

	void Flip ()
	{
		setFacingLeft (!facingLeft);
		
		Vector3 theScale = transform.localScale;
		theScale.x *= -1;
		transform.localScale = theScale;
	}

	/// <summary>
	/// True when the pos3Bos anchor lies to the right of the player.
	/// </summary>
	bool movePos ()
	{
		if (go.transform.position.x > GameObject.Find ("player").transform.position.x) {
			return true;
		}
		return false;
	}

	void enableState (string sta)
	{
		for (int i = 0; i < state.Length; i++) {
			if (state [i].Equals (sta)) {
				anima.SetBool (sta, true);
				
			} else {
				anima.SetBool (state [i], false);
			}
		}
	}

	/// <summary>
	/// When the anim bool is off, it resets to default and repositions. If the player is right of
	/// the anchor, it jumps to pos2 and flips. If the player is left of the anchor while the boss
	/// sits at pos2, it flips and returns to pos1. With timings (1, 1.8), the camera moves to the
	/// boss after 0.8 s, anim starts at 1.0 s, and at 1.8 s the camera returns to the player and
	/// the camera flag is set, which stops this clock.
	/// </summary>
	void Attack (string anim, float timeDelay1, float timeDelay2)
	{
		if (!anima.GetBool (anim)) {
			enableState ("default");
			GetComponent <BoxCollider2D>().enabled = true;
			if (!movePos () && !flipped) {
				
				transform.position = pos2.position;
				Flip ();
				flipped = true;
			} else if (movePos () && transform.position == pos2.position && !flipped) {
				Flip ();
				transform.position = pos1.position;
			}
		}
		if (!pc.getIsCamera ()) {
			timerCamera += Time.deltaTime;
			if (timerCamera > 0.8f) {
				GameObject.Find ("Main Camera").transform.position = new Vector3 (transform.position.x, transform.position.y, -10);
			}
			if (timerCamera >= timeDelay1 && !anima.GetBool (anim)) {
				enableState (anim);
				flipped = false;
			}
			if (timerCamera >= timeDelay2) {
				timerCamera = 0;
				pc.setIsCamera (true);
				GameObject.Find ("Main Camera").transform.position = new Vector3 (GameObject.Find ("player").transform.position.x, GameObject.Find ("player").transform.position.y, -10);
			}
		}
	}

	#region Song Sat

	/// <summary>
	/// Spawns eight dan3 shots at posDan3, 0.8 s apart. Each shot's direction is read from
	/// facingLeft at the moment it spawns.
	/// </summary>
	IEnumerator shootSk3 ()
	{
		if (timer >= 1) {
			timer=0;
			for (int i=0; i<8; i++) {
				goD3 [i] = Instantiate (dan3, posDan3.position, dan3.transform.rotation) as GameObject;
				dan_sk2 s = goD3 [i].GetComponent < dan_sk2 > ();
				if (getFacingLeft ()) {
					s.leftFly ();
				} else {
					s.rightFly ();
				}
				yield return new WaitForSeconds (0.8f);
				
			}
		}
	}

	/// <summary>
	/// Spawns a single dan2 shot, aimed by its dan_sk3 component from facingLeft.
	/// </summary>
	IEnumerator shootSk2 ()
	{
		if (timer >= 1) {
			timer=0;
			for (int i=0; i<1; i++) {
				goD3 [i] = Instantiate (dan2, posDan2.position, dan2.transform.rotation) as GameObject;
				dan_sk3 s = goD3 [i].GetComponent < dan_sk3 > ();
				if (getFacingLeft ()) {
					s.flyLeft ();
				} else {
					s.flyRight ();	
				}
				yield return new WaitForSeconds (0.1f);
				
			}
			
		}
	}

	/// <summary>
	/// Spawns a single dan4 shot at posDan4.
	/// </summary>
	IEnumerator shootSk4 ()
	{
		if (timer >= 1) {
			timer=0;
			for (int i=0; i<1; i++) {
				goD3 [i] = Instantiate (dan4, posDan4.position, dan4.transform.rotation) as GameObject;
				goD3 [i].GetComponent < dan_sk4 > ();
				yield return new WaitForSeconds (0.4f);
				
			}
		}
	}

	#endregion

	#region components
	// Components

	public void setHp (int x)
	{
		hp = x;
	}

	public int getHp ()
	{
		return hp;
	}

	public void setDmg (int x)
	{
		dmg = x;
	}

	public int getDmg ()
	{
		return dmg;
	}

	public void setFacingLeft (bool x)
	{
		facingLeft = x;
	}

	public bool getFacingLeft ()
	{
		return facingLeft;
	}

	#endregion
}
