/*
 * Runs a boxer enemy whose stats come from creep row id 1. Update probes for ground with a circle
 * of radius 2 at groundCheck and passes the result, plus vertical speed while airborne, to the
 * animator. FixedUpdate picks a behaviour from the player's distance: idle when far, face them at
 * mid range, guard and then face them when closer, punch within 1.6 units. Most of these actions
 * happen only while grounded. The first child's EdgeCollider2D is the punch hit area. Death, from
 * damage or an Invicible trigger, drops one gold pickup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

public class BoxingIdle : MonoBehaviour {
    Sounds sound;
    public int hp;
    public int dmg;
    public float speed = 8;
    bool facingLeft = true;
    PlayerController pc;
    RockController rc;
    public GameObject blood,gold;
    float moveX, moveY;
    Animator ani;
    /// <summary>
    /// Animator bool names used by enableState; after each call exactly one of them is true.
    /// </summary>
    string[] state = { "idle", "walk", "attack", "die", "fall", "hit", "defend", "defend2" };
    /// <summary>
    /// Set by Defend2 and cleared by Move and Attack; while it is set, the guard branch does not
    /// call Defend.
    /// </summary>
    bool df2;
    GameObject[] childsG;
    bool enable;
    /// <summary>
    /// Handle to the pending delayDef, so it runs at most once per approach and can be stopped when
    /// the player retreats.
    /// </summary>
    IEnumerator delay;
    BoxCollider2D bx;
    public Transform groundCheck;
    bool grounded = true;
    float radius = 2;
    public LayerMask whatIsLayOut;
    bool die;
    // Use this for initialization
    void Start() {
        sound = GameObject.Find("SoundManager").GetComponent<Sounds>();
        //file du lieu
        List<EnemyDB> rows = GameObject.Find("GameController").GetComponent<GameController>().db.Query<EnemyDB>("select * from creep where id = '1'");
        foreach (EnemyDB row in rows) {
            setHp(row.hp);
            setDmg(row.dmg);
        }
        bx = GetComponent<BoxCollider2D>();
        ani = GetComponent<Animator>();
        moveX = transform.position.x;
        moveY = transform.position.y;
        getChild();
    }

    // Update is called once per frame
    void Update() {
        grounded = Physics2D.OverlapCircle(groundCheck.position, radius, whatIsLayOut);
        ani.SetBool("Ground", grounded);
        // Vspeed is refreshed only while airborne, so it keeps its last value after landing.
        if (!grounded)
            ani.SetFloat("Vspeed", rigidbody2D.velocity.y);


    }
    void FixedUpdate() {
        pc = GameObject.Find("player").GetComponent<PlayerController>();
        float d = distance();
        // die keeps this branch to one run; the object is removed 1.8 s later.
        if (hp <= 0 && !die) {

            Die();
            die = true;
            Instantiate(gold, transform.position, gold.transform.rotation);
            Destroy(this.gameObject, 1.8f);
        } else if (getHp() > 0) {
            ani.SetFloat("health", getHp());
            // The bands are separate ifs that do not overlap; at exactly 1.6 units none of them
            // applies.
            if (d > 13) {
                if (grounded)
                    enableState("idle");
            }
            // Mid range resets the guard: enable is cleared and any pending delayDef is stopped
            // and dropped, so the next close approach guards again.
            if (d > 4 && d <= 13) {
                if (grounded)
                    Move();
                enable = false;
                if (delay != null)
                    StopCoroutine(delay);
                delay = null;
            }
            // For example, on a first approach at 3 units, enable and df2 are false, so the boxer
            // guards and starts one delayDef of 1.8–3.2 s. Once it fires, enable is true and later
            // steps only face the player.
            if (d <= 4 && d > 1.6f) {
                if (!enable && !df2) {
                    Defend();
                    if (delay == null)
                        StartCoroutine(delay = delayDef());
                } else {
                    if (enable)
                        if (grounded)
                            Move();
                }
            }
            // Starts a coroutine on each step while this close; each one calls Attack a frame
            // later.
            if (d < 1.6f) {
                StartCoroutine(box());
            }
        }
    }
    /// <summary>
    /// The hit state is set only while hp is positive before the damage, so a killing blow does not
    /// restart the hit animation; damage applies either way.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col) {
        if (col.gameObject.tag == "kick") {
            if (hp > 0) {
                enableState("hit");
            }
            setHp(getHp() - pc.getKickjump());
            Instantiate(blood, transform.position, blood.transform.rotation);
        }
        if (col.gameObject.tag == "thump") {
            Instantiate(blood, transform.position, blood.transform.rotation);
            if (hp > 0) {
                enableState("hit");
            }
            setHp(getHp() - pc.getThump());
        }
        if (col.gameObject.tag == "rock") {
            Instantiate(blood, transform.position, blood.transform.rotation);
            if (GameObject.FindGameObjectWithTag("rock")) {
                rc = col.gameObject.GetComponent<RockController>();
            }
            if (hp > 0) {
                enableState("hit");
            }
            setHp(getHp() - rc.getDmg());
        }

        // Kills outright: the object is queued for removal at the end of the frame, Die still
        // runs, and one gold drops.
        if (col.gameObject.tag == "Invicible") {
            die = true;
            Destroy(this.gameObject, 0);
            Die();
            Instantiate(gold, transform.position, gold.transform.rotation);
        }
    }

    /// <summary>
    /// Does not translate the boxer: it clears df2, shows idle, turns off the punch collider and
    /// faces the player.
    /// </summary>
    void Move() {
        df2 = false;
        enableState("idle");
        childsG[0].GetComponent<EdgeCollider2D>().enabled = false;
        if (transform.position.x >= pc.transform.position.x && !facingLeft) {
            Flip();
        }
        if (transform.position.x < pc.transform.position.x && facingLeft) {
            Flip();
        }
    }
    void Attack() {
        if (!ani.GetBool("hit")) {
            if (transform.position.x >= pc.transform.position.x && !facingLeft) {
                Flip();
            }
            if (transform.position.x < pc.transform.position.x && facingLeft) {

                Flip();
            }
            df2 = false;
            enableState("attack");
        }
    }
    void StartAttack() {
        childsG[0].GetComponent<EdgeCollider2D>().enabled = true;
    }
    void Attacked() {
        childsG[0].GetComponent<EdgeCollider2D>().enabled = false;
    }
    /// <summary>
    /// The first two checks face the player. The second pair repeats them with &lt;=, which matters
    /// only when both x values are equal, and then the boxer always ends facing right.
    /// </summary>
    void Defend() {
        if (!ani.GetBool("hit")) {
            if (transform.position.x >= pc.transform.position.x && !facingLeft) {
                Flip();
            }
            if (transform.position.x < pc.transform.position.x && facingLeft) {
                Flip();
            }
            if (transform.position.x >= pc.transform.position.x && !facingLeft) {
                Flip();
            }
            if (transform.position.x <= pc.transform.position.x && facingLeft) {
                Flip();
            }
            enableState("defend");

            childsG[0].GetComponent<EdgeCollider2D>().enabled = false;
        }
    }
    void Defend2() {
        if (!ani.GetBool("hit")) {
            df2 = true;
            enableState("defend2");
            childsG[0].GetComponent<EdgeCollider2D>().enabled = false;
        }
    }
    void Hitted() {
        enableState("idle");
        childsG[0].GetComponent<EdgeCollider2D>().enabled = false;
    }
    /// <summary>
    /// Clears the listed bools, sets health to -1, disables the box collider so no further hits
    /// register, and plays endie.
    /// </summary>
    void Die() {
        ani.SetBool("walk", false);
        ani.SetBool("attack", false);
        ani.SetBool("defend", false);
        ani.SetBool("defend2", false);
        ani.SetBool("hit", false);
        ani.SetBool("idle", false);
        ani.SetFloat("health", -1);
        bx.enabled = false;
        sound.endie.Play();
    }
    void Flip() {
        facingLeft = !facingLeft;
        Vector3 scales = transform.localScale;
        scales.x *= -1;
        transform.localScale = scales;
    }
    float distance() {
        return Vector2.Distance(transform.position, pc.transform.position);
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
    void enableState(string sta) {
        for (int i = 0; i < state.Length; i++) {
            if (state[i].Equals(sta)) {
                ani.SetBool(sta, true);
            } else {
                ani.SetBool(state[i], false);
            }
        }
    }
    /// <summary>
    /// Waits one frame, then Attack faces the player and sets attack unless a hit is playing.
    /// </summary>
    IEnumerator box() {

        yield return new WaitForSeconds(0f);

        Attack();
        StopCoroutine(box());
    }
    /// <summary>
    /// Float Random.Range gives a guard pause between 1.8 and 3.2 seconds.
    /// </summary>
    IEnumerator delayDef() {
        float ran = UnityEngine.Random.Range(1.8f, 3.2f);
        yield return new WaitForSeconds(ran);
        enable = true;
        StopCoroutine(delayDef());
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
