/*
 * On Start, reads the value column of the Item row with ID '1' and stores it for getHpDb. If
 * several rows come back, the last one wins, and if none do, it stays 0.
 */
using UnityEngine;
using SimpleSQL;
using System.Collections.Generic;

public class Hp : MonoBehaviour
{

		private int hp=0;

		void Start ()
		{
			List<ItemController> items = GameObject.Find ("GameController").GetComponent <GameController> ()
				.db.Query<ItemController> ("select value from Item where ID = '1'");
			foreach (ItemController it in items) {
				setHp(it.value);
			}
		} 

		private void setHp (int x)
		{
				hp = x;
		}

		public int getHpDb ()
		{
				return hp;
		}

}
