/*
 * Moves a zombie horizontally at a velocity of x * 11. It starts with x = 1 and stats from creep
 * row '6', and it destroys itself once hp reaches 0. Each thump or kick plays a sound, grows x's
 * magnitude by 2 and reverses it, and FixedUpdate clamps x to between -4 and 4. A pos4Zombie
 * contact flips the zombie and snaps its y to the player's.
 */
using UnityEngine;
using SimpleSQL;
using System.Collections.Generic;

public class Zombie : MonoBehaviour
{
	private Sounds sound;
	/// <summary>
	/// A signed speed step. For example, 1 becomes 3 after a hit and then -3 after the flip, giving
	/// a velocity of -33. The next hit gives -5 and then 5, which is clamped to 4, giving 44.
	/// </summary>
	int x = 1;
	public int hp;
	public int dmg;
	private PlayerController pc;
	private GameObject goPlayer;
	public SimpleSQLManager db;
	public bool facingRight = true;
		
	void Start ()
	{
		sound = GameObject.Find ("SoundManager").GetComponent <Sounds> ();
		sound.zomAppear.Play();
		List<EnemyDB> enem = GameObject.Find ("GameController").GetComponent <GameController> ()
			.db.Query<EnemyDB> ("select * from creep where id = '6'");
		foreach (EnemyDB e in enem) {
			setDmg (e.dmg);
			setHp (e.hp);
		}
	}

	void Update ()
	{
		// pc is refreshed every frame and keeps its last value if no player object is found.
		goPlayer = GameObject.Find ("player");	
		if (goPlayer != null) {
			pc = goPlayer.GetComponent <PlayerController> ();
		}

	}

	void FixedUpdate ()
	{
		if (getHp() > 0) {
			if (x > 4) {
				x = 4;
			} else if (x < -4) {
				x = -4;
			}
			rigidbody2D.velocity = new Vector2 (x * 11, 0);
		} else {
			Destroy (gameObject);
		}
	}

	void OnTriggerEnter2D (Collider2D col)
	{
		if (col.gameObject.name =="pos4Zombie") {
			Flip ();
			// Assigning a Vector3 to a Vector2 drops z, so the position's z becomes 0.
			Vector2 a = new Vector3 (transform.position.x, pc.transform.position.y, transform.position.z);
			transform.position = a;
		}
		if (col.gameObject.tag == "thump") {
			sound.zom1hit.Play();
			if (x < 0) {
				x += -2;
			} else {
				x += 2;
			}
			Flip ();
			setHp (getHp () - pc.getThump ());
		}
		if (col.gameObject.tag == "kick") {
			sound.zom1hit.Play();
			if (x < 0) {
				x += -2;
			} else {
				x += 2;
			}
			Flip ();
			setHp (getHp () - pc.getKickjump ());
		}
	}

	public void Flip ()
	{
		x *= -1;
		facingRight = !facingRight;
		Vector3 theScale = transform.localScale;
		theScale.x *= -1;
		transform.localScale = theScale;
	}

	#region components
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
	#endregion
}
