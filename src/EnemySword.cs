/*
 * Runs a sword enemy whose hp and dmg come from creep row id 5. While alive, each physics step
 * first applies a pending knockback, then stands it up when it is grounded after recovering, and
 * picks idle at 15 or more from the player, walking from 2 to under 12, a 0.3 s delayed attack
 * under 2, and the fall pose while airborne. Trigger hits only record the hit and subtract damage;
 * Hit then disables the body collider until delayHit re-enables it. At zero or below it plays the
 * death sound, drops gold and is destroyed 1.8 s later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Slider;

public class EnemySword : MonoBehaviour {

	private Sounds sound;
	private RockController rc;
	private int hp;
	private int dmg;
	public GameObject blood,gold;
	/// <summary>
	/// Set by the triggers and consumed by the next FixedUpdate, so the knockback force is applied
	/// inside a physics step.
	/// </summary>
	private bool wasHit;
	/// <summary>
	/// Set by delayHit 1.5 s after Hitted; makes the next grounded step play Standup once.
	/// </summary>
	private bool hitted;
	private float moveX,moveY;
	PlayerController pc;
	Animator anima;
	GameObject[] childsG;
	public Transform groundCheck;
	public LayerMask whatIsLayOut;
	BoxCollider2D bx;
	
	/// <summary>
	/// Makes the death branch run once.
	/// </summary>
	bool die;
	bool facingLeft = true;
	public float speed = 10f;
	/// <summary>
	/// Animator bool names kept mutually exclusive by enableState.
	/// </summary>
	string[] state = {"Idle","Walk","Attack","Die","Falldown","Hit","Standup"};
	bool grounded = true;
	float radius = 2f;

	void Start () 
	{
		//Find Component
		sound = GameObject.Find("SoundManager").GetComponent<Sounds>();
		
		anima = GetComponent<Animator>();
		bx = GetComponent<BoxCollider2D>();
		getChild();
		moveX = transform.position.x;
		moveY = transform.position.y;

		//Find DB
		List<EnemyDB> rows = GameObject.Find("GameController").GetComponent<GameController>().db.Query<EnemyDB>("select * from creep where id = '5'");
		// The last row wins; with no rows hp stays 0, so the first FixedUpdate runs the death
		// branch.
		foreach(EnemyDB data in rows)
		{
			setDmg(data.dmg);
			setHp(data.hp);
		}
	
	}
	void Update () 
	{
	}
	void FixedUpdate () 
	{	
		if(getHp() <= 0 && !die)
		{
			Die();
			die = true;
			Instantiate(gold,transform.position,gold.transform.rotation);
		}
		else if(getHp()> 0)
		{
			if(wasHit)
			{
				Hit();
				wasHit = false;
			}
			// Ground means any whatIsLayOut collider within radius 2 of groundCheck.
			grounded = Physics2D.OverlapCircle(groundCheck.position,radius,whatIsLayOut);
			if(hitted && grounded)
			{
				Standup();
				hitted = false;
			}
			pc = GameObject.Find("player").GetComponent<PlayerController>();
			// Distances from 12 up to 15 match neither band, so at 13 the enemy keeps whatever it
			// was doing; every band needs ground and no Hit bool.
			if(Distane() >= 15)
			{
				if(grounded && !anima.GetBool("Hit"))
				{
					Idle();
				}
			}
			else if(Distane() < 12 && Distane() >= 2.0f)
			{
				if(grounded && !anima.GetBool("Hit"))
				{
					Move();
				}
				
			}
			if(Distane() < 2 )
			{
				if(grounded && !anima.GetBool("Hit"))
				{
					// A new delayAttack starts on each qualifying step.
					StartCoroutine(delayAttack());
				}
			}
			// The bands need ground, so in the air this is the only pose that applies.
			if(!grounded && !anima.GetBool("Hit"))
			{	

				fallDown();
				
			}
		}
	}
	void OnTriggerEnter2D (Collider2D col) 
	{
		// hp can drop below zero here; FixedUpdate handles the death.
		if (col.gameObject.tag == "kick") 
		{
			wasHit = true;
			setHp(getHp() - pc.getKickjump());
			Instantiate(blood,transform.position,blood.transform.rotation);
		}
		if (col.gameObject.tag == "thump") 
		{
			Instantiate(blood,transform.position,blood.transform.rotation);
			wasHit = true;	
			setHp(getHp() - pc.getThump());
		}
		if (col.gameObject.tag == "rock") 
		{
			Instantiate(blood,transform.position,blood.transform.rotation);
			
				
					wasHit = true;

				// rc is only refreshed when some rock-tagged object exists; otherwise the earlier
				// value is used.
				if (GameObject.FindGameObjectWithTag("rock")) 
				{
					rc = col.gameObject.GetComponent<RockController>();
				
				}
				setHp(getHp() - rc.getDmg());
		}
		// Destroyed at the end of the frame, with no gold drop.
		if (col.gameObject.tag == "Invicible") 
		{
			sound.endie.Play();
			enableState("Die");
			
			anima.SetBool("Hit",false);
			childsG[0].GetComponent<EdgeCollider2D>().enabled = false;

			Destroy(this.gameObject,0);
		}
	}


	void Idle()
	{
		enableState("Idle");
		childsG[0].GetComponent<EdgeCollider2D>().enabled = false;
	}
	/// <summary>
	/// Faces the player, then moves only along x toward a point 0.2 left of the player at speed
	/// units per second, keeping y and forcing z to -4.
	/// </summary>
	void Move()
	{
		enableState("Walk");
		childsG[0].GetComponent<EdgeCollider2D>().enabled = false;
		
		if (transform.position.x >= pc.transform.position.x && !facingLeft) 
		{
			Flip ();
		} 
		if (transform.position.x < pc.transform.position.x && facingLeft) 
		{
			Flip ();
		}	
		Vector3 target = new Vector3(pc.transform.position.x - 0.2f, 0.0f,-4.0f);
		float step = speed * Time.deltaTime;
		Vector3 position = Vector3.MoveTowards(transform.position, target, step);
		
		transform.position = new Vector3(position.x, transform.position.y,-4.0f);
	}
	/// <summary>
	/// Facing is corrected even while Hit is on; only the Attack state waits for Hit to clear.
	/// </summary>
	void Attack()
	{
		if (!anima.GetBool("Hit"))
		{
			enableState("Attack");
		}
		if (transform.position.x >= pc.transform.position.x && !facingLeft) 
		{
			Flip ();
		} 
		if (transform.position.x < pc.transform.position.x && facingLeft) 
		{
			Flip ();
		}	
	}
	IEnumerator delayAttack()
	{
		yield return new WaitForSeconds(0.3f);
		Attack();
		StopCoroutine(delayAttack());
	}
	void StartAttack()
	{
		childsG[0].GetComponent<EdgeCollider2D>().enabled = true;
	}
	void Attacked()
	{
		childsG[0].GetComponent<EdgeCollider2D>().enabled = false;
	}
	void Die()
	{
		sound.endie.Play();
		enableState("Die");
		
		anima.SetBool("Hit",false);
		childsG[0].GetComponent<EdgeCollider2D>().enabled = false;

		Destroy(this.gameObject,1.8f);
	}
	/// <summary>
	/// Pushes up by 1000 and sideways by 500: toward +x when facing left and -x when facing right,
	/// which is away from the direction it faces.
	/// </summary>
	void Hit()
	{
		enableState("Hit");
		childsG[0].GetComponent<EdgeCollider2D>().enabled = false;
		bx.enabled = false;
		if(facingLeft)
		{
			rigidbody2D.AddForce(new Vector2(500,1000));
		}
		else
		{
			rigidbody2D.AddForce(new Vector2(-500,1000));
		}
	}
	void Hitted()
	{
		// Starts the 1.5 s recovery that ends in Standup.
		StartCoroutine(delayHit());
	}
	void fallDown()
	{
		childsG[0].GetComponent<EdgeCollider2D>().enabled = false;
		enableState("Falldown");
	}
	void Standup()
	{
		childsG[0].GetComponent<EdgeCollider2D>().enabled = false;
		enableState("Standup");
	}
	void enableState(string sta)
	{
		for(int i = 0; i < state.Length; i++ )
		{
			if(state[i].Equals(sta))
			{
				anima.SetBool(sta,true);
			}
			else
			{
				anima.SetBool(state[i],false);
			}
		}
	}
	/// <summary>
	/// Uses pc, which FixedUpdate assigns before the first call; the Vector2 conversion ignores z.
	/// </summary>
	private float Distane()
	{
		return Vector2.Distance(transform.position,pc.transform.position);
	}
	void getChild()
	{
		// Collects direct children in hierarchy order, so childsG[0] is the first child.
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
	void Flip ()
	{
		facingLeft = !facingLeft;
		Vector3 theScale = transform.localScale;
		theScale.x *= -1;
		transform.localScale = theScale;
	}
	/// <summary>
	/// Re-enables the body collider and sets hitted so FixedUpdate can stand the enemy up.
	/// </summary>
	IEnumerator delayHit()
	{
		yield return new WaitForSeconds(1.5f);
		hitted = true;
		bx.enabled = true;
		StopCoroutine(delayHit());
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
