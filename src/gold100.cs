/*
 * Loads the value of the Item row with ID '5' on Start into an int score, and getScorce returns it
 * widened to float. It stays 0 when no row matches.
 */
using UnityEngine;
using SimpleSQL;
using System.Collections.Generic;

public class gold100 : MonoBehaviour
{

		private int score=0;

		void Start ()
		{
			List<ItemController> items = GameObject.Find ("GameController").GetComponent <GameController> ()
				.db.Query<ItemController> ("select value from Item where ID = '5'");
			foreach (ItemController it in items) {
				setScorce(it.value);
			}
		} 

		public void setScorce (int x)
		{
				score = x;
		}

		public float getScorce ()
		{
				return score;
		}

}
