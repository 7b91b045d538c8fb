using UnityEngine;
using SimpleSQL;

public class ltl
{
	// Setup a primary key for this DB table (or collection)
	[PrimaryKey]
	
	public int hp {get;set;}
	public int kickjump {get;set;}
	public int kickroll {get;set;}
	public int thump {get;set;}
	public int score {get;set;}
	public int Lives {get;set;}
	public int maxLive {get;set;}
	public int Level{get;set;}
	
}
