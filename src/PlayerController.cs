/*
 * Drives the player character of a Unity level. Start loads lives, attack damage and score from
 * PlayerPrefs and a database row. Update reads input each frame for walking, jumping, rolling,
 * sitting, kicking, punching and rock carrying, and FixedUpdate sets the horizontal velocity.
 * Health is held twice: hp counts 100 per life, and curHpBar holds what is left of the current
 * life; healthBarControl turns an emptied bar into one fewer life. OnTriggerEnter2D routes each
 * contact by tag or name to damage, pickups, checkpoints, boss triggers, falls or level
 * completion. Timed power-ups, purchases and popups share flags with the LV1ButtonController on
 * the Ngui object.
 */
using UnityEngine;
using System.Collections;

public class PlayerController : MonoBehaviour {
	/// <summary>
	/// Mirrors the "activeInviteface" PlayerPrefs key and is true when that key holds 1. Start
	/// reads it once.
	/// </summary>
	public bool activeInviteface;
	/// <summary>
	/// Start sets this true, and ClickHuyInvite or ClickHuyQC set it false. While it is true,
	/// catchEventInvite opens the invite popup whenever hp is between 1 and 50.
	/// </summary>
	public bool isInvite;
	/// <summary>
	/// Total health across all lives, at 100 per life, so three full lives are 300. curHpBar holds
	/// the current life's share, and every damage path lowers both by the same amount.
	/// </summary>
	private int hp;
	/// <summary>
	/// Subtracted from the damage of every hit. It is 0 normally and 20 while the defend power-up
	/// runs, so a 50 damage hit then costs 30.
	/// </summary>
	public int defendIndex;
	/// <summary>
	/// Gold total. It is shown in LabelGold every frame, spent or granted by the power-up handlers,
	/// and saved to PlayerPrefs and the database when a level ends.
	/// </summary>
	private float score;
	/// <summary>
	/// Copied from the database row's Level by loadData. It selects the music track, the level 2
	/// rock-fly riding, the level 1 walls and the level-specific trigger handling.
	/// </summary>
	private int level;
	/// <summary>
	/// Lives left, counting the current one. It sets how many Lives icons are visible and the
	/// refill amount 100*totalLive.
	/// </summary>
	private int totalLive;
	private float test1;
	private float move;
	/// <summary>
	/// These three attack damage values come from the database row. dameActive doubles all three,
	/// and attack2xSMS or choiLai halve them again.
	/// </summary>
	private int dmgThump;
	private int dmgKickjump;
	private int dmgKickroll;
	/// <summary>
	/// X position of whatever last hit the player. autoMove runs away from this point.
	/// </summary>
	private float hitFromX;
	/// <summary>
	/// Set true when a "checkpoint" tagged trigger is entered. Nothing else in this class reads it.
	/// </summary>
	public bool colli;
	private bool soundMove;
	/// <summary>
	/// Move recomputes this on every call. It is true while a Standup, Standup2, fall or Sit state
	/// is set, while any attack collider is on, or while isCamera is false; while true, walking
	/// input is zeroed.
	/// </summary>
	public bool disableMove;
	public bool kicked;
	/// <summary>
	/// While true, FixedUpdate runs autoMove instead of Move, and Update skips jump and attack
	/// input. Hit and level completion set it; landing after a fall, delayReSpawn and choiLai clear
	/// it.
	/// </summary>
	private bool autoRun;
	/// <summary>
	/// Set when a rock is picked up. It is cleared when delayThrowRock runs after a throw, or when
	/// delay drops the rock during a hit. rockMan reports it.
	/// </summary>
	private bool rocking;
	private bool rocker;
	private bool moveWithRock;
	
	public bool isCamera=true;
	/// <summary>
	/// Gate for damage and pickups. A knockback or a fall clears it; Standed, Standed2,
	/// delayReSpawn and choiLai set it again. One knockdown therefore cannot stack further hits.
	/// </summary>
	private bool numCollision=true;
	//khoi tao bien
	public bool facingRight=true;
	/// <summary>
	/// Result of the ground overlap circle. Move, autoMove and Sit recompute it, and it gates jump,
	/// roll, kick, thump and the landing logic.
	/// </summary>
	public bool grounded=true;
	/// <summary>
	/// Throw path chosen by checkHuong. When true, the spawned rock gets nemXien; when false, it
	/// gets nemThangDung.
	/// </summary>
	private bool huongNem=true;
	
	public float speed=15f;//dieu khien van toc di chuyen
	public float maxMove=1f;//gia tri toi da cua di chuyen 
	
	//di chuyen
	private float groundRadius=0.45f;//doc vong tron xac dinh cham dat
	
	//nhay
	private float jumpForce=1300f;//luc nhay (chinh do cao cua nhay)
	
	//bi danh
	private float hitForce=1000f;
	
	//Kick
	private int checkKick=1;
	
	//Thump
	private int checkThump=1;
	
	//Rock
	private int thrown=1;
	

	/// <summary>
	/// Lower clamp on move while KeepRock is set. With the default 0, left input of -1 becomes 0,
	/// so a carrying player can only walk right.
	/// </summary>
	public float minMove=0.0f;
	//gioi han vi tri de camera k di chuyen'
	private float xmin;
	private float xmax;
	/// <summary>
	/// Fill value for the "Progress Bar" slider, computed as curHpBar/100. For example, curHpBar 70
	/// gives 0.7.
	/// </summary>
	public float rate=1f;
	
	/// <summary>
	/// Respawn point. It starts at the spawn position, and each "Checkpoint" or "checkpointBoss"
	/// trigger moves it there with z fixed at -10.
	/// </summary>
	private Vector3 posLiving=Vector3.zero;
	private bool wasGrounded=true;
	
	
	//khoi tao game object
	public GameObject rock;
	public GameObject blood;
	public Transform groundCheck;
	public Transform nem;
	public LayerMask whatIsGround;
	
	//khoi tao component
	private Animator anima;
	private BoxCollider2D bc;
	private RockController rc;
	private rockFly rcFly;
	private BoxxingController bx;
	//vi tri tac dung
	private GameObject[] childsG;
	private GameObject[] childWall;
	private GameObject[] arrayRock;
	private GameObject[] arrayRockFly;
	private GameObject go;
	private GameObject go2;
	
	//danh sach do mau va do mang
	public int curHpBar;
	private int dmgWhenHit=0;
	/// <summary>
	/// One flag per Lives icon. healthBarControl sets the first totalLive entries true and clears
	/// the one that was lost.
	/// </summary>
	public bool[] arrayLives;
	/// <summary>
	/// Cap for health pickups, set in Start to maxLive*100.
	/// </summary>
	private int maxHp;
	/// <summary>
	/// Becomes 1 after the first "itemMang" pickup, so each scene load grants at most one extra
	/// maximum life.
	/// </summary>
	private int eatedLive=0;
	private int maxLive=0;	
	private Vector3 st;
	/// <summary>
	/// Created only on level 1, with three entries all set true in Start.
	/// </summary>
	private bool[] arrayWall;
	
	//moi truong
	public int groundLevel3=0;
	public int delGroundLevel3=0;
	//get boolean
	private bool respawnGroundLv3=false;
	private bool posChong=false;
	private bool posBoss1=false;
	private bool posBoss2=false;
	
	//private
	private bool die=false;
	
	private GameObject labelLive;
	private GameObject labelGold;
	
	public Sounds soundManager;
	public GameObject[] IconPlayerDie;
	public GameObject[] bossXuatHien;
	public GameObject[] quaBai;
	public GameObject[] checkpoints;
	public GameObject[] Item;//vat pham
	public GameObject Ngui;//objectngui
	public GameObject[] effect;//effect
	public GameObject[] PopUpSMS;
	public GameObject MainCamera;
	public GameObject[] PopUpChoiLaiSMS;//popupchoilaisms
	public GameObject[] popUpInvite;
	public GameObject gold;
	public GameObject gold2;
	//kiem tra disntace player to rock
	private bool disToRock=false;
	/// <summary>
	/// Re-arms the rock-fly distance check. It is cleared once the player is found within range of
	/// a rock-fly, and set again whenever the player is in the air.
	/// </summary>
	private bool isCallDisToRock=true;//bien cho phep goi
	

	private bool bossDie;
	public GameObject[] chienThang;
	
	public GameObject[] Lives;
	public GameObject controll;//controll
	/// <summary>
	/// isMau, isDame, isDefend and isInvi are true while their power-up is available and false
	/// while it runs. isInvi being false therefore means invincibility is active.
	/// </summary>
	public bool isMau=false;
	public bool isDame=false;
	public bool isDefend=false;
	public bool isInvi=false;
	
	/// <summary>
	/// When false, FixedUpdate skips movement and Update skips jump, roll, sit, kick and thump. A
	/// "wallDiePlayer" fall clears it, and respawn or choiLai sets it again.
	/// </summary>
	bool isControll=false;
	
	//joint rock
	private SpringJoint2D sj;
	/// <summary>
	/// True for one second after a jump, via delayJumping. During that time the rock-fly spring
	/// joint stays off.
	/// </summary>
	public bool jumping=false;
	//sound boss
	private bool soundBoss=false;
	//hightscore
	public bool win=false;
	public float  highScore=0;
	
	/// <summary>
	/// Counts contacts from the combo group of enemies in OnTriggerEnter2D. Only a contact that
	/// brings it to 2 causes a knockback, and it wraps to 0 on reaching 3.
	/// </summary>
	private int countHit=0;
	public GameObject goldEfect;
	private int countplay;
	/// <summary>
	/// Update re-reads this from PlayerPrefs every frame. choiLai increments the stored value.
	/// </summary>
	private float limitAdmob;
	public GameObject PopupAdmob;
	public GameObject[] PopUpIAP;//popupiapuse
	/// <summary>
	/// Keeps PlayerDie to one interstitial per scene load.
	/// </summary>
	private int countAdmobDie=0;
	

	// Use this for initialization
	void Start () {	
		Ngui.GetComponent<LV1ButtonController>().ClickTabInviteSMS();
		
		// The "L2" key picks the language: 0, which is also the value when unset, marks vietnam,
		// and any other value is rewritten as 1. PlayerDie reads the same key for its score label
		// text.
		if(PlayerPrefs.GetInt("L2") == 0){
			Ngui.GetComponent<LV1ButtonController>().vietnam = true ;
			PlayerPrefs.SetInt("L2", 0);
		}else{
			Ngui.GetComponent<LV1ButtonController>().vietnam = false;
			PlayerPrefs.SetInt("L2",1);
		}
		
		countplay = PlayerPrefs.GetInt("CountPlay");	
		if(PlayerPrefs.GetInt("activeInviteface") == 1){
			activeInviteface =true;
		}else{
			activeInviteface = false;
		}
		
		Ngui.GetComponent<LV1ButtonController>().activeSMS = true;

		//detect fb invite
		detectActiveInviteFb();
		isInvite = true;
		changeTabL2();

		countHit=0;
		win=false;
		// The spring joint that holds the player on a rock-fly platform starts disabled. Update
		// enables it only while the player stands still on one.
		sj=gameObject.GetComponent<SpringJoint2D>();
		sj.enabled=false;
		setSoundBoss(false);
		setIsControll(true);
		
		soundManager=GameObject.Find("SoundManager").GetComponent<Sounds>();
		labelLive=GameObject.Find("LabelMang");
		labelGold=GameObject.Find("LabelGold");
		
		
		isMau=true;
		isDame=true;
		isDefend=true;
		isInvi=true;
		
		// Restores normal time, because catchEventInvite pauses the game by setting timeScale to
		// 0.
		Time.timeScale=1;
		posLiving=transform.position;
		disToRock=false;
		isCallDisToRock=true;
		
		
		die=false;
		respawnGroundLv3=false;
		
		move = 0;
		
		//load data nhu diem so, do mau,do mang
		groundLevel3=0;
		eatedLive=0;
		arrayLives=new bool[Lives.Length];
		// A "start" or "level" value of 1 loads the level 1 row, takes the score from "OldGold"
		// and clears "start". Levels 2 and 3 take the score from "scorce". If the stored level is
		// anything else, no branch runs and no row is loaded.
		if(PlayerPrefs.GetInt("level")==1 || PlayerPrefs.GetInt("start")==1){
			soundManager.amthanhNen1.Play();
			setScore(PlayerPrefs.GetFloat("OldGold"));	
			loadData(1);
			setPosBoss1(false);
			PlayerPrefs.SetInt("start", 0);
			PlayerPrefs.Save();
		}else if(PlayerPrefs.GetInt("level")==2 && PlayerPrefs.GetInt("start")!=1){
			soundManager.amthanhNen2.Play();
			loadData(2);
			setScore(PlayerPrefs.GetFloat("scorce"));
			setPosBoss1(false);
		}else if(PlayerPrefs.GetInt("level")==3 && PlayerPrefs.GetInt("start")!=1){
			soundManager.amthanhNen3.Play();
			setScore(PlayerPrefs.GetFloat("scorce"));
			loadData(3);
			setPosChong(false);
		}
		
		
		// maxHp and the first curHpBar come from the loaded row. For example, hp 300 over 3 lives
		// gives curHpBar 100. The division expects loadData to have set a non-zero totalLive.
		maxHp=getMaxLive()*100;
		defendIndex=0;
		dmgWhenHit=0;
		curHpBar=getHp()/getTotalLive();
		
		//get compoment
		anima=GetComponent<Animator>();
		bc=GetComponent<BoxCollider2D>();
		
		//get arrayChild
		getChild();
		//Wall
		if(getLevel()==1){
			// Only level 1 collects the "wall" objects and creates the three wall flags.
			childWall=GameObject.FindGameObjectsWithTag("wall");
			arrayWall=new bool[3];
			for(int i=0;i<3;i++){
				arrayWall[i]=true;
			}
		
		}
	
		//khoi tao sound
		soundMove=false;
		
		//gold text
		labelGold.GetComponent<UILabel>().text=""+getScore();
		
		
		// "Phathien" decides which of PopUpSMS 17 and 18 is visible. The same key picks the tabs
		// in changeTabL2 and gates catchEventInvite.
		if(PlayerPrefs.GetInt("Phathien")==1){
			PopUpSMS[17].SetActive(false);
			PopUpSMS[18].SetActive(true);
		}else{
			PopUpSMS[18].SetActive(false);
			PopUpSMS[17].SetActive(true);
		}
		
	}
	
	public void detectActiveInviteFb(){
		// Resets the daily counters. "FirstTimeToday" stores the day of year of the last visit,
		// which runs from 1 to 366, so 0 means nothing is stored yet. A visit on a different day
		// number zeroes "countHienSMS" and "countClick" and stores the new day; the first visit
		// only stores the day.
		if(PlayerPrefs.GetInt("FirstTimeToday") != 0){
			System.DateTime oDate = System.DateTime.Now;
			if( oDate.DayOfYear != PlayerPrefs.GetInt("FirstTimeToday")){
			PlayerPrefs.SetInt("countHienSMS", 0);
			PlayerPrefs.SetInt("countClick", 0);
			//store day invite
			PlayerPrefs.SetInt("FirstTimeToday" , oDate.DayOfYear);
				}
			}else{
			System.DateTime oDate = System.DateTime.Now;
			PlayerPrefs.SetInt("FirstTimeToday" , oDate.DayOfYear);
				
		}
	
	}
	
	
	public void changeTabInLV(){
			// The activeSMS flag on LV1ButtonController picks the tabs: the SMS and retry-SMS
			// buttons when it is set, the retry-IAP button otherwise.
			if(Ngui.GetComponent<LV1ButtonController>().activeSMS){
			Ngui.GetComponent<LV1ButtonController>().clickButtonSMS();
			Ngui.GetComponent<LV1ButtonController>().clickButtonChoilaiSMS();
		}else{
			Ngui.GetComponent<LV1ButtonController>().clickButtonChoilaiIAP();
		}
	}
		public void changeTabL2(){
			// "Phathien" picks the tabs here: 0 selects the SMS and retry-SMS buttons, and any
			// other value selects clickButtonChoilaiIAP and clickButtonAdmob.
			if(PlayerPrefs.GetInt("Phathien") == 0){
			Ngui.GetComponent<LV1ButtonController>().clickButtonSMS();
			Ngui.GetComponent<LV1ButtonController>().clickButtonChoilaiSMS();
		}else{
			Ngui.GetComponent<LV1ButtonController>().clickButtonChoilaiIAP();
			Ngui.GetComponent<LV1ButtonController>().clickButtonAdmob();
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Order matters within a frame. healthBarControl converts an emptied curHpBar into a lost
		// life before PlayerDie checks hp, and all gameplay below runs only while hp is above 0
		// and die is false.
		limitAdmob = PlayerPrefs.GetFloat("limitAdmob");
		catchEventInvite();
		//save data 
		if(win){
			// While win is true, a new delayWin coroutine starts on every frame.
			StartCoroutine(delayWin());
		}
		
		//hpbar control
		healthBarControl();
		//check player die
		PlayerDie();
		
		numberLiving();
		getGround();
		labelGold.GetComponent<UILabel>().text=""+getScore();
		
		if(getHp()>0 && !die){
		//update state when active invi
		hoimauSMSActive();
		dameActive1();
		defendActive1();
		inviActive1();
		
		// After a knockdown, Standup keeps the body collider off. Pressing up on the virtual or
		// real keyboard advances to Standup2, and Standed or Standed2 turn the collider back on.
		if(anima.GetBool("Standup")){
			bc.enabled=false;
			if(CFInput.GetKeyDown(KeyCode.UpArrow) || CFInput.GetButtonDown("Jump") || Input.GetKeyDown(KeyCode.UpArrow)){
				anima.SetBool("Standup",false);
				anima.SetBool("Standup2",true);
				bc.enabled=false;
				
			}
		}
		//update state when player on ground
		whenOnGround();
	
		//get insactiate item
		go2=GameObject.Find("Boxing");
		if(go2!=null){
			bx=go2.GetComponent<BoxxingController>();
		}
		
		checkHuong();
		//check haveRock
		
		if(GameObject.FindGameObjectWithTag("rock")!=null){
			arrayRock=GameObject.FindGameObjectsWithTag("rock");
			rc=nearestRock().GetComponent<RockController>();
			DistanePlayerRock();
		}
		
		// Level 2 only: the player rides the nearest "rockFlyNgang" object. disToRock latches true
		// the first time the player comes within 5 units while the check is armed, and stays true
		// afterwards.
		if(getLevel()==2 &&  GameObject.FindGameObjectWithTag("rockFlyNgang")!=null){
			if(isCallDisToRock && DistanePlayerRockFly()){				
				disToRock=DistanePlayerRockFly();
				isCallDisToRock=false;
			}
			
			arrayRockFly=GameObject.FindGameObjectsWithTag("rockFlyNgang");
			if(nearestRockFly()!=null){
				rcFly=nearestRockFly().GetComponent<rockFly>();	
			}
			
			// Riding requires no input, ground contact and getLegPlayer on that rock. The spring
			// joint is enabled unless the player is still inside the one second after a jump.
			if(disToRock && move==0 && rcFly.getLegPlayer() && grounded){
				if(!jumping){
					sj.enabled=true;
				}else{
					sj.enabled=false;
				}
				// Snaps the player to a whole-unit offset from the rock. For example, a player at
				// 12.3 on a rock at 10 gives offset 2.3, which rounds to 2, so the player lands at
				// x 12 and z -10. Parenting the player to the rock then carries it along.
				float tempRate=rcFly.getPosPlayer().x-nearestRockFly().transform.position.x;
				tempRate=Mathf.Round(tempRate);
				
				transform.position=new Vector3(nearestRockFly().transform.position.x+tempRate,transform.position.y,-10);
				transform.parent=nearestRockFly().transform;
			sj.connectedBody=nearestRockFly().rigidbody2D;
			}else if(move!=0 || !grounded){
				rcFly.setLegplayer(false);
				transform.parent=null;
				sj.enabled=false;
			}

			if(!grounded){
				isCallDisToRock=true;
			}
		}
		
		// Carrying a rock raises linear drag, to 10 on the ground and 2 in the air. Drag returns
		// to 0 as soon as rocking ends.
		if(rockMan()==true){
			anima.SetBool("Rock",true);
			throwRock();
			if(grounded){
				rigidbody2D.drag=10;
			}else{
				rigidbody2D.drag=2;
			}
		}else{
			
			anima.SetBool("Rock",false);	
			rigidbody2D.drag=0;
		}
		Pickrock();
		
		// Kick acts only in the air and Thump only on the ground. Both read the same Attack button
		// that Pickrock and throwRock above also use.
		if(autoRun==false && getIsControll()){
			Jump();
			Roll();
			Sit();
			Kick();
			Thump();
		}
					
		}else if(getHp()<=0){
			// After death, the body collider is re-enabled and horizontal velocity is zeroed each
			// frame, so the body only falls.
			die=true;
			bc.enabled=true;
			rigidbody2D.velocity=new Vector2(0,rigidbody2D.velocity.y);
		}
	}
	void FixedUpdate(){
		// Movement runs at physics rate. Move handles walking from input, and autoMove handles the
		// knockback and end-of-level run. getNhin on UiCamera freezes horizontal motion and the
		// Speed parameter unless autoRun is set.
		if(getHp()>0 && getIsControll()){
			if(autoRun==false && (! MainCamera.GetComponent<UiCamera>().getNhin())){
				Move();
				
			}else if(autoRun==true){
			
				autoMove();
				
			}
				
			if(autoRun==false &&  MainCamera.GetComponent<UiCamera>().getNhin()){
				rigidbody2D.velocity=new Vector2(0,rigidbody2D.velocity.y);
				anima.SetFloat("Speed",0f);
			}
		}
	}//end method fixUpdate
	
	void OnTriggerEnter2D(Collider2D col){
		// Each contact is checked against a chain of independent ifs, so one collider can match
		// several blocks. Damage and pickups need numCollision; win icons, checkpoints and boss
		// triggers do not.
		if(col.gameObject.tag=="iconwin"){
			col.gameObject.GetComponent<BoxCollider2D>().enabled=false;
			StartCoroutine(delayWin());
		}
		
		if(col.gameObject.tag=="checkpoint"){
			colli=true;
		}
		
		// On level 3, trigger names "2", "3" and "4" store a ground number, and "RespawnGround"
		// raises its flag. Both are exposed through public getters.
		if(getLevel()==3){
			if(col.gameObject.name=="2"){
				setGroundLevel3(2);
			}
			if(col.gameObject.name=="3"){
				setGroundLevel3(3);
			}
			if(col.gameObject.name=="4"){
				setGroundLevel3(4);
			}
			if(col.gameObject.name=="RespawnGround"){
				setRespawnGroundLevel3(true);
			}
			
			// Each boss trigger switches to the looping danhTrum track and stops the level's
			// background track. It raises soundBoss, so power-up endings resume the boss track
			// instead. It disables its own collider, so it fires only once, and shows a
			// bossXuatHien sprite for 4 s.
			if(col.gameObject.name=="posChong"){
				if(!soundManager.danhTrum.isPlaying){
					setSoundBoss(true);
					soundManager.danhTrum.Play();
					soundManager.danhTrum.loop=true;
					soundManager.amthanhNen3.Stop();
				}
				setPosChong(true);
						
					col.gameObject.GetComponent<BoxCollider2D>().enabled=false;
					bossXuatHien[2].GetComponent<UISprite>().enabled=true;
					StartCoroutine(delayOffSpriteBoss3());
			}
			
			if(col.gameObject.tag=="iconwin"){
				col.gameObject.GetComponent<BoxCollider2D>().enabled=false;
				StartCoroutine(delayWin());
			}
		}
		if(getLevel()==1 && col.gameObject.name=="posBoss1XH"){
			setSoundBoss(true);
			soundManager.danhTrum.Play();
			soundManager.danhTrum.loop=true;
			soundManager.amthanhNen1.Stop();
			setPosBoss1(true);
			col.gameObject.GetComponent<BoxCollider2D>().enabled=false;
			bossXuatHien[0].GetComponent<UISprite>().enabled=true;
			StartCoroutine(delayOffSpriteBoss1());
		}
		if(getLevel()==2 && col.gameObject.name=="posBoss2"){
			setSoundBoss(true);
			setPosBoss2(true);
			soundManager.danhTrum.Play();
			soundManager.danhTrum.loop=true;
			soundManager.amthanhNen2.Stop();
			col.gameObject.GetComponent<BoxCollider2D>().enabled=false;
			bossXuatHien[1].GetComponent<UISprite>().enabled=true;
			StartCoroutine(delayOffSpriteBoss2());
		}	
		
		
			//Enemy attact
			if(col.gameObject.tag=="boxxingIdle" && numCollision && isInvi){
				countHit++;
				if(countHit==2){
					Hit();
					numCollision=false;
				}
				if(countHit >=3){
					countHit=0;
				}
				//check de fix bug 2 lan nhan dmg
				hitFromX=col.gameObject.transform.position.x;
				GameObject.Instantiate(blood,transform.position,blood.transform.rotation);
				dmgWhenHit=col.GetComponentInParent<BoxingIdle>().getDmg();
				vaCham();
				hitFromX=col.transform.position.x;
			}
			// Same pattern as boxxingIdle, with damage taken from BoxxingController. It also
			// switches off the three kick colliders.
			if(col.gameObject.tag=="box" && numCollision && isInvi){
				countHit++;
				if(countHit==2){
					Hit();
					numCollision=false;
				}
				if(countHit >=3){
					countHit=0;
				}
				//check de fix bug 2 lan nhan dmg
							hitFromX=col.gameObject.transform.position.x;
							GameObject.Instantiate(blood,transform.position,blood.transform.rotation);
							dmgWhenHit=col.GetComponentInParent<BoxxingController>().getDmg();
							vaCham();
							hitFromX=col.transform.position.x;
				childsG[3].GetComponent<EdgeCollider2D>().enabled=false;
				childsG[4].GetComponent<EdgeCollider2D>().enabled=false;
				childsG[5].GetComponent<EdgeCollider2D>().enabled=false;
				
			}
			if(numCollision && col.gameObject.tag=="sword" && isInvi){
				countHit++;
				if(countHit==2){
					Hit();
					numCollision=false;
				}
				if(countHit >=3){
					countHit=0;
				}
				//check de fix bug 2 lan nhan dmg
				
				GameObject.Instantiate(blood,transform.position,blood.transform.rotation);
				// Same damage math as vaCham, written inline.
				dmgWhenHit=col.GetComponentInParent<EnemySword>().getDmg();
				curHpBar-=dmgWhenHit-defendIndex;
				setHp(getHp()-dmgWhenHit+defendIndex);
				hitFromX=col.transform.position.x;
			}
			if(numCollision && col.gameObject.tag=="ninja3" && isInvi){
				countHit++;
				if(countHit==2){
					Hit();
					numCollision=false;
				}
				if(countHit >=3){
					countHit=0;
				}
				GameObject.Instantiate(blood,transform.position,blood.transform.rotation);
				dmgWhenHit=col.GetComponentInParent<Ninja3>().getDmg();
				curHpBar-=dmgWhenHit-defendIndex;
				setHp(getHp()-dmgWhenHit+defendIndex);
				hitFromX=col.transform.position.x;
			}
			// Knife and arrow projectiles deal combo-group damage and are destroyed on contact.
			if(numCollision && col.gameObject.tag=="knife" && isInvi){
				countHit++;
				if(countHit==2){
					Hit();
					numCollision=false;
				}
				if(countHit >=3){
					countHit=0;
				}
				GameObject.Instantiate(blood,transform.position,blood.transform.rotation);
				dmgWhenHit=col.GetComponentInParent<KnifeController>().getDmg();
				curHpBar-=dmgWhenHit-defendIndex;
				setHp(getHp()-dmgWhenHit+defendIndex);
				hitFromX=col.transform.position.x;
				Destroy(col.gameObject);
			}
			if(numCollision && col.gameObject.tag=="arrow" && isInvi){
				countHit++;
				if(countHit==2){
					Hit();
					numCollision=false;
				}
				if(countHit >=3){
					countHit=0;
				}
				GameObject.Instantiate(blood,transform.position,blood.transform.rotation);
				dmgWhenHit=col.GetComponentInParent<ArrowController>().getDmg();
				curHpBar-=dmgWhenHit-defendIndex;
				setHp(getHp()-dmgWhenHit+defendIndex);
				hitFromX=col.transform.position.x;
				Destroy(col.gameObject);
			}
			
			
			
			//caution
			if(numCollision && col.gameObject.tag=="chong1" && isInvi){
				countHit++;
				if(countHit==2){
					Hit();
					numCollision=false;
				}
				if(countHit >=3){
					countHit=0;
				}
				
				GameObject.Instantiate(blood,transform.position,blood.transform.rotation);
				dmgWhenHit=col.GetComponentInParent<Chong1Controller>().getDmg();
				curHpBar-=dmgWhenHit-defendIndex;
				setHp(getHp()-dmgWhenHit+defendIndex);
				col.GetComponentInParent<Chong1Controller>().Attack();
				
				hitFromX=col.transform.position.x;
			}
			
			// From here on, the first contact knocks the player back without the combo count.
			// chong3 and chong4 still respect invincibility; the tags below them do not.
			if(numCollision && col.gameObject.tag=="chong3" && isInvi){
				GameObject.Instantiate(blood,transform.position,blood.transform.rotation);
				numCollision=false;
				Hit();
				
				dmgWhenHit=col.GetComponentInParent<Chong3Controller>().getDmg();
				vaCham();
				col.GetComponentInParent<Chong3Controller>().Attack();
				hitFromX=col.transform.position.x;
			}
			
			if(numCollision && col.gameObject.tag=="chong4" && isInvi){
				GameObject.Instantiate(blood,transform.position,blood.transform.rotation);
				numCollision=false;
				Hit();
				dmgWhenHit=col.GetComponentInParent<danChong>().getDmg();
				vaCham();
				hitFromX=col.transform.position.x;
				
			}
			
			
			if(numCollision && col.gameObject.tag=="Hummer")
			{
				GameObject.Instantiate(blood,transform.position,blood.transform.rotation);
				numCollision=false;
				Hit();
				dmgWhenHit=col.GetComponentInParent<BossHammer>().getDmg();
				vaCham();
				hitFromX=col.transform.position.x;
				
			}
			if(numCollision && col.gameObject.tag=="tooth")
			{
				GameObject.Instantiate(blood,transform.position,blood.transform.rotation);
				numCollision=false;
				Hit();
				dmgWhenHit=col.GetComponentInParent<ToothController>().getDmg();
				vaCham();
				hitFromX=col.transform.position.x;
				Destroy(col.gameObject);
			}
			
			
			
			// Zombies deal damage only while notAttacking is true. A zombie touching the player
			// while any punch or kick collider is on has no effect.
			if(numCollision && col.gameObject.tag=="zombie1" && notAttacking()){
				Hit();
				GameObject.Instantiate(blood,transform.position,blood.transform.rotation);
				numCollision=false;
				dmgWhenHit=col.GetComponentInParent<Zombie>().getDmg();
				vaCham();
				hitFromX=col.transform.position.x;
			}
			if(numCollision && col.gameObject.tag=="zombie3" && notAttacking()){
				Hit();
				GameObject.Instantiate(blood,transform.position,blood.transform.rotation);
				numCollision=false;
				dmgWhenHit=col.GetComponentInParent<zombie3>().getDmg();
				vaCham();
				hitFromX=col.transform.position.x;
			}
			if(numCollision && col.gameObject.tag=="zombie2" && notAttacking()){
				Hit();
				GameObject.Instantiate(blood,transform.position,blood.transform.rotation);
				numCollision=false;
				dmgWhenHit=col.GetComponentInParent<Zombie2>().getDmg();
				vaCham();
				hitFromX=col.transform.position.x;
			}
			
			if(numCollision && col.gameObject.tag=="dansk2"){
				GameObject.Instantiate(blood,transform.position,blood.transform.rotation);
				Hit();
				numCollision=false;
				dmgWhenHit=col.GetComponentInParent<dan_sk3>().getDmg();
				
				vaCham();
				hitFromX=col.transform.position.x;
				Destroy(col.gameObject);
			}
			if(numCollision && col.gameObject.tag=="dansk3"){
				GameObject.Instantiate(blood,transform.position,blood.transform.rotation);
				Hit();
				numCollision=false;
				dmgWhenHit=col.GetComponentInParent<dan_sk2>().getDmg();
				vaCham();
				hitFromX=col.transform.position.x;
				Destroy(col.gameObject);
			}
			if(numCollision && col.gameObject.tag=="dansk4"){
				GameObject.Instantiate(blood,transform.position,blood.transform.rotation);
				Hit();
				numCollision=false;
				dmgWhenHit=col.GetComponentInParent<dan_sk4>().getDmg();
				vaCham();
				hitFromX=col.transform.position.x;
				Destroy(col.gameObject);
			}
			if(numCollision && col.gameObject.tag=="boss1At"){
				GameObject.Instantiate(blood,transform.position,blood.transform.rotation);
				Hit();
				numCollision=false;
				
				dmgWhenHit=col.GetComponentInParent<Boss1>().getDmg();
				vaCham();
				
				
				hitFromX=col.transform.position.x;
			}
			
			//end bi danh
			//truong hop bi roi dat
			if((col.gameObject.tag=="wallDiePlayer" )  ){
			setIsControll(false);
			if(numCollision){
				numCollision=false;
				dmgWhenHit=100;
				vaCham();
				StartCoroutine(delay());
				Respawn();
				anima.SetBool("fall",true);
				setIsCamera(false);
			}else if(!numCollision && getIsCamera()){
					vaCham();
					StartCoroutine(delay());
					Respawn();
					anima.SetBool("fall",true);
					numCollision=false;
					setIsCamera(false);
			}
			
		}
		
		// A checkpoint moves the respawn point, plays a sound, disables itself so it fires once,
		// and starts the blinking in hienCheckPoint.
		if(col.gameObject.tag=="Checkpoint"){
			posLiving =new Vector3(col.gameObject.transform.position.x,col.gameObject.transform.position.y,-10f);
			soundManager.plDiemDungChan.Play();
			col.gameObject.GetComponent<BoxCollider2D>().enabled=false;
			checkpoints[0].GetComponent<UISprite>().enabled=true;
			checkpoints[1].GetComponent<UISprite>().enabled=true;
			StartCoroutine(hienCheckPoint());
		}
		
		// Moves the respawn point silently and disables itself.
		if(col.gameObject.tag=="checkpointBoss"){
			posLiving =new Vector3(col.gameObject.transform.position.x,col.gameObject.transform.position.y,-10f);
			col.gameObject.GetComponent<BoxCollider2D>().enabled=false;
			
		}
		// Gold pickups add the pickup's own value to score and refresh the label. gold50 and
		// gold100 restart the sound, so quick pickups each play it.
		if(col.gameObject.tag=="gold10" && numCollision){
			setScore(col.GetComponentInParent<gold10>().getScorce()+getScore());
			labelGold.GetComponent<UILabel>().text=""+getScore();
			soundManager.plGold.Play();
			Destroy(col.gameObject);
		}
		if(col.gameObject.tag=="gold50" && numCollision){
			if(soundManager.plGold.isPlaying){
				soundManager.plGold.Stop();
			}
			soundManager.plGold.Play();
			setScore(col.GetComponentInParent<gold50>().getScorce()+getScore());
			labelGold.GetComponent<UILabel>().text=""+getScore();
			Destroy(col.gameObject);
		}
		if(col.gameObject.tag=="gold100" && numCollision){
			if(soundManager.plGold.isPlaying){
				soundManager.plGold.Stop();
			}
			soundManager.plGold.Play();
			setScore(col.GetComponentInParent<gold100>().getScorce()+getScore());
			labelGold.GetComponent<UILabel>().text=""+getScore();
			Destroy(col.gameObject);
		}
		//chien thang level 
			if(col.gameObject.name=="diemKiemTraHetLv" && numCollision){
			if(getLevel()==1){
				
				updateData(getHp(),getScore(),getTotalLive(),getMaxLive(),2);
				PlayerPrefs.SetInt("level",2);
				quaBai[0].GetComponent<UISprite>().enabled=true;
				quaBai[1].GetComponent<UILabel>().enabled=true;
				quaBai[1].GetComponent<UILabel>().text=1+" ";
				StartCoroutine(delaynextSence("lv2"));
				PlayerPrefs.SetFloat("scorce",getScore());	
				PlayerPrefs.Save();
			}else if(getLevel()==2){
				updateData(getHp(),getScore(),getTotalLive(),getMaxLive(),3);
				PlayerPrefs.SetInt("level",3);
				quaBai[0].GetComponent<UISprite>().enabled=true;
				quaBai[1].GetComponent<UILabel>().enabled=true;
				quaBai[1].GetComponent<UILabel>().text=2+" ";
				StartCoroutine(delaynextSence("lv3"));
				PlayerPrefs.SetFloat("scorce",getScore());
				PlayerPrefs.Save();
			}
			if(getLevel()==3){
				updateData(getHp(),getScore(),getTotalLive(),getMaxLive(),3);
				PlayerPrefs.SetInt("level",3);
				PlayerPrefs.SetFloat("scorce",getScore());
				PlayerPrefs.Save();
			}
			
			
			// Every level end stops the boss music and starts autoRun so the player runs off. It
			// then closes the GameController database connection, so no database call can follow
			// in this scene.
			soundManager.danhTrum.Stop();
			soundManager.plwin.Play();
			numCollision=false;
			autoRun=true;
			setIsCamera(false);
			GameObject.Find("GameController").GetComponent<GameController>().db.Close();
		}//end if
		
			//nap mau
		
		if(col.gameObject.tag=="itemMau" && numCollision){
			// Health pickup, capped at maxHp. Any excess over 100 in the bar fills a lost life.
			// For example, with maxLive 3, 2 lives, curHpBar 80 (hp 180) and a 50 pickup: hp
			// becomes 230, and 80+50 is 130, so a life is added and curHpBar becomes 30.
			int hpcong=0;
			soundManager.plHp.Play();
			
			hpcong=col.GetComponentInParent<Hp>().getHpDb();
			
			// hoi mau
			if(getHp() < maxHp ){
			
				setHp(hpcong + getHp());
				
				if(getHp()>=maxHp){
					setHp(maxHp);
					curHpBar=100;
				}else if(curHpBar+hpcong >100 && getTotalLive()<getMaxLive()){	
					// posFalseOfArrayLive returns 10 when no slot is free, so this check then
					// fails for any maxLive below 11.
					if(posFalseOfArrayLive()+1<=getMaxLive()){
						arrayLives[posFalseOfArrayLive()]=true;
						curHpBar=curHpBar+hpcong-100;
						setTotalLive(getTotalLive()+1);
					
					}
					
				}else if(curHpBar+hpcong <=100 && getTotalLive()<=getMaxLive()){
					curHpBar=curHpBar+hpcong;
				}
			}
			Destroy(col.gameObject);
		}
		
		//hoi mang
		if(col.gameObject.tag=="itemMang" && numCollision && eatedLive==0){
			setMaxLive(getMaxLive()+1);
			setHp(100*getMaxLive());
			curHpBar=100;
			setTotalLive(getMaxLive());
			eatedLive=1;
			Destroy(col.gameObject);
		}
		//luot dat roi lun
		if(col.gameObject.tag=="floor" || col.gameObject.layer==0 || col.gameObject.layer==18){
				childsG[3].GetComponent<EdgeCollider2D>().enabled=false;
				childsG[4].GetComponent<EdgeCollider2D>().enabled=false;
				childsG[5].GetComponent<EdgeCollider2D>().enabled=false;
		}
		if(getLevel()==1){
			if(col.gameObject.name=="2"){
				groundLevel3=2;
			}
			if(col.gameObject.name=="3"){
				groundLevel3=3;
			}
			if(col.gameObject.name=="4"){
				groundLevel3=4;
			}
		}
		
			// A dead player never keeps autoRun, even if a trigger above set it this frame.
			if(getHp()<=0){
				autoRun=false;
			}
		
	}
	public void numberLiving(){
		// Shows the first totalLive Lives icons and hides the rest. totalLive must not exceed
		// Lives.Length.
		for( int i=0;i<getTotalLive();i++){
			Lives[i].GetComponent<UISprite>().enabled=true;
		}
		for(int i=getTotalLive();i<Lives.Length;i++){
			Lives[i].GetComponent<UISprite>().enabled=false;
		}
		
	}
	
	private bool notAttacking(){
		
		// True only when all five attack edge colliders, children 1 to 5, are off, meaning no
		// punch or kick is active.
		if(childsG[1].GetComponent<EdgeCollider2D>().enabled==false && childsG[2].GetComponent<EdgeCollider2D>().enabled==false && childsG[3].GetComponent<EdgeCollider2D>().enabled==false && childsG[4].GetComponent<EdgeCollider2D>().enabled==false && childsG[5].GetComponent<EdgeCollider2D>().enabled==false){
			return true;
		}
		
		return false;
		
	}
	
	
	
	//tim quen
	
	private GameObject nearestRock(){
		// Returns the rock with the smallest distance to the player. Each index is compared
		// against itself in the inner loop, so every rock is checked, and the strict comparison
		// keeps the earlier index on ties. arrayRock must hold at least one entry.
		float min=0f;
		float temp,temp2;
		int pos=0;
		min=temp=Vector2.Distance(transform.position,arrayRock[0].transform.position);
		for(int i=0;i<arrayRock.Length;i++){
			temp=Vector2.Distance(transform.position,arrayRock[i].transform.position);
			for(int j=i;j<arrayRock.Length;j++){
				temp2=Vector2.Distance(transform.position,arrayRock[j].transform.position);
				if(temp>=temp2){
					if(temp2<min){
						min=temp2;
						pos=j;
					}
				}else {
					if(temp<min){
						min=temp;
						pos=i;
					}
				}
			}
		}
		
		return arrayRock[pos];
	}
//rockfly
	private GameObject nearestRockFly(){
		float min=0f;
		float temp,temp2;
		int pos=0;
		// Same search as nearestRock over the rock-fly array. It returns null when the array is
		// empty.
		if(arrayRockFly.Length>0){
		min=temp=Vector2.Distance(transform.position,arrayRockFly[0].transform.position);
		for(int i=0;i<arrayRockFly.Length;i++){
			temp=Vector2.Distance(transform.position,arrayRockFly[i].transform.position);
			for(int j=i;j<arrayRockFly.Length;j++){
				temp2=Vector2.Distance(transform.position,arrayRockFly[j].transform.position);
				if(temp>=temp2){
					if(temp2<min){
						min=temp2;
						pos=j;
					}
				}else {
					if(temp<min){
						min=temp;
						pos=i;
					}
				}
			}
		}
		return arrayRockFly[pos];
		}
		return null;
	}
	
	//kiem tra khoang cach player roi rock
	private bool DistanePlayerRock(){
		// True when rc exists and is no more than 2 units from the player.
		if(rc!=null){
		float kc=Vector2.Distance(transform.position,rc.transform.position);
			if(kc<=2){
				return true;
			}
			return false;
		}
		return false;
	}
	//kiem tra khoang cach player rock fly
	private bool DistanePlayerRockFly(){
		// True when rcFly exists and is no more than 5 units from the player; this wider range is
		// used for riding.
		if(rcFly!=null){
			float kc=Vector2.Distance(transform.position,rcFly.transform.position);
			if(kc<=5){
				return true;
			}
			return false;
		}
		return false;
	}
	
	
	private void Pickrock(){
		// Picks up a rock on Attack when the player is grounded, within 2 units of a grounded rock
		// and not already carrying one. It sets thrown to 1 to allow one throw and destroys the
		// world rock; throwRock later spawns a fresh one from the rock prefab.
		if(CFInput.GetButtonDown("Attack") || Input.GetKeyDown(KeyCode.Space)){
			if(DistanePlayerRock() && grounded  && rc.grounded  && rocking==false){
				
			rocking=true;
			anima.SetBool("Pickrock",true);
			thrown=1;
Destroy(nearestRock());			
			
			}
		}
	}
	/// <summary>
	/// Switches from the pick-up animation to the carry animation and keeps rocking set.
	/// </summary>
	private void KeepRock(){
		rocking=true;
		anima.SetBool("Pickrock",false);
		anima.SetBool("KeepRock",true);
		
	}
	//thrownRock
	private void throwRock(){
		
		
		if(rockMan()){
			if(CFInput.GetButtonDown("Attack") || Input.GetKeyDown(KeyCode.Space)){
				
				// thrown allows one throw per pickup: at 1, the rock prefab is spawned at the nem
				// transform and thrown becomes 2. rocking stays true until Man's delayed reset.
				if(thrown==1 ){
					//show frame
					anima.SetBool("ThrowRock",true);
					anima.SetBool("KeepRock",false);
					anima.SetBool("Pickrock",false);
					thrown=2;
					//nem
					go=Instantiate(rock,nem.transform.position,rock.transform.rotation) as GameObject;
					if(huongNem){
					go.GetComponent<RockController>().nemXien();
					}else{
						go.GetComponent<RockController>().nemThangDung();
						}
				}
			}
		}
		
	}
	/// <summary>
	/// Clears the three throw animation flags at once. It ends carrying 0.1 s later through
	/// delayThrowRock, which also clears Rock and so returns drag to 0.
	/// </summary>
	private void Man(){
		anima.SetBool("ThrowRock",false);
		anima.SetBool("KeepRock",false);
		anima.SetBool("Pickrock",false);		
		StartCoroutine(delayThrowRock());
	}
	

	
	private bool rockMan(){
		if(rocking){
			rocker=true;
		}else{
			rocker=false;
		}
		return rocker;
	}
	
	//check up down right left to huong nem
	private void checkHuong(){
		// Reads three input sources in order, and later sources override earlier ones: keyboard
		// arrows, then CFInput buttons, then CFInput keys. A direction combined with up selects
		// the angled path (true); up alone selects the other (false).
		if(Input.GetKey(KeyCode.RightArrow) || Input.GetKey(KeyCode.LeftArrow) || Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.LeftArrow)){
			if(Input.GetKey(KeyCode.UpArrow)){
				huongNem=true;
			}
		}else{
			if(Input.GetKey(KeyCode.UpArrow)){
				huongNem=false;
			}
		}
		if(CFInput.GetButton("Left") || CFInput.GetButton("Right") || CFInput.GetButtonDown("Left") || CFInput.GetButtonDown("Right") && CFInput.GetButton("Jump")){
			huongNem=true;
		}else if(CFInput.GetButton("Jump")){
			huongNem=false;
		}
		
		if(CFInput.GetKey(KeyCode.RightArrow) || CFInput.GetKey(KeyCode.LeftArrow) || (CFInput.GetKeyDown(KeyCode.RightArrow) || CFInput.GetKeyDown(KeyCode.LeftArrow)) && CFInput.GetKey(KeyCode.UpArrow)){
			huongNem=true;
		}else if(CFInput.GetKey(KeyCode.UpArrow)){
			huongNem=false;
		}
		
	}
	
	
	private void Flip (){
		// Negating the x scale mirrors the sprite and every child collider, so the attack
		// colliders always face the way the player walks.
		facingRight=!facingRight;
		
		Vector3 theScale= transform.localScale;
		theScale.x*=-1;
		
		transform.localScale=theScale;
	}
	
	private void Move(){
		//kiem tra tiep xuc ground
		grounded = Physics2D.OverlapCircle(groundCheck.position, groundRadius, whatIsGround);
		//gán giá trị grounded cho animator
		anima.SetBool("Ground",grounded);
		//nhan gia van toc khi roi theo phuong Y
		anima.SetFloat("Vspeed",rigidbody2D.velocity.y);
		
		//kiem tra ket qua Move()
		move = GetAsisEx("Horizontal", KeyCode.A, KeyCode.D);
		
		//dieu kien mo khoa di chuyen player
		if(anima.GetBool("Standup") || anima.GetBool("fall") || anima.GetBool("Sit") ||anima.GetBool("Standup2") || !notAttacking() || !getIsCamera()){
				disableMove=true;
		}else if(!anima.GetBool("Standup") && !anima.GetBool("fall") &&  !anima.GetBool("Sit") && !anima.GetBool("Standup2") && notAttacking() && getIsCamera()){	
			disableMove=false;
			childsG[9].GetComponent<CircleCollider2D>().enabled=true;
		}
		//het dieu kien mo khoa di chuyen player
		
		if(disableMove || MainCamera.GetComponent<UiCamera>().getNhin()){
			move=0;
			}
		
		//dieu khien van toc di chuyen player
		//giam van toc move <maxMove
		if(anima.GetBool("KeepRock") && !disableMove){
			// While carrying a rock, move is clamped into [minMove, maxMove]. With the defaults 0
			// and 1, input 1 stays 1 and input -1 becomes 0.
			if(move >maxMove){
				move=maxMove;
			}else{
				if(move <minMove){
					move=minMove;
				}
			}
		}
		// Horizontal velocity is speed times input, and vertical velocity is kept. For example, 15
		// times half input gives 7.5.
		rigidbody2D.velocity=new Vector2(speed*move,rigidbody2D.velocity.y);
		
		// soundMove makes the walk loop start once per walk. The loop pauses when input stops, the
		// player leaves the ground or autoRun starts.
		if(move != 0 && !soundMove && grounded && !autoRun){
			
			soundManager.plWalk.Play();
			soundManager.plWalk.loop=true;
			soundMove=true;
			
		}else if(move == 0  || !anima.GetBool("Ground") || autoRun){
			soundManager.plWalk.Pause();
			soundManager.plWalk.loop=false;
			soundMove=false;
		}
		
		anima.SetFloat("Speed",Mathf.Abs(move));
		
		
		
		if(move > 0 && ! facingRight){
			Flip();
		}else if( move < 0 && facingRight){
			Flip();
		}
		
		
	}
	/// <summary>
	/// Used during knockback and the end-of-level run. It moves at 1.5 times speed away from
	/// hitFromX, the x position of the last thing that hit the player. For example, speed 15 gives
	/// 22.5. Both facing branches do the same thing.
	/// </summary>
	private void autoMove(){
		if(facingRight){
			if(transform.position.x>=hitFromX){
		rigidbody2D.velocity=new Vector2(speed  * 1.5f,rigidbody2D.velocity.y);
		}else if(transform.position.x <hitFromX){
		   rigidbody2D.velocity=new Vector2(-speed  * 1.5f,rigidbody2D.velocity.y);
		}
		}else{
			if(transform.position.x>=hitFromX){
		rigidbody2D.velocity=new Vector2(speed  * 1.5f,rigidbody2D.velocity.y);
		}else if(transform.position.x <hitFromX){
		   rigidbody2D.velocity=new Vector2(-speed  * 1.5f,rigidbody2D.velocity.y);
		}
		}
		// autoMove refreshes ground contact itself, because Move does not run while autoRun is
		// set. whenOnGround needs the fresh value to end the knockback on landing.
		grounded = Physics2D.OverlapCircle(groundCheck.position, groundRadius, whatIsGround);
		anima.SetBool("Ground",grounded);
		anima.SetFloat("Vspeed",rigidbody2D.velocity.y);
		
		
		soundManager.plWalk.Pause();
		soundManager.plWalk.loop=false;
		
	}
	private void Jump(){
		// Jumps only from the ground and outside the Standup, Standup2 and Sit states, and not
		// while getNhin is set.
		if(grounded){
			if(CFInput.GetButtonDown("Jump") || Input.GetKeyDown(KeyCode.W)){
				//kiem tra khong jump khi dang sit
						if(anima.GetBool("Standup") || anima.GetBool("Standup2") || anima.GetBool("Sit")){
							
						}else if( MainCamera.GetComponent<UiCamera>().getNhin()){
							
						}else{
							
				if(rockMan()){
					rigidbody2D.drag=2;
				}
				// The default force mode applies 1300 in a single frame. Carrying a rock first
				// sets drag to 2, which shortens the jump.
				rigidbody2D.AddForce(new Vector2(0,jumpForce));
				
				jumping=true;
				StartCoroutine(delayJumping());
							sj.enabled=false;
						}
			}
		}
	}
	//khi bi danh
	
	private void Hit(){
		// Knockback: an upward push of 1000 plus autoRun, which carries the player away from
		// hitFromX. delay sets the fall state 0.1 s later and drops any carried rock. The body
		// collider stays off until Standed or Standed2 runs after landing.
		rigidbody2D.AddForce(new Vector2(0,hitForce));
		
		StartCoroutine(delay());
		autoRun=true;
		bc.enabled=false;
		anima.SetBool("Sit",false);
		
		soundManager.plHit.Play();
		
		
		
		childsG[8].GetComponent<BoxCollider2D>().enabled=false;
		childsG[11].GetComponent<CircleCollider2D>().enabled=false;
		
		childsG[9].GetComponent<CircleCollider2D>().enabled=false;
		
	}
	//bin lan
	
	private void Roll(){
		
		// Pressing down in the air starts the roll. Landing clears it, and Kick reads it to choose
		// between Kick1/Kick2 and Kickjump.
		if(!grounded){
			if(CFInput.GetKey(KeyCode.DownArrow) || Input.GetKeyDown(KeyCode.DownArrow)){
				anima.SetBool("roll",true);
				soundManager.plRoll.Play();
			}
		}
		if(grounded){
			anima.SetBool("roll",false);
		}
		
	}
	//khom
	
	
	private void Sit(){
		// Holding down on the ground crouches: the body collider goes off, child 8's box and child
		// 11's circle go on, and child 9's circle goes off. Releasing down, or being in the air,
		// restores the standing set.
		grounded = Physics2D.OverlapCircle(groundCheck.position, groundRadius, whatIsGround);
		if(grounded && (Input.GetKey(KeyCode.DownArrow) || CFInput.GetKeyDown(KeyCode.DownArrow)) && !anima.GetBool("Standup") && !anima.GetBool("Standup2") && !anima.GetBool("fall")){
					anima.SetBool("Sit",true);
					bc.enabled=false;
				//chinh loai bo kick khi khom 
				childsG[8].GetComponent<BoxCollider2D>().enabled=true;
				childsG[9].GetComponent<CircleCollider2D>().enabled=false;
				
				childsG[11].GetComponent<CircleCollider2D>().enabled=true;
		}else if(grounded && (Input.GetKeyUp(KeyCode.DownArrow) || CFInput.GetKeyUp(KeyCode.DownArrow)) && !anima.GetBool("Standup") && !anima.GetBool("Standup2") && !anima.GetBool("fall")){
					anima.SetBool("Sit",false);
					bc.enabled=true;
					childsG[8].GetComponent<BoxCollider2D>().enabled=false;
					childsG[9].GetComponent<CircleCollider2D>().enabled=true;
					
					childsG[11].GetComponent<CircleCollider2D>().enabled=false;
		}
		if(!grounded){
			anima.SetBool("Sit",false);
					bc.enabled=true;
					childsG[8].GetComponent<BoxCollider2D>().enabled=false;
					childsG[9].GetComponent<CircleCollider2D>().enabled=true;
				
				childsG[11].GetComponent<CircleCollider2D>().enabled=false;
		}
		
		
		
	}
	
	
	
	//get Asis keyboard + controller
	public static float GetAsisEx(string axisName, KeyCode keyNegative, KeyCode keyPositive)  
    {  
        // Key virtul axis case ( by pass the problem on unity : jump axis )  
        float result = CFInput.GetAxis(axisName);  
        // Prefers the analog axis. If it reads 0, key D or A gives 1 or -1, and D wins when both
        // are held. For example, axis 0 with both keys held returns 1.
        if (result != 0f)  
            return result;  
          
        if (CFInput.GetKey(keyPositive))  
            return 1f;  
        else if (CFInput.GetKey(keyNegative))  
            return -1f;  
      
        return 0;  
    } 
	//end get enaxix
	//KICK	
	
	private void Kick(){
		// Air attacks: during a roll, checkKick alternates Kick1 (child 3) and Kick2 (child 4);
		// otherwise Kickjump uses child 5. Each press enables only its own collider, and landing
		// clears all three in whenOnGround.
		if(!grounded){
			if(CFInput.GetButtonDown("Attack") || Input.GetKeyDown(KeyCode.Space)){
			
				soundManager.plKick1.Play();
			
			if(anima.GetBool("roll")){
				
				if(checkKick==1){
					if(anima.GetBool("Kick2")){
						anima.SetBool("Kick2",false);
					}
					
					//hat cau
					anima.SetBool("Kick1",true);
					childsG[3].GetComponent<EdgeCollider2D>().enabled=true;
					childsG[5].GetComponent<EdgeCollider2D>().enabled=false;
					
					childsG[4].GetComponent<EdgeCollider2D>().enabled=false;
					checkKick=2;
				}else if(checkKick==2){
					if(anima.GetBool("Kick1")){
						anima.SetBool("Kick1",false);
					}
					childsG[3].GetComponent<EdgeCollider2D>().enabled=false;
					childsG[5].GetComponent<EdgeCollider2D>().enabled=false;
					
					childsG[4].GetComponent<EdgeCollider2D>().enabled=true;
					anima.SetBool("Kick2",true);
					checkKick=1;
				}
				
				
				
					}else{
						anima.SetBool("Kickjump",true);
					childsG[3].GetComponent<EdgeCollider2D>().enabled=false;
				childsG[4].GetComponent<EdgeCollider2D>().enabled=false;
				
				childsG[5].GetComponent<EdgeCollider2D>().enabled=true;
			
						}
				
			}
		}
	}
	
	
	
	//Thump
	
	private void Thump(){
		// Ground punches alternate through checkThump: Thump1 uses child 1 and Thump2 uses child
		// 2. They are blocked while sitting, carrying, falling or standing up.
		if(grounded){
			if(CFInput.GetButtonDown("Attack") || Input.GetKeyDown(KeyCode.Space)){
			if(!anima.GetBool("Sit") && !rocking && !anima.GetBool("fall") && !anima.GetBool("Standup") && !anima.GetBool("Standup2")){
				if(checkThump==1){
					soundManager.plThump1.Play();
				}else if(checkThump==2){
					soundManager.plThump2.Play();
				}
				
				if(checkThump==1){
					if(anima.GetBool("Thump2")){
						anima.SetBool("Thump2",false);
					}
					//dam l
					childsG[1].GetComponent<EdgeCollider2D>().enabled=true;
					childsG[2].GetComponent<EdgeCollider2D>().enabled=false;
					anima.SetBool("Thump1",true);
					
					checkThump=2;
				}else if(checkThump==2){
					if(anima.GetBool("Thump1")){
						anima.SetBool("Thump1",false);
					}
					childsG[2].GetComponent<EdgeCollider2D>().enabled=true;
					childsG[1].GetComponent<EdgeCollider2D>().enabled=false;
					anima.SetBool("Thump2",true);
					//co tang toc do
					
					checkThump=1;
				}
				
				
					}
				}
		}
		
		//khi chay ma danh
		if(grounded  && anima.GetFloat("Speed") >=0.01 ){
				if(CFInput.GetButtonDown("Attack") || Input.GetKeyDown(KeyCode.Space)){
			if(!anima.GetBool("Sit") && !rocking && !anima.GetBool("fall") && !anima.GetBool("Standup") && !anima.GetBool("Standup2")){
				anima.SetFloat("Speed",0);
				if(checkThump==1){
					if(anima.GetBool("Thump2")){
						anima.SetBool("Thump2",false);
					}
					//dam l
					childsG[1].GetComponent<EdgeCollider2D>().enabled=true;
					childsG[2].GetComponent<EdgeCollider2D>().enabled=false;
					anima.SetBool("Thump1",true);
					
					checkThump=2;
				}else if(checkThump==2){
					if(anima.GetBool("Thump1")){
						anima.SetBool("Thump1",false);
					}
					childsG[2].GetComponent<EdgeCollider2D>().enabled=true;
					childsG[1].GetComponent<EdgeCollider2D>().enabled=false;
					anima.SetBool("Thump2",true);
					//co tang toc do
					
					checkThump=1;
				}
				
				
					}
		}
			}
	
	}
	/// <summary>
	/// Thumped1 and Thumped2 clear one punch flag and its collider, so notAttacking can become true
	/// again.
	/// </summary>
	private void Thumped1(){
		anima.SetBool("Thump1",false);
		childsG[1].GetComponent<EdgeCollider2D>().enabled=false;	
	}
	
	private void Thumped2(){
		anima.SetBool("Thump2",false);
		childsG[2].GetComponent<EdgeCollider2D>().enabled=false;	
	}
	
	
	/// <summary>
	/// Kicked1, kickedJump and Kicked2 each clear one kick flag and its collider.
	/// </summary>
	private void Kicked1(){
		anima.SetBool("Kick1",false);	
		childsG[3].GetComponent<EdgeCollider2D>().enabled=false;
	}
	private void kickedJump(){
		anima.SetBool("Kickjump",false);	
		childsG[5].GetComponent<EdgeCollider2D>().enabled=false;
	}
	private void Kicked2(){
		anima.SetBool("Kick2",false);	
		childsG[4].GetComponent<EdgeCollider2D>().enabled=false;
	}
	
	/// <summary>
	/// Ends a knockdown: the body collider comes back and numCollision re-opens damage and pickups.
	/// Standed2 also clears Standup2.
	/// </summary>
	private void Standed(){
		anima.SetBool("Standup",false);
		bc.enabled=true;
		numCollision=true;
	}
	private void Standed2(){
		anima.SetBool("Standup",false);
		anima.SetBool("Standup2",false);
		bc.enabled=true;
		numCollision=true;
	}
	
	private void whenOnGround(){
			if(grounded==true){
			
			// wasGrounded is false only after a frame in the air, so the landing sound plays once per
			// landing.
			if(wasGrounded==false){
				soundManager.plColisionGround.Play();
			}
			wasGrounded=true;
			
			// Touching ground while fall is set ends the knockback: Standup begins and autoRun
			// stops. Kick flags and colliders are cleared on every grounded frame; punch flags are
			// cleared on every airborne frame.
			if(anima.GetBool("fall")){
				
				anima.SetBool("fall",false);
				
				anima.SetBool("Standup",true);
				//cho phep chay
				autoRun=false;
				
			}
			
			anima.SetBool("Kickjump",false);
			anima.SetBool("Kick2",false);
			anima.SetBool("Kick1",false);
			
			childsG[3].GetComponent<EdgeCollider2D>().enabled=false;
				childsG[4].GetComponent<EdgeCollider2D>().enabled=false;
				
				childsG[5].GetComponent<EdgeCollider2D>().enabled=false;
			
			
		}else{
			wasGrounded=false;
			anima.SetBool("Thump1",false);
			anima.SetBool("Thump2",false);
			childsG[1].GetComponent<EdgeCollider2D>().enabled=false;
			childsG[2].GetComponent<EdgeCollider2D>().enabled=false;
		}
	}
	
	private void getChild(){
		// Fills childsG with the children in hierarchy order. Start calls this before any handler
		// indexes childsG.
		Transform[] child=new Transform[transform.childCount];
		childsG=new GameObject[transform.childCount];
		int i=0;
		foreach(Transform obj in transform){
			child[i]=obj;
			childsG[i]=obj.gameObject;
			i++;
		}
	}
	
	private void nextLevel(string level){
		// Loads the named scene asynchronously.
		Application.LoadLevelAsync(level);
	}	
	
	private void Respawn(){
		// Waits 2.5 s through delayReSpawn, then returns the player to posLiving.
		StartCoroutine(delayReSpawn());
		
		
	}//phan quan trong
/// <summary>
/// Restarts after death. Power-ups that are still running are undone first, then the level's values
/// are reloaded, the database rows are reset, the UI is hidden, and the player is reset at
/// posLiving.
/// </summary>
public void choiLai(){
		
		// Power-ups still running end here, before the level's values are loaded again.
		if(!isDame){
			
			
				setKickjump(getKickjump()/2);
				setKickroll(getKickroll()/2);
				setThump(getThump()/2);
				// Stopping by name works only because these coroutines were started by name in
				// dameActive, defendActive and inviActive.
				StopCoroutine("attack2xSMS");
				
			}
		if(!isDefend){
			
			defendIndex=0;
			StopCoroutine("defendSMS");
		}
		if(!isInvi){
			
			childsG[16].GetComponent<EdgeCollider2D>().enabled=false;
			
			StopCoroutine("inviSMS");
		}
		// loadData must run before the resets below overwrite the database rows, so this retry
		// starts from the stored values.
		loadData(getLevel());
		
			//tro ve hp 100
		if(PlayerPrefs.GetInt("level")==1){
			updateData(300,0,3,3,2);
			if(PlayerPrefs.GetInt("Help")==1){
					float p=PlayerPrefs.GetFloat("limitAdmob")+1;
					PlayerPrefs.SetFloat("limitAdmob" ,p);
			}
			
			PlayerPrefs.Save();
		} 
	if(PlayerPrefs.GetInt("level")==2){
			updateData(300,0,3,3,2);
			float p=PlayerPrefs.GetFloat("limitAdmob")+1;
					PlayerPrefs.SetFloat("limitAdmob" ,p);
			PlayerPrefs.Save();
		} 
		if(PlayerPrefs.GetInt("level")==3){
			updateData(300,0,3,3,3);
			float p=PlayerPrefs.GetFloat("limitAdmob")+1;
					PlayerPrefs.SetFloat("limitAdmob" ,p);
			
			PlayerPrefs.Save();
		}
		
		
		PopUpChoiLaiSMS[3].SetActive(false);
		PopUpChoiLaiSMS[2].GetComponent<UISprite>().enabled=false;
		PopUpChoiLaiSMS[0].GetComponent<UISprite>().enabled=false;
		// The player is moved back only while isCamera is true. After a fall, delayReSpawn does
		// the move instead.
		if(getIsCamera()){
			transform.position=posLiving;
		setIsCamera(true);
		}
		//ctrler
			Ngui.GetComponent<LV1ButtonController>().setChoiLai(false);
		die=false;
		curHpBar=100;
		anima.SetBool("fall",false);
		autoRun=false;
			
		effect[0].SetActive(false);
		effect[1].SetActive(false);
		effect[2].SetActive(false);
		isDame=true;
		StopCoroutine(attack2xSMS());
		isDefend=true;
		StopCoroutine(defendSMS());
		isInvi=true;
		StopCoroutine(inviSMS());
		//TURN OF SOUND
		soundManager.superman.Stop();
		// Resumes the boss track if a boss was reached, otherwise the level's background track.
		if(getLevel()==1){
			if(getSoundBoss()){
				soundManager.danhTrum.Play();	
			}else{
				soundManager.amthanhNen1.Play();
			}
			
		}else if(getLevel()==2){
			if(getSoundBoss()){
				soundManager.danhTrum.Play();	
			}else{
				soundManager.amthanhNen2.Play();
			}
		}else if(getLevel()==3){
			if(getSoundBoss()){
				soundManager.danhTrum.Play();	
			}else{
				soundManager.amthanhNen3.Play();
			}
		}
		
		setIsControll(true);
		numCollision=true;
		// Re-enables ScreenButton entries 9 to 15 together with 2, 3 and 5.
		for(int i=9;i<16;i++){
			Ngui.GetComponent<LV1ButtonController>().ScreenButton[i].SetActive(true);
			Ngui.GetComponent<LV1ButtonController>().ScreenButton[2].SetActive(true);
			Ngui.GetComponent<LV1ButtonController>().ScreenButton[3].SetActive(true);
			Ngui.GetComponent<LV1ButtonController>().ScreenButton[5].SetActive(true);
		}
		
			
	}
	
	
	//--delay
	private IEnumerator delay(){
		// Sets the fall state 0.1 s after a hit. A carried rock that was not yet thrown (thrown 1)
		// is dropped by spawning a new rock at the player, and carrying ends.
		yield return new WaitForSeconds(0.1f);
		anima.SetBool("fall",true);
		if(anima.GetBool("Rock") || anima.GetBool("KeepRock")){
			
			anima.SetBool("Rock",false);
			anima.SetBool("Pickrock",false);
			anima.SetBool("KeepRock",false);
		
			if(thrown==1){
			go=Instantiate(rock,transform.position,rock.transform.rotation) as GameObject;
			
			}
			rocking=false;
		}
		StopCoroutine(delay());	
	}
	private IEnumerator delayThrowRock(){
		// Ends carrying 0.1 s after Man, clearing every rock animation flag.
		yield return new WaitForSeconds (0.1f);
			rocking=false;
			anima.SetBool("Rock",false);
			anima.SetBool("Pickrock",false);
			anima.SetBool("KeepRock",false);
		StopCoroutine(delayThrowRock());
	}
	private IEnumerator delayReSpawn(){
		// After 2.5 s, the player is placed at posLiving with control, camera, collisions and the
		// body collider restored, and Standup2 is set so the stand-up plays.
		yield return new WaitForSeconds (2.5f);
		
		transform.position=posLiving;
			setIsCamera(true);
			setIsControll(true);
			autoRun=false;
			anima.SetBool("Standup2",true);
			anima.SetBool("Standup",false);
			anima.SetBool("fall",false);
			
			numCollision=true;
			bc.enabled=true;
			StopCoroutine(delayReSpawn());
	}
	private IEnumerator delaynextSence(string lv){
		// Starts the scene load after 3 s, then hides the level-passed banner.
		yield return new WaitForSeconds(3.0f);
		nextLevel(lv);
		quaBai[0].GetComponent<UISprite>().enabled=false;
		quaBai[1].GetComponent<UILabel>().enabled=false;
		StopCoroutine(delaynextSence(lv));
	}
	private IEnumerator playSoundRoll(){
		// Plays the roll sound after 1 s.
		yield return new WaitForSeconds(1f);
		soundManager.plRoll.Play();
		StopCoroutine(playSoundRoll());	
	}
	
	private IEnumerator delayOffSpriteBoss1(){
		// Each boss banner hides 4 s after its trigger.
		yield return new WaitForSeconds(4f);
		bossXuatHien[0].GetComponent<UISprite>().enabled=false;
		StopCoroutine(delayOffSpriteBoss1());
	}
	private IEnumerator delayOffSpriteBoss2(){
		yield return new WaitForSeconds(4f);
		bossXuatHien[1].GetComponent<UISprite>().enabled=false;
		StopCoroutine(delayOffSpriteBoss2());
	}
	private IEnumerator delayOffSpriteBoss3(){
		yield return new WaitForSeconds(4f);
		bossXuatHien[2].GetComponent<UISprite>().enabled=false;
		StopCoroutine(delayOffSpriteBoss3());
	}
	//delay jump
	private IEnumerator delayJumping(){
		// Ends the jump window one second after takeoff.
		yield return new WaitForSeconds(1f);
		jumping=false;
		StopCoroutine(delayJumping());
	}
	
	public void getHighScore(){
		// Keeps the larger of the current score and the stored "highscore". For example, with a
		// stored 1200, a score of 900 leaves highScore at 1200, while a score of 1500 stores 1500.
		// A score not above highScore just reloads the stored value.
		if(getScore()>highScore){
			highScore=getScore();
			
			if(highScore < PlayerPrefs.GetFloat("highscore")){
				highScore=PlayerPrefs.GetFloat("highscore");
			}else{
				PlayerPrefs.SetFloat("highscore",highScore);
			}
			
		}else{
			highScore=PlayerPrefs.GetFloat("highscore");
		}
		PlayerPrefs.Save();
	}
	private IEnumerator delayWin(){
		// Shows the win screen 2 s later. Every chienThang entry except the last is a sprite, and
		// the last is the label that receives the score. Touch control is disabled and the high
		// score is saved.
		yield return new WaitForSeconds(2f);
		
		for(int i=0;i<chienThang.Length-1;i++){
			chienThang[i].GetComponent<UISprite>().enabled=true;
		}
		chienThang[chienThang.Length-1].GetComponent<UILabel>().enabled=true;
		chienThang[chienThang.Length-1].GetComponent<UILabel>().text="Score : "+getScore();
		controll.GetComponent<TouchController>().enabled=false;
		soundManager.danhTrum.Stop();
		getHighScore();
		//save
		PlayerPrefs.Save();
		StopCoroutine(delayWin());
	}
	private IEnumerator hienCheckPoint(){
		// Blinks checkpoint sprite 0 off and on four times at 0.5 s steps, then hides both sprites
		// after 4 s.
		for(int i=0;i<4;i++){
			yield return new WaitForSeconds(0.5f);
			checkpoints[0].GetComponent<UISprite>().enabled=false;
			
			yield return new WaitForSeconds(0.5f);
			checkpoints[0].GetComponent<UISprite>().enabled=true;
			
			if(i==3){
				checkpoints[0].GetComponent<UISprite>().enabled=false;
				checkpoints[1].GetComponent<UISprite>().enabled=false;
			}
		}
		
		StopCoroutine(hienCheckPoint());
	}
	
	//coroutine ability 
	private IEnumerator attack2xSMS(){
		// The damage power-up lasts 25 s. Halving undoes the doubling exactly, so 30 becomes 60
		// and then 30 again. After that it re-arms isDame, resets the button and restores the
		// level or boss music.
		yield return new WaitForSeconds(25f);
		setKickjump(getKickjump()/2);
		setKickroll(getKickroll()/2);
		setThump(getThump()/2);
		effect[0].SetActive(false);
		isDame=true;
		
		Ngui.GetComponent<LV1ButtonController>().setDame(false);
		soundManager.superman.Stop();
		if(getLevel()==1){
			if(getSoundBoss()){
				soundManager.danhTrum.Play();	
			}else{
				soundManager.amthanhNen1.Play();
			}
			
		}else if(getLevel()==2){
			if(getSoundBoss()){
				soundManager.danhTrum.Play();	
			}else{
				soundManager.amthanhNen2.Play();
			}
		}else if(getLevel()==3){
			if(getSoundBoss()){
				soundManager.danhTrum.Play();	
			}else{
				soundManager.amthanhNen3.Play();
			}
		}
		
		StopCoroutine(attack2xSMS());
	}
	private IEnumerator defendSMS(){
		// The defend power-up lasts 25 s, then defendIndex returns to 0 and the music is restored.
		yield return new WaitForSeconds(25f);
		defendIndex=0;
		effect[1].SetActive(false);
		isDefend=true;
		Ngui.GetComponent<LV1ButtonController>().setDefend(false);
		soundManager.superman.Stop();
		if(getLevel()==1){
			if(getSoundBoss()){
				soundManager.danhTrum.Play();	
			}else{
				soundManager.amthanhNen1.Play();
			}
			
		}else if(getLevel()==2){
			if(getSoundBoss()){
				soundManager.danhTrum.Play();	
			}else{
				soundManager.amthanhNen2.Play();
			}
		}else if(getLevel()==3){
			if(getSoundBoss()){
				soundManager.danhTrum.Play();	
			}else{
				soundManager.amthanhNen3.Play();
			}
		}
		StopCoroutine(defendSMS());
	}
	private IEnumerator inviSMS(){
		// Invincibility lasts 20 s. Child 16's collider goes off and isInvi returns to true, so
		// the combo-group tags hurt again.
		yield return new WaitForSeconds(20f);
		childsG[16].GetComponent<EdgeCollider2D>().enabled=false;
		effect[2].SetActive(false);
		isInvi=true;
		Ngui.GetComponent<LV1ButtonController>().setInvi(false);
		soundManager.superman.Stop();
		if(getLevel()==1){
			if(getSoundBoss()){
				soundManager.danhTrum.Play();	
			}else{
				soundManager.amthanhNen1.Play();
			}
			
		}else if(getLevel()==2){
			if(getSoundBoss()){
				soundManager.danhTrum.Play();	
			}else{
				soundManager.amthanhNen2.Play();
			}
		}else if(getLevel()==3){
			if(getSoundBoss()){
				soundManager.danhTrum.Play();	
			}else{
				soundManager.amthanhNen3.Play();
			}
		}
		StopCoroutine(inviSMS());
	}
	
	//Ham truc tiep tru hp
	private void vaCham(){
							// Applies damage net of defense to both health counters. For example,
							// damage 50 with defendIndex 20 lowers curHpBar and hp by 30.
							curHpBar-=dmgWhenHit-defendIndex;
							setHp(getHp()-dmgWhenHit+defendIndex);
	}
	
	//ham tra gia tri mang false dau tien
	private int posFalseOfArrayLive(){
		// Index of the first lost life slot, or 10 when every slot is true.
		for(int i=0;i<arrayLives.Length;i++){
			if(arrayLives[i]==false){
				return i;
			}
		}
		return 10;
	}
	
	/// <summary>
	/// Runs a parameterized query on the main_character table for rows matching the level. Each row
	/// sets hp to Lives*100 plus the damage values, lives, maximum lives and level. If several rows
	/// match, the last one wins; if none match, nothing changes except die.
	/// </summary>
	public void loadData(int level){
			die=false;
			var rows = GameObject.Find("GameController").GetComponent<GameController>().db.Query<ltl>("select * from main_character where Level = ?", level);
		foreach(var row in rows)
		{
		setHp(row.Lives*100);
		setThump(row.thump);
		setKickjump(row.kickjump);
		setKickroll(row.kickroll);
		setTotalLive(row.Lives);
		setMaxLive(row.maxLive);
		setLevel(row.Level);
		}
	}
	  
	public void loadData2(int level){
			// Hard-coded values for levels 2 and 3: hp 300, thump 30, both kicks 60, and 3 of 3
			// lives. Any other level changes only die.
			die=false;
		if(level ==2){
		 
		setHp(300);
		setThump(30);
		setKickjump(60);
		setKickroll(60);
		setTotalLive(3);
		setMaxLive(3);
		setLevel(2);
		
		}
		if(level == 3){
		setHp(300);
		setThump(30);
		setKickjump(60);
		setKickroll(60);
		setTotalLive(3);
		setMaxLive(3);
		setLevel(3);
		}
	}
	
	public void updateData(float hp, float score, int live,int maxLive, int level){
		// Writes the given hp, score and lives to the row for level, together with the current
		// damage values. If the damage power-up is running, the doubled values are the ones
		// stored.
		GameObject.Find("GameController").GetComponent<GameController>().db.Execute("UPDATE main_character set hp = ?, kickjump = ?, kickroll = ?, thump = ?, score = ?, Lives = ?, maxLive = ? where Level = ?",hp,getKickjump(),getKickroll(),getThump(),score,live,maxLive,level);
	}
	private void PlayerDie(){
		// While hp is 0 or less, runs every frame: shows the death sprites and disables touch
		// control. The last IconPlayerDie entry is a label whose text follows the "L2" language
		// key.
		if(getHp()<= 0){
			for(int i =0; i < IconPlayerDie.Length-1;i++){
				
				if(i == IconPlayerDie.Length-1){
					if(Application.platform == RuntimePlatform.Android && I2.Loc.LocalizationManager.CurrentLanguage == "Vietnamese"){
						IconPlayerDie[i].GetComponent<UISprite>().enabled = true;
					}
					else{
						IconPlayerDie[i].GetComponent<UISprite>().enabled = false;
					}
				}
				else{
					IconPlayerDie[i].GetComponent<UISprite>().enabled = true;
				}
				
				controll.GetComponent<TouchController>().enabled = false;
				}
					IconPlayerDie[IconPlayerDie.Length-1].GetComponent<UILabel>().enabled = true;
					if(PlayerPrefs.GetInt("L2") == 0){
						IconPlayerDie[IconPlayerDie.Length-1].GetComponent<UILabel>().text="Điểm : "+getScore();
					}else{
						IconPlayerDie[IconPlayerDie.Length-1].GetComponent<UILabel>().text="Score : "+getScore();
					}
				// A "CountSMS" above 1 permanently sets "RemoveAds".
				if(PlayerPrefs.GetInt("CountSMS") > 1){
					PlayerPrefs.SetInt("RemoveAds" ,1);
				}
			print("remove"+PlayerPrefs.GetInt("RemoveAds"));
			print("countadmobdie "+ countAdmobDie);
					// The interstitial is shown once per scene, and only while "RemoveAds" is 0.
					if(countAdmobDie ==0 && PlayerPrefs.GetInt("RemoveAds") == 0){
						StartAmob.current.ShowInterstitial();
						countAdmobDie++;
					}
			
			//Hight Sc
			getHighScore();
			print("countadmobdie2 "+ countAdmobDie);
			PlayerPrefs.Save();
			
		}else if(getHp() > 0){
			// While alive and before the win screen appears, the death UI stays hidden and touch
			// control stays enabled.
			if(!chienThang[0].GetComponent<UISprite>().enabled){
			for(int i =0; i < IconPlayerDie.Length-1;i++){
				
				IconPlayerDie[i].GetComponent<UISprite>().enabled = false;
				
				controll.GetComponent<TouchController>().enabled = true;
			}
			 
				IconPlayerDie[IconPlayerDie.Length-1].GetComponent<UILabel>().enabled=false;
			}
		}
	}
	//HoiMau Manager
	   public void dameActive1(){		
		// The damage power-up can start four ways: paying 500 score when no free item is held,
		// using the free item, buyDame (which adds 400 score), or buyDameAD. dameActive clears
		// isDame, so at most one of these branches acts per frame.
		if(Ngui.GetComponent<LV1ButtonController>().getDame() && isDame && getScore() - 500 >=0 && !Ngui.GetComponent<LV1ButtonController>().free[3].GetComponent<ItemFree>().freeDame){
				setScore(getScore() - 500);
				goldEfect.GetComponent<UILabel>().text = "-500";
				goldEfect.GetComponent<TweenAlpha>().PlayForward();
				goldEfect.GetComponent<TweenScale>().PlayForward();
				soundManager.goldEffect.Play();
				dameActive();
		}
		if(Ngui.GetComponent<LV1ButtonController>().getDame() && isDame && Ngui.GetComponent<LV1ButtonController>().free[3].GetComponent<ItemFree>().freeDame){
			dameActive();
			Ngui.GetComponent<LV1ButtonController>().free[3].GetComponent<ItemFree>().freeDame = false;
		}
		if(Ngui.GetComponent<LV1ButtonController>().getDame() && isDame && Ngui.GetComponent<LV1ButtonController>().buyDame){
					soundManager.goldEffect.Play();
					dameActive();
					setScore(getScore() + 400);					
					goldEfect.GetComponent<UILabel>().text = "+400";
					goldEfect.GetComponent<TweenAlpha>().PlayForward();
					goldEfect.GetComponent<TweenScale>().PlayForward();
					Ngui.GetComponent<LV1ButtonController>().buyDame = false;
		}
		if(Ngui.GetComponent<LV1ButtonController>().getDame() && isDame && Ngui.GetComponent<LV1ButtonController>().buyDameAD){
					dameActive();					
					Ngui.GetComponent<LV1ButtonController>().buyDameAD = false;
		}
	}
	public void dameActive(){
				// Doubles all three damage values and shows effect 0. It swaps the music for the
				// superman track and starts attack2xSMS by name, so choiLai can stop it.
				setKickjump(getKickjump()*2);
				setKickroll(getKickroll()*2);
				setThump(getThump()*2);
				effect[0].SetActive(true);
				isDame=false;
				Ngui.GetComponent<LV1ButtonController>().setDame(false);
				soundManager.superman.Play();
				soundManager.danhTrum.Stop();
				if(getLevel()==1){
					soundManager.amthanhNen1.Stop();	
				}else if(getLevel()==2){
					soundManager.amthanhNen2.Stop();	
				}else if(getLevel()==3){
					soundManager.amthanhNen3.Stop();	
				}
				
				StartCoroutine("attack2xSMS");
	}
	 
	public void defendActive1(){
		// The defend power-up uses the same four paths as dameActive1. Paying costs 500, and
		// buyDefend adds 400.
		if(Ngui.GetComponent<LV1ButtonController>().getDefend() && isDefend && getScore() - 500 >=0 && !Ngui.GetComponent<LV1ButtonController>().free[2].GetComponent<ItemFree>().freeDefend){
			soundManager.goldEffect.Play();
			defendActive();
			setScore(getScore() - 500);	
			goldEfect.GetComponent<UILabel>().text = "-500";
			goldEfect.GetComponent<TweenAlpha>().PlayForward();
			goldEfect.GetComponent<TweenScale>().PlayForward();
		}
		
		if(Ngui.GetComponent<LV1ButtonController>().getDefend() && isDefend && Ngui.GetComponent<LV1ButtonController>().free[2].GetComponent<ItemFree>().freeDefend){
			defendActive();
			Ngui.GetComponent<LV1ButtonController>().free[2].GetComponent<ItemFree>().freeDefend = false;
		}
		if(Ngui.GetComponent<LV1ButtonController>().getDefend() && isDefend && Ngui.GetComponent<LV1ButtonController>().buyDefend){
					soundManager.goldEffect.Play();
					defendActive();
					setScore(getScore() + 400);					
					goldEfect.GetComponent<UILabel>().text = "+400";
					goldEfect.GetComponent<TweenAlpha>().PlayForward();
					goldEfect.GetComponent<TweenScale>().PlayForward();
					Ngui.GetComponent<LV1ButtonController>().buyDefend = false;
		}
		
		if(Ngui.GetComponent<LV1ButtonController>().getDefend() && isDefend && Ngui.GetComponent<LV1ButtonController>().buyDefendAd){
					
					defendActive();					
					Ngui.GetComponent<LV1ButtonController>().buyDefendAd = false;
		}
	}
	 
	public void defendActive(){

				// Sets damage reduction to 20 for the 25 s of defendSMS.
				defendIndex=20;
				effect[1].SetActive(true);
				isDefend=false;
				Ngui.GetComponent<LV1ButtonController>().setDefend(false);
				soundManager.superman.Play();
				soundManager.danhTrum.Stop();
				if(getLevel()==1){
					soundManager.amthanhNen1.Stop();	
				}else if(getLevel()==2){
					soundManager.amthanhNen2.Stop();	
				}else if(getLevel()==3){
					soundManager.amthanhNen3.Stop();	
				}
				StartCoroutine("defendSMS");
	}
	
	public void inviActive1(){
		// The invincibility power-up uses the same four paths. Paying costs 800, and buyInvi adds
		// 100.
		if(Ngui.GetComponent<LV1ButtonController>().getInvi() && isInvi && getScore() - 800 >=0 && !Ngui.GetComponent<LV1ButtonController>().free[1].GetComponent<ItemFree>().freeInvi){
			inviActive();
				setScore(getScore() - 800);
				goldEfect.GetComponent<UILabel>().text = "-800";
				goldEfect.GetComponent<TweenAlpha>().PlayForward();
				goldEfect.GetComponent<TweenScale>().PlayForward();
				soundManager.goldEffect.Play();
		}
		
		if(Ngui.GetComponent<LV1ButtonController>().getInvi() && isInvi && Ngui.GetComponent<LV1ButtonController>().free[1].GetComponent<ItemFree>().freeInvi){
			inviActive();
			Ngui.GetComponent<LV1ButtonController>().free[1].GetComponent<ItemFree>().freeInvi = false;
		}
		if(Ngui.GetComponent<LV1ButtonController>().getInvi() && isInvi && Ngui.GetComponent<LV1ButtonController>().buyInvi){
					soundManager.goldEffect.Play();
					inviActive();
					Ngui.GetComponent<LV1ButtonController>().buyInvi = false;
					setScore(getScore() + 100);					
					goldEfect.GetComponent<UILabel>().text = "+100";
					goldEfect.GetComponent<TweenAlpha>().PlayForward();
					goldEfect.GetComponent<TweenScale>().PlayForward();					
		}
		
		if(Ngui.GetComponent<LV1ButtonController>().getInvi() && isInvi && Ngui.GetComponent<LV1ButtonController>().buyInviAd){
					
					inviActive();					
					Ngui.GetComponent<LV1ButtonController>().buyInviAd = false;
		}
	} 
	
	public void inviActive(){

				// Enables child 16's edge collider and clears isInvi, which makes OnTriggerEnter2D
				// ignore the combo-group tags until inviSMS ends.
				childsG[16].GetComponent<EdgeCollider2D>().enabled=true;
				effect[2].SetActive(true);
				isInvi=false;
				Ngui.GetComponent<LV1ButtonController>().setInvi(false);
				soundManager.superman.Play();
				soundManager.danhTrum.Stop();
				if(getLevel()==1){
					soundManager.amthanhNen1.Stop();	
				}else if(getLevel()==2){
					soundManager.amthanhNen2.Stop();	
				}else if(getLevel()==3){
					soundManager.amthanhNen3.Stop();	
				}
				StartCoroutine("inviSMS");
	} 
	
	
	public IEnumerator hoimauSMS(){
		// Heal cooldown: isMau re-opens 5 s after each use.
		yield return new WaitForSeconds(5f);
		isMau=true;
		StopCoroutine(hoimauSMS());
	}
	public void hoimauSMSActive(){
		// The paid heal costs 400 score. At exactly 100 or 200 hp, it also adds a life: for
		// example, hp 100 with 1 life becomes 2 lives, hp 200 and arrayLives[0] set true. At any
		// other hp, it refills the current lives to 100 each.
		if(Ngui.GetComponent<LV1ButtonController>().getHoiMauSMS() && getScore() - 400 >=0 && isMau && !Ngui.GetComponent<LV1ButtonController>().free[0].GetComponent<ItemFree>().freeMau)
		{
			print(" mua mau khi hon 400 diem");
			
			if(getHp()==100 | getHp()==200){
					isMau=false;
					
					setTotalLive(getTotalLive()+1);
					setHp(100*getTotalLive());
					arrayLives[getTotalLive()-2]=true;
					setScore(getScore()-400);
					goldEfect.GetComponent<UILabel>().text = "-400";
					goldEfect.GetComponent<TweenAlpha>().PlayForward();
					goldEfect.GetComponent<TweenScale>().PlayForward();
					soundManager.goldEffect.Play();
					curHpBar=100;
					Ngui.GetComponent<LV1ButtonController>().setHoiMauSMS(false);
					StartCoroutine(hoimauSMS());
				}else
				{
				isMau=false;
				setHp(100*getTotalLive());
				curHpBar=100;
				setScore(getScore()-400);
				goldEfect.GetComponent<UILabel>().text = "-400";
					goldEfect.GetComponent<TweenAlpha>().PlayForward();
					goldEfect.GetComponent<TweenScale>().PlayForward();
					soundManager.goldEffect.Play();
				Ngui.GetComponent<LV1ButtonController>().setHoiMauSMS(false);
				StartCoroutine(hoimauSMS());
			    }
		}
		// A free-item heal follows the same rules without spending score, and it consumes the free
		// item.
		if(Ngui.GetComponent<LV1ButtonController>().getHoiMauSMS() && Ngui.GetComponent<LV1ButtonController>().free[0].GetComponent<ItemFree>().freeMau && isMau){
			print("mau free");
			if(getHp()==100 | getHp()==200){
					Ngui.GetComponent<LV1ButtonController>().setHoiMauSMS(false);
					isMau=false;
					setTotalLive(getTotalLive()+1);
					setHp(100*getTotalLive());
					Ngui.GetComponent<LV1ButtonController>().free[0].GetComponent<ItemFree>().freeMau = false;
					curHpBar=100;
					arrayLives[getTotalLive()-2]=true;
					StartCoroutine(hoimauSMS());
				}else{
					isMau=false;
					setHp(100*getTotalLive());
					curHpBar=100;
					Ngui.GetComponent<LV1ButtonController>().setHoiMauSMS(false);
					Ngui.GetComponent<LV1ButtonController>().free[0].GetComponent<ItemFree>().freeMau = false;
					StartCoroutine(hoimauSMS());
				}
		}
		
		
		// The muaMau heal follows the same rules and adds 500 score instead of charging.
		if(Ngui.GetComponent<LV1ButtonController>().getHoiMauSMS() && Ngui.GetComponent<LV1ButtonController>().muaMau && isMau && !Ngui.GetComponent<LV1ButtonController>().free[0].GetComponent<ItemFree>().freeMau){
			isMau=false;
			print(" mua mau = sms");
			if(getHp()==100 | getHp()==200){
						setScore(getScore()+500);
					
						setTotalLive(getTotalLive()+1);
						setHp(100*getTotalLive());
						goldEfect.GetComponent<TweenAlpha>().PlayForward();
						goldEfect.GetComponent<TweenScale>().PlayForward();
						curHpBar=100;
							arrayLives[getTotalLive()-2]=true;
							Ngui.GetComponent<LV1ButtonController>().muaMau=false;
							Ngui.GetComponent<LV1ButtonController>().setHoiMauSMS(false);
						StartCoroutine(hoimauSMS());
					
				}else{
					setHp(100*getTotalLive());
					curHpBar=100;
					Ngui.GetComponent<LV1ButtonController>().setHoiMauSMS(false);
					setScore(getScore()+500);
					goldEfect.GetComponent<UILabel>().text = "+500";
					soundManager.goldEffect.Play();
					goldEfect.GetComponent<TweenAlpha>().PlayForward();
					goldEfect.GetComponent<TweenScale>().PlayForward();
					Ngui.GetComponent<LV1ButtonController>().muaMau=false;
				StartCoroutine(hoimauSMS());
			}
		}
		
		
	}
	
	public void hoiMauAdmob(){
		// Refills every current life, counts the click in "countClick", closes the popup and
		// unpauses the game.
		setHp(100*getTotalLive());
			curHpBar=100;
				int p = PlayerPrefs.GetInt("countClick")+1;
				PlayerPrefs.SetInt("countClick" , p);
				PopupAdmob.SetActive(false);
	            Time.timeScale = 1;
           		Ngui.GetComponent<LV1ButtonController>().notpause = false;
		
	}
	
	//thanh mau
	private void healthBarControl(){
		// First marks the first totalLive slots as lives. An emptied bar then costs one life and
		// carries the overflow: curHpBar -30 with 3 lives becomes 2 lives, curHpBar 70 and rate
		// 0.7. Only one life is taken per call.
		for(int i=0;i<getTotalLive();i++){
			arrayLives[i]=true;
		}
		rate=curHpBar/100.0f;
		if(rate  <=0.0f && getTotalLive()>=1){
			setTotalLive(getTotalLive()-1);
			arrayLives[getTotalLive()]=false;
			rate=1.0f+curHpBar/100.0f;
			curHpBar=100+curHpBar;
		}
		
		// Looks up the slider by name every frame. It shows 0 once hp reaches 0.
		if(getHp()>0)
		GameObject.Find("Progress Bar").GetComponent<UISlider>().value=rate;
		else
			GameObject.Find("Progress Bar").GetComponent<UISlider>().value=0;
	}
	
	
	//get specform value
	private int minForTrue(bool[] arb){
		// Index of the first true entry, or 10 when none is true.
		for(int i=0;i<arb.Length;i++){
			if(arb[i]==true){
				return i;
			}
		}
		
		return 10;
	}
	
	//set Function
	private void setMaxLive(int x){
		maxLive=x;
	}
	private int getMaxLive(){
		return maxLive;
	}
	//setLevel
	private void setLevel(int x){
		level=x;
	}
	
	public int getLevel(){
		return level;
	}
	
	private void setGroundLevel3(int x){
		groundLevel3=x;
	}
	public int getGroundLevel3(){
		return groundLevel3;
	}
	
	private void setDelGroundLevel3(int x){
		delGroundLevel3=x;
	}
	public int getDelGroundLevel3(){
		return delGroundLevel3;
	}
	
	public void setRespawnGroundLevel3(bool x){
		respawnGroundLv3=x;
	}
	public bool getRespawnGroundLevel3(){
		return respawnGroundLv3;
	}
	

	
	public void setPosChong(bool x){
		posChong=x;
	}
	public bool getPosChong(){
		return posChong;
	}
	
	public void setPosBoss1(bool x){
		posBoss1=x;
	}
	public bool getPosBoss1(){
		return posBoss1;
	}
	
	public void setPosBoss2(bool x){
		posBoss2=x;
	}
	public bool getPosBoss2(){
		return posBoss2;
	}
	

	/// <summary>
	/// isCamera false blocks walking in Move and skips choiLai's reposition. Falls and level
	/// completion clear it, and delayReSpawn sets it again.
	/// </summary>
	public void setIsCamera(bool x){
		isCamera=x;
	}
	
	public bool getIsCamera(){
		return isCamera	;
	}
	
	
	public void setHp(int x){
		hp=x;
	}
	public int getHp(){
		return hp;
	}
	
	
	public void setThump(int x){
		dmgThump=x;
	}
	public int getThump(){
		return dmgThump;
	}
	
	public void setKickjump(int x){
		dmgKickjump=x;
	}
	public int getKickjump(){
		return dmgKickjump;
	}
	
	public void setKickroll(int x){
		dmgKickroll=x;
	}
	public int getKickroll(){
		return dmgKickroll;
	}
	
	public void setScore(float x){
		score=x;
	}
	public float getScore(){
		return score;
	}
	
	public void setTotalLive(int x){
		totalLive=x;
	}
	public int getTotalLive(){
		return totalLive;
	}
	
	public bool getGround(){
		return grounded;
	}
	
	public void setIsControll(bool x){
		isControll=x;
	}
	public bool getIsControll(){
		return isControll;
	}
	
	/// <summary>
	/// soundBoss decides whether power-up endings and choiLai resume danhTrum or the level's
	/// background track.
	/// </summary>
	public void setSoundBoss(bool x){
		soundBoss=x;
	}
	public bool getSoundBoss(){
		return soundBoss;
	}
	
	static System.Action<GameSparks.Api.Responses.LogEventResponse> xl;
	/// <summary>
	/// Sends the score as a GameSparks "postscore" event and only logs whether the response has
	/// errors.
	/// </summary>
	public void PostScores(int score){
			new GameSparks.Api.Requests.LogEventRequest_postscore()
			.Set_score(score).Send( (response) => {
				if ( response.HasErrors )
				{
					Debug.Log( "Failed" );
				}
				else
				{
					Debug.Log( "Successful" );
				}
			} );
	}
	
	//fb get event
	public void catchEventInvite(){
		// Pauses the game with the invite popup while hp is between 1 and 50, isInvite is true and
		// "Phathien" is 0. The check repeats every frame until a cancel handler clears isInvite.
		if(getHp() < 51 && getHp() > 0 && isInvite && PlayerPrefs.GetInt("Phathien") == 0){	
		popUpInvite[0].SetActive(true);
		Ngui.GetComponent<LV1ButtonController>().notpause = true;
		controll.SetActive(false);
		Time.timeScale = 0;

		}
	}
	
	public void ClickHuyInvite(){
		// Closes the invite popup, resumes time and controls, and clears isInvite so the popup
		// stays closed for this scene.
		popUpInvite[0].SetActive(false);
		Time.timeScale = 1;
	    Ngui.GetComponent<LV1ButtonController>().notpause = false;
		controll.SetActive(true);
		isInvite = false;
	}
	
	public void ClickHuyQC(){
		// Closes the ad popup the same way, and also clears isInvite.
		PopupAdmob.SetActive(false);
		Time.timeScale = 1;
	    Ngui.GetComponent<LV1ButtonController>().notpause = false;
		controll.SetActive(true);
		isInvite = false;
	}
}
