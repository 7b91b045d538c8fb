/*
 * Turret that fires one goDan from pos2 every 2 seconds while the player is within 15 units,
 * playing chongRoi with each shot.
 */
using UnityEngine;
using SimpleSQL;

public class Chong5Controller : MonoBehaviour
{
	Sounds sound;
	public GameObject goDan;
	public Transform pos2;
	private PlayerController pc;
	public SimpleSQLManager db;
	private bool checkAttack = true;
	// Use this for initialization
	void Start ()
	{
			sound = GameObject.Find ("SoundManager").GetComponent<Sounds> ();
		
	}
	
	// Update is called once per frame
	void Update ()
	{
			pc = GameObject.Find ("player").GetComponent<PlayerController> ();
			// The first in-range frame starts firing immediately and clears checkAttack so firing
			// is not restarted. Going beyond 15 units cancels all invokes and re-arms the check.
			if (Distance () <= 15 && checkAttack) {
					InvokeRepeating ("Attack", 0, 2);
					checkAttack = false;
			} else if (Distance () > 15) {
					checkAttack = true;
					CancelInvoke ();
			}
	}
	
	float Distance ()
	{
			return Vector2.Distance (transform.position, pc.transform.position);
	}
	
	void Attack ()
	{
			sound.chongRoi.Play ();
			Instantiate (goDan, pos2.position, goDan.transform.rotation);

	}
}
