/*
 * Drives a melee boss. Its stats come from the creep row with id 7. On each physics step it picks
 * an animator state from its distance to the player: it idles, chases along x, waits before
 * closing in, or attacks. Animator states are exclusive bools set through enableState. The first
 * child's EdgeCollider2D is the attack hit area, which Move, Hitted and the attack methods switch
 * on and off. Kick, thump and rock triggers subtract damage from hp. When hp reaches zero the boss
 * dies once, drops three gold100 pickups and is destroyed half a second later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

public class Boss1 : MonoBehaviour {
    public int hp, dmg;
    public float speed = 15;
    bool facingLeft = true;
    PlayerController pc;
    RockController rc;
    public GameObject blood, gold100;
   
    float moveX, moveY;
    Animator ani;
    GameObject[] childsG;
    /// <summary>
    /// Animator bool names used by enableState; after each call exactly one of them is true.
    /// </summary>
    string[] state = { "Idle", "Walk", "Attack", "Die", "Hit", "Run" };
    /// <summary>
    /// Set by delayDef after a random 2–4 s wait and never cleared in this class, so the pause
    /// before approaching in the middle band happens once.
    /// </summary>
    bool enable;
    BoxCollider2D bx;
    Sounds soundManager;
    /// <summary>
    /// Keeps the death branch to a single run, even though hp stays at or below zero on later
    /// steps.
    /// </summary>
    bool die;
    // Use this for initialization
    void Start() {
        // Every returned row overwrites hp and dmg, so the last row wins; with no rows the
        // inspector values stay.
        List<EnemyDB> rows = GameObject.Find("GameController").GetComponent<GameController>().db.Query<EnemyDB>("select * from creep where id = '7'");
        foreach (EnemyDB row in rows) {
            setHp(row.hp);
            setDmg(row.dmg);
          
        }
        soundManager = GameObject.Find("SoundManager").GetComponent<Sounds>();
        bx = GetComponent<BoxCollider2D>();
        ani = GetComponent<Animator>();
        moveX = transform.position.x;
        moveY = transform.position.y;
        // Caches the children in hierarchy order; childsG[0] must be the child that carries the
        // attack EdgeCollider2D.
        getChild();
    }

    // Update is called once per frame
    void Update() {



    }
    void FixedUpdate() {
        if (getHp() <= 0 && die ==false) {
            // Stops danhTrum and, unless superman is playing, starts amthanhNen1.
            soundManager.danhTrum.Stop();
            if (!soundManager.superman.isPlaying) {
                soundManager.amthanhNen1.Play();
            }
            // Die clears the animator bools, sets Health to -1 and disables the box collider so no
            // more hit triggers register; the Die bool is set right after.
            Die();
            pc.setSoundBoss(false);
            die = true;
            
            enableState("Die");
            Instantiate(gold100, this.transform.position, gold100.transform.rotation);
            Instantiate(gold100, this.transform.position, gold100.transform.rotation);
            Instantiate(gold100, this.transform.position, gold100.transform.rotation);
            Destroy(this.gameObject, 0.5f);
           
        } else if (getHp() >0 )
        {
            // The player is looked up again on every step and cached in pc, which the trigger
            // handlers and Move also use.
            pc = GameObject.Find("player").GetComponent<PlayerController>();
            // Distance bands: beyond 15 idle, 8–15 chase, 3.5–8 wait then chase, 3.8 or less
            // attack, with chase and attack skipped while Hit is set. The branches are else-if, so
            // a distance of 3.6 lands in the 3.5–8 branch first and attacks start only at 3.5 or
            // closer.
            float d = distance();
            if (d > 15) {
                enableState("Idle");
            } else if (d <= 15 && d > 8 && !ani.GetBool("Hit")) {
                Move();
            } else if (d <= 8 && d > 3.5f && !ani.GetBool("Hit")) {
                // Starts a delayDef on each step until enable becomes true; the boss idles in the
                // meantime.
                if (!enable) {
                    StartCoroutine(delayDef());
                }
                if (enable) {
                    Move();
                } else {
                    enableState("Idle");
                }
            } else if (d <= 3.8f && !ani.GetBool("Hit")) {
                
                enableState("Attack");
               
            }

        }


    }
    public bool getDie() {
        return die;
    }
    /// <summary>
    /// Kick and thump subtract the player's current values. A rock counts only when the boss is not
    /// already in Hit, so one rock cannot land twice during a hit animation.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col) {
        if (col.gameObject.tag == "kick") {
            enableState("Hit");
            setHp(getHp() - pc.getKickjump());
            Instantiate(blood, transform.position, blood.transform.rotation);
        }
        if (col.gameObject.tag == "thump") {
            Instantiate(blood, transform.position, blood.transform.rotation);
           enableState("Hit");
           setHp(getHp() - pc.getThump());
          
        }
        if (col.gameObject.tag == "rock" && !ani.GetBool("Hit")) {
            enableState("Hit");
            Instantiate(blood, transform.position, blood.transform.rotation);

            // rc is refreshed from the colliding object only when some rock-tagged object exists;
            // otherwise the earlier rc is used.
            if (GameObject.FindGameObjectWithTag("rock")) {
                rc = col.gameObject.GetComponent<RockController>();
            }
            setHp(getHp() - rc.getDmg());
           
        }
    }
    void del() {
        Destroy(gameObject);
    }

    /// <summary>
    /// Mirrors the sprite by negating localScale.x and keeps facingLeft in step with it.
    /// </summary>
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
    /// <summary>
    /// Sets the named bool true and every other name in state false; a name that is not in state
    /// clears them all.
    /// </summary>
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
    /// Moves along x only, toward a point 0.2 left of the player, keeping y and pinning z to -4.
    /// With speed 15 and a 0.02 s step, each call moves at most 0.3 units, and MoveTowards never
    /// overshoots.
    /// </summary>
    void Move() {
        enableState("Run");
        childsG[0].GetComponent<EdgeCollider2D>().enabled = false;
        // Faces the player: a boss at or to the right of the player faces left, otherwise right.
        if (transform.position.x >= pc.transform.position.x && !facingLeft) {
            Flip();
        }
        if (transform.position.x < pc.transform.position.x && facingLeft) {
            Flip();
        }
        Vector3 pos = new Vector3(pc.transform.position.x - 0.2f, 0, 0);
        float step = speed *Time.deltaTime;
        Vector3 targ = Vector3.MoveTowards(transform.position, pos, step);
        transform.position = new Vector3(targ.x, transform.position.y, -4);
    }
    void Die() {
        ani.SetBool("Walk", false);
        ani.SetBool("Attack", false);
        ani.SetBool("Hit", false);
        ani.SetBool("Idle", false);
        ani.SetFloat("Health", -1);
        bx.enabled = false;
    }
    void Attack() {
        if (!ani.GetBool("Hit")) {

            enableState("Attack");
            if (transform.position.x >= pc.transform.position.x && !facingLeft) {
                Flip();
            }
            if (transform.position.x < pc.transform.position.x && facingLeft) {
                Flip();
            }

        }
    }
    /// <summary>
    /// StartAttack and Attacked turn the first child's hit collider on and off, so it is live only
    /// during a swing; Hitted also returns the boss to Idle.
    /// </summary>
    void StartAttack() {
        childsG[0].GetComponent<EdgeCollider2D>().enabled = true;
    }
    void Attacked() {
        childsG[0].GetComponent<EdgeCollider2D>().enabled = false;
    }
    void Hitted() {
        enableState("Idle");
        childsG[0].GetComponent<EdgeCollider2D>().enabled = false;
    }
    /// <summary>
    /// Waits one frame, then Attack faces the player and sets Attack unless a hit is playing.
    /// </summary>
    IEnumerator guillotine() {

        yield return new WaitForSeconds(0f);

        Attack();
        StopCoroutine(guillotine());
    }
    /// <summary>
    /// Float Random.Range gives a wait between 2 and 4 seconds, inclusive, before enable is set.
    /// </summary>
    IEnumerator delayDef() {
        float ran = UnityEngine.Random.Range(2f, 4f);
        yield return new WaitForSeconds(ran);
        enable = true;
        StopCoroutine(delayDef());
    }

    /// <summary>
    /// hp may go negative; every check treats zero or less as dead.
    /// </summary>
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
