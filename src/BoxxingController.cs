/*
 * Drives a melee enemy whose hp and dmg come from the creep table row with id 1. Each physics step
 * picks a behaviour from its distance to the object named "player": idle beyond 13, walking toward
 * the player from 4 to 13, a defend pose from 1.6 to 4 that turns into walking after a random
 * delay, and a delayed attack under 1.6. Trigger hits subtract the player's or a rock's damage
 * from hp; at zero or below it plays the death sound, spawns gold and is destroyed 1.8 seconds
 * later. Animator bools listed in state are kept mutually exclusive by enableState.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Slider;

public class BoxxingController : MonoBehaviour {

	private Sounds sound;

	/// <summary>
	/// Overwritten in Start by the database row; FixedUpdate checks it each step to trigger death.
	/// </summary>
	public int hp;
	public int dmg;



	private PlayerController pc;
	private RockController rc;
	/// <summary>
	/// Prefabs spawned at this position: blood on each tagged hit, gold on death.
	/// </summary>
	public GameObject blood,gold;
	private float moveX,moveY;
	Animator ani;
	public float speed = 8f;
	bool facingLeft = true;
	/// <summary>
	/// Animator bool names; the action methods use indices 0 idle, 1 walk, 2 attack, 6 defend and 7
	/// defend2.
	/// </summary>
	string[] state = {"idle","walk","attack","die","fall","hit","defend","defend2"};
	/// <summary>
	/// Set by Defend2 and cleared by Move and Attack; while true, FixedUpdate's 1.6 to 4 band does
	/// not call Defend.
	/// </summary>
	bool df2;
	GameObject[] childsG;
	bool grounded = true;
	/// <summary>
	/// Set by delayDef after its random wait so the 1.6 to 4 band walks instead of defending;
	/// cleared whenever the enemy is in the 4 to 13 band.
	/// </summary>
	bool enable;
	/// <summary>
	/// Handle to the running delayDef, so only one timer starts per stay in the defend band and it
	/// can be stopped on leaving.
	/// </summary>
	IEnumerator delay;
	public Transform groundCheck;
	float radius = 2f;
	public LayerMask whatIsLayOut;
	/// <summary>
	/// Makes FixedUpdate's death effects and gold drop run once.
	/// </summary>
	bool die;
	
	BoxCollider2D bx;
	bool died;

	void Start () 
	{
		//Find Component
		sound = GameObject.Find("SoundManager").GetComponent<Sounds>();
		//Find DB
		List<EnemyDB> rows = GameObject.Find("GameController").GetComponent<GameController>().db.Query<EnemyDB>("select * from creep where id = '1'");
		// If several rows come back the last one wins; with none, hp and dmg keep their Inspector
		// values.
		foreach(EnemyDB data in rows)
		{
			setHp(data.hp);
			setDmg(data.dmg);
		}
		died = true;

		bx = GetComponent<BoxCollider2D>();
		ani = GetComponent<Animator>();
		moveX = transform.position.x;
		moveY = transform.position.y;

		getChild();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Ground contact means any collider on the whatIsLayOut layers within radius 2 of
		// groundCheck; while airborne the Animator also gets the vertical velocity.
		grounded = Physics2D.OverlapCircle(groundCheck.position,radius,whatIsLayOut);
		ani.SetBool("Ground", grounded);
		if (!grounded) 
		{
			ani.SetFloat("Vspeed",rigidbody2D.velocity.y);
		}
	}
	
	void FixedUpdate () 
	{
		// The player is found by name every step, before any distance or facing test reads pc.
		pc = GameObject.Find("player").GetComponent<PlayerController>();
		float dis = distance();      
		if(getHp()<= 0 && !die)
		{
			Die();
			die = true; 
		Instantiate(gold,transform.position,gold.transform.rotation);

			Destroy(this.gameObject,1.8f);
		}
		else if(getHp() > 0)
		{
			ani.SetFloat("health",getHp());
			
			// The bands are separate ifs: exactly 13 counts as walking, exactly 4 as defending,
			// and exactly 1.6 matches none, so the last state stays.
			if (dis > 13)
			{
				if (grounded) 
				{
					enableState(state[0]); // idle
					
				}
			}
			if (dis > 4 && dis <= 13 )
			{
				if (grounded) 
				{
					Move();
				}
				// Leaving the defend band resets the timer, so the next approach defends again for
				// a fresh random time.
				enable=false;
				if (delay != null)
				{
					StopCoroutine(delay);
				}
				delay = null;
			}
			if (dis <= 4 && dis > 1.6)
			{
				
				// Example: with a 2.5 s roll the enemy holds the defend pose 2.5 s, then walks in
				// toward 1.6 while grounded.
				if (!enable && !df2) 
				{
					Defend();
					if (delay == null)
					{
						StartCoroutine(delay = delayDef());
					}
					
				}
				else if(enable && grounded)
				{
					Move();
				}
				
			}
			if (dis < 1.6) 
			{
				// A new box coroutine starts on every step in range, each calling Attack 0.4 s
				// later.
				StartCoroutine(box());	
			}
		}
	}
	void OnTriggerEnter2D (Collider2D col) 
	{
		if (col.gameObject.tag == "kick") 
		{
			// The check reads hp before this hit's damage is subtracted; hp may go negative, and
			// FixedUpdate handles the death.
			if(hp>0)
			{
				enableState("hit");
			}

			setHp(getHp() - pc.getKickjump());

			Instantiate(blood,transform.position,blood.transform.rotation);
		}
		if (col.gameObject.tag == "thump") 
		{
			Instantiate(blood,transform.position,blood.transform.rotation);
				
			if(hp>0)
			{
				enableState("hit");
			}

			setHp(getHp() - pc.getThump());
		}
		if (col.gameObject.tag == "rock") 
		{
			Instantiate(blood,transform.position,blood.transform.rotation);
			// rc is only refreshed when some rock-tagged object exists; otherwise the earlier
			// value is used.
			if (GameObject.FindGameObjectWithTag("rock")) 
			{
				rc = col.gameObject.GetComponent<RockController>();
			}
			if(hp>0)
			{
				enableState("hit");
			}

			setHp(getHp() - rc.getDmg());
		}

		// die is set so FixedUpdate's death branch does not repeat the death effects or the gold
		// drop.
		if (col.gameObject.tag == "Invicible") 
		{
			die = true;
			Destroy(this.gameObject);
			Die();
			Instantiate(gold,transform.position,gold.transform.rotation);
		}
	}
	
	/// <summary>
	/// Moves only along x toward a point 0.2 left of the player at speed units per second; y is
	/// kept and z is forced to -4.
	/// </summary>
	void Move()
	{
		df2=false;
		enableState(state[1]); // Walk
		childsG[0].GetComponent<EdgeCollider2D>().enabled = false;

		// Each flip fires only when facingLeft disagrees with the player's side, so facing does
		// not toggle every step.
		if (transform.position.x >= pc.transform.position.x && !facingLeft) 
		{
			Flip ();
		} 
		if (transform.position.x < pc.transform.position.x && facingLeft) 
		{
			Flip ();
		}	
		Vector3 target = new Vector3(pc.transform.position.x - 0.2f, 0.0f,0.0f);
		float step = speed * Time.deltaTime;
		Vector3 position = Vector3.MoveTowards(transform.position, target, step);
		
		transform.position = new Vector3(position.x, transform.position.y,-4.0f);
	}
	void Attack()
	{
		// Skipped while the hit bool is on, so a pending box coroutine does not override the hit
		// reaction.
		if (!ani.GetBool("hit")) 
		{
			if (transform.position.x >= pc.transform.position.x && !facingLeft) 
			{
				Flip ();
			} 
			if (transform.position.x < pc.transform.position.x && facingLeft) 
			{
				Flip ();
			}
			df2=false;
			enableState(state[2]); //Attack
		}
	}
	void StartAttack()
	{
		childsG[0].GetComponent<EdgeCollider2D>().enabled = true;
	}
	void Attacked()
	{
		childsG[0].GetComponent<EdgeCollider2D>().enabled = false;
	}
	/// <summary>
	/// After both pairs of checks, a player at exactly the same x leaves the enemy facing right,
	/// because the second pair tests &lt;=.
	/// </summary>
	void Defend()
	{
		if (!ani.GetBool("hit")) 
		{
			if (transform.position.x >= pc.transform.position.x && !facingLeft) 
			{
				Flip ();
			} 
			if (transform.position.x < pc.transform.position.x && facingLeft) 
			{
				Flip ();
			}
			if (transform.position.x >= pc.transform.position.x && !facingLeft) 
			{
				Flip ();
			} 
			if (transform.position.x <= pc.transform.position.x && facingLeft) 
			{
				Flip ();
			}
			enableState(state[6]); // Defend
			childsG[0].GetComponent<EdgeCollider2D>().enabled = false;
		}
	}
	void Defend2()
	{
		if (!ani.GetBool("hit")) 
		{
			df2 = true;
			enableState(state[7]); // Defend2
			
			childsG[0].GetComponent<EdgeCollider2D>().enabled = false;
		}
	}
	/// <summary>
	/// Returns to idle and switches childsG[0]'s EdgeCollider2D off.
	/// </summary>
	void Hitted()
	{
		enableState(state[0]);
		childsG[0].GetComponent<EdgeCollider2D>().enabled = false;
	}
	/// <summary>
	/// Clears the action bools, sets health to -1 for the Animator and disables the body collider
	/// so no further triggers register.
	/// </summary>
	void Die()
	{
		ani.SetBool("walk",false);
		ani.SetBool("attack",false);
		ani.SetBool("defend",false);
		ani.SetBool("defend2",false);
		ani.SetBool("hit",false);
		ani.SetBool("idle",false);
		ani.SetFloat("health",-1);
		bx.enabled = false;
		sound.endie.Play();
	}
	
	void Flip ()
	{
		facingLeft = !facingLeft;
		Vector3 theScale = transform.localScale;
		theScale.x *= -1;
		transform.localScale = theScale;
	}
	private float distance()
	{
		return Vector2.Distance(transform.position,pc.transform.position);
	}
	void getChild()
	{
		Transform[] tranChils = new Transform[transform.childCount];
		childsG= new GameObject[transform.childCount];
		int i =0;
		foreach(Transform t in transform)
		{
			tranChils[i] = t;
			childsG[i] = t.gameObject;
			i++;
		}
	}
	/// <summary>
	/// Example: enableState("walk") sets walk true and the other seven bools false; a name not in
	/// state only clears all of them.
	/// </summary>
	void enableState(string sta)
	{
		for(int i = 0; i < state.Length; i++ )
		{
			if(state[i].Equals(sta))
			{
				ani.SetBool(sta,true);
			}
			else
			{
				ani.SetBool(state[i],false);
			}
		}
	}
	IEnumerator box()
	{
		yield return new WaitForSeconds(0.4f);
		Attack();
		StopCoroutine(box());
	}

	/// <summary>
	/// A random wait of 1.8 to 3.2 s before enable lets the enemy stop defending and advance.
	/// </summary>
	IEnumerator delayDef()
	{
		float ran = Random.Range(1.8f,3.2f);
		yield return new WaitForSeconds(ran);
		enable = true;
		StopCoroutine(delayDef());
	}
	public void setHp(int x)
	{
		hp = x;
	}
	public int getHp()
	{
		return hp;
	}
	public void setDmg(int x)
	{
		dmg = x;
	}
	public int getDmg()
	{
		return dmg;
	}
}
