/*
 * Runs a paused, multi-page help tutorial. Start fills four item descriptions in Vietnamese or
 * English by L2, then, if Help is 0, opens the tutorial after two seconds, pausing time and hiding
 * controls; thoat closes it and resumes. The next and back methods swap which page is active, and
 * Hien and NotHien store whether to skip it on later starts.
 */
using UnityEngine;
using System.Collections;

public class help_manager : MonoBehaviour {
    public GameObject ngui;
    public GameObject[] huongdan;
    public GameObject control;
	public float duration = 3f;
	public bool skippable = true;

	private float startTime;
	private int hd_ID;
	// Use this for initialization
	void Start () {
        // huongdan needs at least ten entries: 0 is the panel, 1 to 3 the pages, 4 and 5 swap with
        // the Help choice, 6 to 9 the item labels.
        if (PlayerPrefs.GetInt("L2") == 0)
        {
            huongdan[6].GetComponent<UILabel>().text = "Trạng thái vô địch: Mua với giá 800 vàng. Bạn được miễn phí sử dụng 1 lần ở mỗi màn chơi. Trong trạng thái này bạn sẽ không bị nhận sát thương, tiêu diệt kẻ địch nhanh chóng bằng cách chạm vào chúng.";
            huongdan[7].GetComponent<UILabel>().text = "Hồi máu : Mua với giá 400 vàng. Bạn được miễn phí sử dụng 1 lần ở mỗi màn chơi. Bạn được hồi đầy 1 thanh máu khi sử dụng hồi máu.";
            huongdan[8].GetComponent<UILabel>().text = "Trạng thái cuồng công : Mua với giá 500 vàng. Bạn được miễn phí sử dụng 1 lần ở mỗi màn chơi. Bạn được tăng gấp đôi khả năng tấn công khi kích hoạt trạng thái này.";
            huongdan[9].GetComponent<UILabel>().text = "Khiên Phòng thủ: Mua với giá 500 vàng. Bạn được miễn phí sử dụng 1 lần ở mỗi màn chơi. Bạn được tăng khả năng phòng thủ, nhận ít sát thương hơn khi trang bị khiên phòng thủ.";
        }
        else
        {
            huongdan[6].GetComponent<UILabel>().text = "Invincible status : Purchase at 800 gold points. You are free to use one time each level. In this status, you won't get any damaged, and easily defeat enemies only by a touch.";
            huongdan[7].GetComponent<UILabel>().text = "Recovery: Purchase at 400 gold points.  You are free to use one time each level. Use it to restore full one health bar.";
            huongdan[8].GetComponent<UILabel>().text = "Attack boost : Purchase at 500 gold points. You are free to use one time each level. Attack Boosts will increase a character's attack stat.";
            huongdan[9].GetComponent<UILabel>().text = "Defense boost : Purchase at 500 gold points. You are free to use one time each level. Defense Boosts will increase a character's defense stat.";
        }
        // limitAdmob 3 resets Help to 0 and moves to 4, so the forced reshow happens once; the
        // next start sees 4 and skips it.
        if (PlayerPrefs.GetFloat("limitAdmob") == 3)
        {
            PlayerPrefs.SetInt("Help", 0);
            PlayerPrefs.SetFloat("limitAdmob", 4);
        }
        if (PlayerPrefs.GetInt("Help") == 0)
        {
            StartCoroutine(delayHelp());
        }
	}
	public void next1(){
		// hd_ID records the last step reached, which Switch1 reads to choose the next step.
		hd_ID = 1;
		huongdan[1].SetActive(false);
		huongdan[2].SetActive(true);
	}
	public void next2(){
		hd_ID = 2;
		huongdan[3].SetActive(true);
		huongdan[2].SetActive(false);
	}
	public void thoat(){
		hd_ID = 3;
		huongdan[0].SetActive(false);
        control.SetActive(true);
        Time.timeScale = 1;
        ngui.GetComponent<LV1ButtonController>().notpause = false;
	}
    public void back2()
    {
        huongdan[1].SetActive(true);
        huongdan[2].SetActive(false);
    }
    public void back3()
    {
        huongdan[2].SetActive(true);
        huongdan[3].SetActive(false);
    }
    IEnumerator delayHelp()
    {
        // WaitForSeconds counts scaled time, so these two seconds pass only while the game is
        // running.
        yield return new WaitForSeconds(2f);
        Time.timeScale = 0;
        ngui.GetComponent<LV1ButtonController>().notpause = true;
        huongdan[0].SetActive(true);
        huongdan[1].SetActive(true);
        huongdan[2].SetActive(false);
        huongdan[3].SetActive(false);
        control.SetActive(false);
    }

    public void Hien()
    {
        // Help 1 makes later starts skip the tutorial, since Start opens it only when Help is 0.
        PlayerPrefs.SetInt("Help", 1);
        huongdan[5].SetActive(true);
        huongdan[4].SetActive(false);
    }
    public void NotHien()
    {
        PlayerPrefs.SetInt("Help", 0);
        huongdan[5].SetActive(false);
        huongdan[4].SetActive(true);
    }
	// Update is called once per frame
	void Update () {
	}
	void Auto(){
		// Starts Switch1 once more than duration seconds have passed since startTime.
		if (Time.time - startTime > duration) {
			StartCoroutine(Switch1());
		}
	}
	/// <summary>
	/// The checks are separate ifs and each step updates hd_ID, so a call starting at 0 runs next1,
	/// then next2, then thoat in one pass.
	/// </summary>
	IEnumerator Switch1() {
		yield return new WaitForSeconds (2);
		if(hd_ID==0){

			duration = 3f;
			next1();
		}
		if(hd_ID==1){

			duration = 5f;
			next2();
		}
		if(hd_ID==2){

			duration = 5f;
			thoat();
		}
		startTime = Time.time;
	}
}
