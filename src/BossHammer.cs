/*
 * Controls a hammer boss that does not move. Each frame it turns to face the player and picks a
 * state from their distance. Stats come from creep row id 8. Beyond 20 units it idles, between 4
 * and 20 it screams, and within 4 it attacks; the first child's EdgeCollider2D, its hit area, is
 * switched off whenever it leaves attack range. Kick, thump and an object named vong1 subtract hp;
 * at zero it plays its death state once and is destroyed after 1.5 s. Scream uses the shared timer
 * to spawn tooth projectiles at most once every three seconds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

public class BossHammer : MonoBehaviour {
    Sounds sound;
    Sounds soundManager;
    public int hp;
    public int dmg;
    RockController rc;
    public Transform posScream;
    
    public GameObject Tooth;
    Animator anima;
    public GameObject blood;
    PlayerController pc;
    /// <summary>
    /// Holds the four teeth spawned by one Scream volley; each volley overwrites it.
    /// </summary>
    GameObject[] go = new GameObject[4];
    GameObject[] childsG;
    /// <summary>
    /// Seconds accumulated in Update while alive; Scream fires only once this reaches 3 and then
    /// resets it to 0.
    /// </summary>
    float timer;
    public SimpleSQL.SimpleSQLManager db;
    /// <summary>
    /// Allows one vong1 hit per approach: it is cleared after a vong1 hit and set again only while
    /// the player is beyond 4 units.
    /// </summary>
    bool numcollision = true;
    bool die;
    public bool facingLeft = true;
    string[] state = { "Idle", "Attack", "Die", "Hit", "Scream" };
    // Use this for initialization
    void Start () {
	    sound = GameObject.Find("SoundManager").GetComponent<Sounds>();
        die = false ;
        soundManager = GameObject.Find("SoundManager").GetComponent<Sounds>();
        getChild();
        anima = GetComponent<Animator>();
        pc = GameObject.Find("player").GetComponent<PlayerController>();
        //file du lieu
        List<EnemyDB> rows = GameObject.Find("GameController").GetComponent<GameController>().db.Query<EnemyDB>("select * from creep where id = '8'");
        foreach (EnemyDB row in rows) {
            setDmg(row.dmg);
            setHp(row.hp);
        }
       
    }

    // Update is called once per frame
    void Update() {
        // Faces the player: at or to the right of the player it faces left, otherwise right.
        if (transform.position.x >= pc.transform.position.x && !facingLeft) {
            Flip();
        }
        if (transform.position.x < pc.transform.position.x && facingLeft) {

            Flip();
        }
        // die keeps this branch to a single run; the object is removed 1.5 s later.
        if (getHp() <= 0 && !die) {
            
            soundManager.danhTrum.Stop();
            if (!soundManager.superman.isPlaying) {
                soundManager.amthanhNen3.Play();
            }
            die = true;
            pc.setSoundBoss(false);
            endAttack();
            enableState("Die");
            Destroy(this.gameObject, 1.5f);
        } else if( getHp() > 0 ) {
            timer += Time.deltaTime;
            float distane = Distane();
            // Bands are checked top to bottom and all are skipped while Hit is set. For example,
            // at 12 units the hit collider is disabled, Scream is set and a vong1 hit is re-armed.
            if (distane > 20 && !anima.GetBool("Hit")) {
                endAttack();
                enableState("Idle");
                numcollision = true;
            } else if (distane > 4 && distane <= 20 && !anima.GetBool("Hit")) {
                endAttack();
                enableState("Scream");
                numcollision = true;

            } else if (distane <= 4 && !anima.GetBool("Hit")) {

                enableState("Attack");

            }
    }

    }
    void OnTriggerEnter2D(Collider2D col) {
        if (col.gameObject.tag == "kick") {

            enableState("Hit");
            setHp(getHp() - pc.getKickjump());
            Instantiate(blood, transform.position, blood.transform.rotation);
        }
        if (col.gameObject.tag == "thump") {
            
            enableState("Hit");
            Instantiate(blood, transform.position, blood.transform.rotation);
            setHp(getHp() - pc.getThump());
        }
       // Matches vong1 by name, not by tag; rc comes from the colliding object only when some
       // rock-tagged object exists.
       if(col.gameObject.name == "vong1" && numcollision) {
            Instantiate(blood, transform.position, blood.transform.rotation);
            if (GameObject.FindGameObjectWithTag("rock")) {
                rc = col.gameObject.GetComponent<RockController>();
            }
            enableState("Hit");
           
            setHp(getHp() - rc.getDmg());
            numcollision = false;
        }
    }
    float Distane() {
        return Vector2.Distance(transform.position, pc.transform.position);
    }
    void Flip() {
        facingLeft = !facingLeft;
        Vector3 scales = transform.localScale;
        scales.x *= -1;
        transform.localScale = scales;
    }
    /// <summary>
    /// Sets the named bool true and every other name in state false.
    /// </summary>
    void enableState(string sta) {
        for (int i = 0; i < state.Length; i++) {
            if (state[i].Equals(sta)) {
                anima.SetBool(sta, true);
            } else {
                anima.SetBool(state[i], false);
            }
        }
    }
    void StartAttack() {
        childsG[0].GetComponent<EdgeCollider2D>().enabled = true;
    }
    void endAttack() {
        childsG[0].GetComponent<EdgeCollider2D>().enabled = false;
    }
    /// <summary>
    /// Removes the boss at once, unlike the delayed Destroy in Update.
    /// </summary>
    void Die() {
        endAttack();
        Destroy(gameObject);

    }
    void Hitted() {
        enableState("Idle");
    }
    void getChild() {
        Transform[] childs = new Transform[transform.childCount];
        childsG = new GameObject[transform.childCount];
        int idx = 0;
        foreach (Transform child in transform) {
            childs[idx] = child;
            childsG[idx] = child.gameObject;
            idx++;
        }
    }
    /// <summary>
    /// Plays hummer on every call but spawns teeth only when timer is at least 3: four at
    /// posScream, 0.2 s apart. A tooth flies left when the boss faces left; otherwise it is flipped
    /// and sent right. facingLeft is read for each tooth, so a turn mid-volley sends the later
    /// teeth the other way.
    /// </summary>
    IEnumerator Scream() {

        sound.hummer.Play();
        if (timer >= 3) {
            timer = 0;
            for (int i = 0; i < 4; i++) {
                go[i] = Instantiate(Tooth, posScream.position, Tooth.transform.rotation) as GameObject;
                ToothController tc = go[i].GetComponent<ToothController>();
                if (facingLeft) {
                    tc.leftFly();
                } else {
                    tc.Flip();
                    tc.rightFly();
                }
                yield return new WaitForSeconds(0.2f);
            }
        }


    }

    public void setHp(int x) {
        hp = x;
    }
    public int getHp() {
        return hp;
    }
    public void setDmg(int x) {
        dmg = x;
    }
    public int getDmg() {
        return dmg;
    }
}
