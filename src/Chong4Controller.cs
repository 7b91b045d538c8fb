/*
 * Turret that fires three copies of goDan, one at each of pos1, pos2 and pos3, every 3 seconds
 * while the player is within 25 units, and plays chongRoi with each volley.
 */
using UnityEngine;
using SimpleSQL;

public class Chong4Controller : MonoBehaviour
{
	Sounds sound;
		
	public GameObject goDan;
	public Transform pos1;
	public Transform pos2;
	public Transform pos3;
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
			// checkAttack stops InvokeRepeating from being restarted every frame. For example, if
			// the player moves from 30 to 20 units away, firing starts at once; moving back beyond
			// 25 cancels it and re-arms the check.
			if (Distance () <= 25 && checkAttack) {
					InvokeRepeating ("Attack", 0, 3);
					checkAttack = false;
			} else if (Distance () > 25) {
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
			Instantiate (goDan, pos1.position, goDan.transform.rotation);
			Instantiate (goDan, pos2.position, goDan.transform.rotation);
			Instantiate (goDan, pos3.position, goDan.transform.rotation);
	}
}
