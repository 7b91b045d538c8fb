/*
 * Drives one melee enemy: stats come from creep row '4', and FixedUpdate chooses idle, walk,
 * attack or fall from ground contact and distance to the player. Player hits arrive through
 * trigger events, which lower hp and set wasHit so that the next FixedUpdate plays the hit state.
 * delayHit sets hitted, and the next grounded step stands the enemy back up. The first child's
 * EdgeCollider2D serves as the attack hitbox and is switched off in every state except between
 * StartAttack and Attacked.
 */
using UnityEngine;
using System.Collections;
using SimpleSQL;
using System.Collections.Generic;

public class Ninja3 : MonoBehaviour
{

	// Use this for initialization
	private Sounds sound;
	void Start ()
	{
		sound = GameObject.Find ("SoundManager").GetComponent <Sounds> ();
		anima = gameObject.GetComponent<Animator> ();
		bx = gameObject.GetComponent<BoxCollider2D> ();
		// getChild must run before any method indexes childsG[0].
		getChild ();
		moveX = transform.position.x;
		moveY = transform.position.y;
		// Each returned row overwrites hp and dmg. With no row, hp stays 0, so the first
		// FixedUpdate runs the death branch.
		List<EnemyDB> enem = GameObject.Find ("GameController").GetComponent <GameController> ()
				.db.Query<EnemyDB> ("select * from creep where id = '4'");
		foreach (EnemyDB e in enem) {
			setDmg (e.dmg);
			setHp (e.hp);
		}
	}
	private RockController rc;
	private int hp;
	private int dmg;
	public GameObject blood;
	public GameObject gold;
	/// <summary>
	/// Set by trigger handlers and consumed once by the next FixedUpdate, which keeps Hit() on the
	/// physics step.
	/// </summary>
	private bool wasHit;
	/// <summary>
	/// Set by delayHit. Once the ground probe succeeds, Standup runs and the flag clears.
	/// </summary>
	private bool hitted;
	private float moveX;
	private float moveY;
	private PlayerController pc;
	private Animator anima;
	public float speed = 10f;
	private bool facingLeft = true;
	/// <summary>
	/// Animator bool names that enableState keeps mutually exclusive: the named one is set true and
	/// each other listed one is set false.
	/// </summary>
	private string[] state = {
		"Idle",
		"Walk",
		"Attack",
		"Die",
		"Hit",
		"Standup"
	};
	private GameObject[] childsG;
	public Transform groundCheck;
	bool grounded = true;
	/// <summary>
	/// Radius in world units of the OverlapCircle ground probe around groundCheck.
	/// </summary>
	float radius = 2f;
	public LayerMask whatIsLayOut;
	private BoxCollider2D bx;
	/// <summary>
	/// Ensures the death effects run once. After that, hp &lt;= 0 keeps both FixedUpdate branches
	/// from running.
	/// </summary>
	bool die;
	// Update is called once per frame
	void Update ()
	{

	}

	void FixedUpdate ()
	{
		if (getHp() <= 0 && !die) {
			enableState ("Die");
			sound.endie.Play();
			die = true;
			Instantiate (gold, transform.position, gold.transform.rotation);

			// The 0.5 s delay leaves time for the Die animation before removal.
			Destroy (gameObject, 0.5f);
		} else if(getHp() >0) {
			if (wasHit) {
				Hit ();
				wasHit = false;
			}

			grounded = Physics2D.OverlapCircle (groundCheck.position, radius, whatIsLayOut);
			if (hitted && grounded == true) {
				Standup ();
				hitted = false;
			}
			pc = GameObject.Find ("player").GetComponent<PlayerController> ();
			// Distance bands. At 10 or more the enemy idles, from 2 up to 10 it walks, and below 2
			// it attacks. Each band also requires ground contact and the Hit bool being off. For
			// example, at distance 5 while grounded, Move runs.
			if (Distane () >= 10) {
				if (grounded == true && !anima.GetBool ("Hit")) {
					Idle ();
				}
			} else if (Distane () < 10 && Distane () >= 2 && grounded == true && !anima.GetBool ("Hit")) {

				Move ();
			}
			if (Distane () < 2 && grounded == true && !anima.GetBool ("Hit")) {
				Attack ();
			}
			// While airborne and not in the Hit state, falling takes precedence over the band
			// choice.
			if (grounded == false && !anima.GetBool ("Hit")) {
				fallDown ();
			}
		}
	}

	void OnTriggerEnter2D (Collider2D col)
	{
		
		if (col.gameObject.tag == "kick" && getHp()>0) {
			wasHit = true;
			// Damage can push hp below zero; FixedUpdate handles death on its next step.
			setHp (getHp() - pc.getKickjump());
			Instantiate (blood, transform.position, blood.transform.rotation);
		}
		if (col.gameObject.tag == "thump" && getHp()>0) {
			Instantiate (blood, transform.position, blood.transform.rotation);
			wasHit = true;
			setHp (getHp() - pc.getThump());
		}
		if (col.gameObject.tag == "rock" && getHp()>0) {
			Instantiate (blood, transform.position, blood.transform.rotation);
			wasHit = true;
			// rc is replaced only when some rock-tagged object exists; otherwise the previous rc
			// supplies the damage.
			if (GameObject.FindGameObjectWithTag ("rock") != null) {
				rc= col.gameObject.GetComponent <RockController>();
			}
			setHp (getHp() - rc.getDmg());
		}
		// An Invicible contact kills immediately whatever hp is left, with no destroy delay.
		if (col.gameObject.tag == "Invicible") {
			enableState ("Die");
			sound.endie.Play();
			die = true;
			Instantiate (gold, transform.position, gold.transform.rotation);
		
			Destroy (gameObject, 0);
		}
	}

	void Idle ()
	{
		enableState ("Idle");
		childsG [0].GetComponent <EdgeCollider2D> ().enabled = false;
	}

	void Move ()
	{
		enableState ("Walk");
		childsG [0].GetComponent <EdgeCollider2D> ().enabled = false;

		if (transform.position.x >= pc.transform.position.x && !facingLeft) {
			Flip ();
		}
		if (transform.position.x < pc.transform.position.x && facingLeft) {
			Flip ();
		}
		// Targets 0.2 units left of the player's x; y is kept and z is forced to -4. With speed 10
		// and a 0.02 s fixed step, it moves 0.2 units per step.
		Vector3 A = new Vector3 (pc.transform.position.x - 0.2f, 0, -4);
		float Step = speed * Time.deltaTime;
		Vector3 Pos = Vector3.MoveTowards (transform.position, A, Step);
		transform.position = new Vector3 (Pos.x, transform.position.y, -4);
	}

	void Attack ()
	{
		if (!anima.GetBool ("Hit")) {
			enableState ("Attack");
		}
		if (transform.position.x >= pc.transform.position.x && !facingLeft) {
			Flip ();
		}
		if (transform.position.x < pc.transform.position.x && facingLeft) {
			Flip ();
		}
	}

	/// <summary>
	/// Turns on the first child's edge collider, the attack hitbox; Attacked turns it off again.
	/// </summary>
	void StartAttack ()
	{
		childsG [0].GetComponent <EdgeCollider2D> ().enabled = true;
	}

	void Attacked ()
	{
		childsG [0].GetComponent <EdgeCollider2D> ().enabled = false;
	}

	void Die ()
	{
		enableState ("Die");
		anima.SetBool ("Hit", false);
		childsG [0].GetComponent <EdgeCollider2D> ().enabled = false;
	}

	void Del ()
	{		
		Destroy (gameObject, 0.1f);
	}

	void Hit ()
	{
		enableState ("Hit");
		childsG [0].GetComponent <EdgeCollider2D> ().enabled = false;
		// Disabling the BoxCollider2D blocks further trigger hits until delayHit re-enables it.
		bx.enabled = false;
	}

	void Hitted ()
	{
		StartCoroutine (delayHit ());
		enableState ("Idle");
		childsG [0].GetComponent <EdgeCollider2D> ().enabled = false;
	}

	void fallDown ()
	{
		childsG [0].GetComponent <EdgeCollider2D> ().enabled = false;
		enableState ("Falldown");
	}

	void Standup ()
	{
		childsG [0].GetComponent <EdgeCollider2D> ().enabled = false;
		enableState ("Standup");
	}

	/// <summary>
	/// Every bool in state is written on each call, so exactly one listed state is active when sta
	/// is in the list.
	/// </summary>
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

	float Distane ()
	{
		// Vector2 conversion drops z, so only the x/y separation counts.
		return Vector2.Distance (transform.position, pc.transform.position);
	}

	void getChild ()
	{
		Transform[] childs = new Transform[transform.childCount];
		// childsG follows transform child order, so index 0 is the first child.
		childsG = new GameObject[transform.childCount];
		int i = 0;
		foreach (Transform child in transform) {
			childs [i] = child;
			childsG [i] = child.gameObject;
			i++;
		}
	}

	void Flip ()
	{
		
		facingLeft = !facingLeft;
		Vector3 theScale = transform.localScale;
		// Negating the x scale mirrors the sprite along with its children.
		theScale.x *= -1;
		transform.localScale = theScale;
	}

	IEnumerator delayHit ()
	{
		// A zero-second wait defers the rest to a later frame before hitted is set and the
		// collider returns.
		yield return new WaitForSeconds (0f);
		hitted = true;
		bx.enabled = true;
		StopCoroutine (delayHit ());
	}

	public void setHp(int x){
		hp = x;
	}
	public int getHp(){
		return hp;
	}
	public void setDmg(int x){
		dmg = x;
	}
	public int getDmg(){
		return dmg;
	}
}
