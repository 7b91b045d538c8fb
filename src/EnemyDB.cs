/*
 * Row shape for creep queries; maps only hp and dmg.
 */
using UnityEngine;
using SimpleSQL;

public class EnemyDB{
	
	[PrimaryKey]
	public int hp{get; set;}
	public int dmg{get; set;}
}
