/*
 * Row type for weapon queries exposing dmg, plus a component that holds a damage value.
 */
using UnityEngine;
using SimpleSQL;

public class WeaponDB
{
	
	[PrimaryKey]
	public int dmg{get;set;}
}
public class Weapons:MonoBehaviour
{
	private int dmg;
		
	public Weapons ()
	{
		dmg = 0;
	}
	
	public void setDmg (int x)
	{
			dmg = x;	
	}
	
	public int getDmg ()
	{
			return dmg;	
	}
}
