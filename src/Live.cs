/*
 * On Start, loads the value of the Item row with ID '2' into live, which getLiveDb returns.
 * Without a matching row the result stays 0, and with several rows the last one wins.
 */
using UnityEngine;
using SimpleSQL;
using System.Collections.Generic;
public class Live : MonoBehaviour
{

		private int live=0;
		

		void Start ()
		{
			List<ItemController> items = GameObject.Find ("GameController").GetComponent <GameController> ()
				.db.Query<ItemController> ("select value from Item where ID = '2'");
			foreach (ItemController it in items) {
				setLive(it.value);
			}
		}

		private void setLive (int x)
		{
				live = x;
		}

		public int getLiveDb ()
		{
				return live;
		}

}
