/*
 * Runs a stationary ranged enemy whose hp comes from creep row id 3. Each frame it turns to face
 * the player, then picks death, idle beyond 14 units, or the Attack animation state. Attack spawns
 * a knife at posAttack and sends it in the facing direction. Hits are ignored once hp is zero or
 * below; otherwise they show the hit state and subtract player or rock damage.
 */
using UnityEngine;
using System.Collections.Generic;
using Slider;

public class Ninja1Controller : MonoBehaviour {

	private Sounds sound;
	
	private int hp;
	private RockController rc;
	public Blood blood;
	public GameObject gold;
	public Transform posAttack;
	public GameObject knife;
	Animator anima;
	PlayerController pc;
	
	public bool facingLeft = true;
	/// <summary>
	/// Animator bool names kept mutually exclusive by enableState.
	/// </summary>
	string[] state = {"Idle","Attack","Die","hit"};
	
	void Start () 
	{
		//Find Component
		sound = GameObject.Find("SoundManager").GetComponent<Sounds>();
		
		anima = GetComponent<Animator>();
		pc = GameObject.Find("player").GetComponent<PlayerController>();
		
		//Find DB
		List<EnemyDB> rows = GameObject.Find("GameController").GetComponent<GameController>().db.Query<EnemyDB>("select * from creep where id = '3'");
		// With no rows hp stays 0, so the first Update runs the death branch.
		foreach(EnemyDB data in rows)
		{
			setHp(data.hp);
		}

	}
	void Update () 
	{
		if (transform.position.x >= pc.transform.position.x && !facingLeft) 
		{
			Flip ();
		} 
		if (transform.position.x < pc.transform.position.x && facingLeft) 
		{
			Flip ();
		}
		// The Die bool set here stops this branch from repeating during the 0.5 s before
		// destruction.
		if(hp <= 0 && !anima.GetBool("Die"))
		{
			sound.endie.Play();
			enableState("Die");
			
			Instantiate(gold,transform.position,gold.transform.rotation);
			
			Die();
		}
		else if(Distane() > 14 && hp >0)
		{

			enableState("Idle");
			
		}
		else if(hp > 0)
		{
			enableState("Attack");
			
		}
	}
	
	void OnTriggerEnter2D (Collider2D col) 
	{
		// The getHp() > 0 guard ignores hits after death.
		if (col.gameObject.tag == "kick" && getHp() > 0) 
		{
			
			enableState("hit");
			setHp(getHp() - pc.getKickjump());
			
			Instantiate(blood,transform.position,blood.transform.rotation);
		}
		if (col.gameObject.tag == "thump" && getHp() > 0) 
		{
			
			Instantiate(blood,transform.position,blood.transform.rotation);
			
			enableState("hit");

			setHp(getHp() - pc.getThump());
		}
		if (col.gameObject.tag == "rock" && getHp() > 0)
		{
			
			Instantiate(blood,transform.position,blood.transform.rotation);
			
			enableState("hit");

			
			// rc is only refreshed when some rock-tagged object exists; otherwise the earlier
			// value is used.
			if (GameObject.FindGameObjectWithTag("rock")) 
			{
				rc = col.gameObject.GetComponent<RockController>();	
			}
			setHp(getHp() - rc.getDmg());
		}
		// Unlike the other tags there is no hp check, so this can drop gold even after a normal
		// death.
		if (col.gameObject.tag == "Invicible") 
		{
			sound.endie.Play();
			enableState("Die");
			
			Instantiate(gold,transform.position,gold.transform.rotation);
			
			Destroy(this.gameObject,0.5f);
		}
	}
	private float Distane()
	{
		return Vector2.Distance(transform.position,pc.transform.position);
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
	void Flip ()
	{
		facingLeft = !facingLeft;
		Vector3 theScale = transform.localScale;
		theScale.x *= -1;
		transform.localScale = theScale;
	}
	void Die()
	{
		Destroy(this.gameObject,0.5f);
	}
	void Attack()
	{
		// The knife keeps the prefab's rotation; only the fly call sets its direction.
		GameObject knife2 = Instantiate(knife,posAttack.position,knife.transform.rotation) as GameObject;
		KnifeController KC = knife2.GetComponent<KnifeController>();

		if(facingLeft)
		{
			KC.leftFly();
		}
		else
		{
			KC.rightFly();
		}
	}
	public void setHp(int x)
	{
		hp = x;
	}
	public int getHp()
	{
		return hp;
	}
}
