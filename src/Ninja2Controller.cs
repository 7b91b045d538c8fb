/*
 * Runs a stationary archer enemy whose hp comes from creep row id 3. Each frame it faces the
 * player, then dies, idles beyond 14 units, or holds the Attack state. Attack spawns an arrow at
 * posAttack and sends it in the facing direction. The death branch needs both the Die bool off and
 * the died flag set, and every death path clears died.
 */
using UnityEngine;
using System.Collections.Generic;
using Slider;
using SimpleSQL;

public class Ninja2Controller : MonoBehaviour {

	private Sounds sound;
	
	private RockController rc;
	public Blood blood;
	public GameObject gold;
	
	private int hp;
	public Transform posAttack;
	public GameObject Arrow;
	
	Animator anima;
	PlayerController pc;

	public SimpleSQLManager db;

	/// <summary>
	/// True until one of the death paths has run; Start sets it.
	/// </summary>
	bool died;
	
	public bool facingLeft = true;
	string[] state = {"Idle","Attack","Die","hit"};
	
	void Start () 
	{

		died = true;

		anima = GetComponent<Animator>();
		pc = GameObject.Find("player").GetComponent<PlayerController>();
		
		//Find Component
		sound = GameObject.Find("SoundManager").GetComponent<Sounds>();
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
		// Clearing died keeps this branch from playing the sound and dropping gold again before
		// destruction 0.5 s later.
		if(getHp()<= 0 && !anima.GetBool("Die") && died)
		{
			sound.endie.Play();
			died = false;
			enableState(state[2]);

			Instantiate(gold,transform.position,gold.transform.rotation);
			Destroy(this.gameObject,0.5f);
		}
		else if(Distane() > 14 && hp >0)
		{
			enableState(state[0]);
		}
		else if(hp > 0)
		{
			enableState(state[1]);
		}
	}
	void OnTriggerEnter2D (Collider2D col) 
	{
		// The getHp() > 0 guards ignore hits after death.
		if (col.gameObject.tag == "kick" && getHp() > 0) 
		{
			Instantiate(blood,transform.position,blood.transform.rotation);
			enableState("hit");
			setHp(getHp() - pc.getKickjump());
		}
		if (col.gameObject.tag == "thump"&& getHp() > 0) 
		{
			Instantiate(blood,transform.position,blood.transform.rotation);
			enableState("hit");
			setHp(getHp() - pc.getThump());
		}
		if (col.gameObject.tag == "rock"&& getHp() > 0) 
		{
			Instantiate(blood,transform.position,blood.transform.rotation);
			// rc is only refreshed when some rock-tagged object exists; otherwise the earlier
			// value is used.
			if (GameObject.FindGameObjectWithTag("rock")) 
			{
				rc = col.gameObject.GetComponent<RockController>();
				
			}
			enableState("hit");
			setHp(getHp() - rc.getDmg());
		}
		// Destroyed at the end of the frame; clearing died stops Update from dropping gold a
		// second time.
		if (col.gameObject.tag == "Invicible") 
		{
			sound.endie.Play();
			died = false;
			enableState("Die");
			
			Instantiate(gold,transform.position,gold.transform.rotation);
			Destroy(this.gameObject,0.0f);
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
		Destroy(this.gameObject);
	}
	void Attack()
	{
		GameObject Arrow2 = Instantiate(Arrow,posAttack.position,Arrow.transform.rotation) as GameObject;
		ArrowController AC = Arrow2.GetComponent<ArrowController>();
		
		if(facingLeft)
		{
			AC.leftFly();
		}
		else
		{
			// Only an arrow sent right is flipped; an arrow sent left keeps the prefab rotation.
			AC.Flip();
			AC.rightFly();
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
