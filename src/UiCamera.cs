/*
 * Moves the camera each frame: it follows the player, lets them look up, and pans to a boss for
 * three seconds whenever PlayerController raises that boss's flag. Camera state is shared with
 * PlayerController through its isCamera and boss flags, which this class sets and clears.
 */
using UnityEngine;

public class UiCamera : MonoBehaviour {
	public GameObject player;
	private PlayerController pc;
	private float timer;
	private bool nhin;
	// Use this for initialization
	void Start () {
		setNhin(false);
		pc = GameObject.Find("player").GetComponent<PlayerController> ();
	}
		
	void Update(){
		// Runs look-up first so nhin is current before deciding whether to follow the player.
		nguocNhin ();
		if (!pc.colli && pc.getIsCamera() ==true && !nhin) {
			transform.position = new Vector3(player.transform.position.x, player.transform.position.y,transform.position.z);
		}
		if (pc.getPosChong ()) {
			// timer is one field for all three boss pans; at 3 seconds it resets, following is
			// re-enabled and the flag is cleared, so the pan ends on the next frame.
			timer+=Time.deltaTime;
			pc.setIsCamera(false);
			transform.position = new Vector3(GameObject.Find("TrumCuoi").transform.position.x, GameObject.Find("TrumCuoi").transform.position.y,transform.position.z);
			if(timer >= 3f){
				timer = 0;
				pc.setIsCamera(true);
				pc.setPosChong(false);
			}
		}
		if (pc.getPosBoss1 ()) {
			timer+=Time.deltaTime;
			pc.setIsCamera(false);
			transform.position = new Vector3(GameObject.Find("Boss1").transform.position.x, GameObject.Find("Boss1").transform.position.y,transform.position.z);
			if(timer >= 3f){
				timer = 0;
				pc.setIsCamera(true);
				pc.setPosBoss1(false);
			}
		}
		if (pc.getPosBoss2 ()) {
			timer+=Time.deltaTime;
			pc.setIsCamera(false);
			transform.position = new Vector3(GameObject.Find("Boss_Hammmer").transform.position.x, GameObject.Find("Boss_Hammmer").transform.position.y,transform.position.z);
			if(timer >= 3f){
				Debug.Log("dmmm");
				timer = 0;
				pc.setIsCamera(true);
				pc.setPosBoss2(false);
			}
		}


	}

	private void nguocNhin(){
		// Look-up needs up pressed, no horizontal input, and the player grounded and controllable.
		if ((CFInput.GetAxis("Vertical") >= 0.95f || Input.GetKey(KeyCode.UpArrow)) && Input.GetAxis("Horizontal") == 0 && player.GetComponent<PlayerController>().getGround() && player.GetComponent<PlayerController>().getIsControll()) {
			setNhin (true);
			if (transform.position.y < player.transform.position.y + 9f) {
				// Velocity is the Vertical axis times 10, e.g. 1.0 gives 10 units per second
				// upward; once 9 units above the player the camera is clamped there.
				rigidbody2D.velocity = new Vector2 (0, CFInput.GetAxis ("Vertical") * 10f);
			}
			if (transform.position.y >= player.transform.position.y + 9f) {
				transform.position = new Vector3(transform.position.x, player.transform.position.y + 9f, transform.position.z);
			}			
		} else {
			setNhin (false);
		}

		// Stops leftover camera drift whenever the player loses control.
		if (!player.GetComponent<PlayerController> ().getIsControll ()) {
			rigidbody2D.velocity = Vector2.zero;
		}

	}

	void OnTriggerEnter2D(Collider2D col){

	}

	public void setNhin(bool x){
		this.nhin = x;
	}

	public bool getNhin(){
		return this.nhin;
	}
}
