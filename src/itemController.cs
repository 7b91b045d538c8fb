using UnityEngine;
using SimpleSQL;

/// <summary>
/// A row type filled by SimpleSQL queries; value is marked as the primary key.
/// </summary>
public class ItemController
{

	public ItemController ()
	{
	}

	[PrimaryKey]
	public int value { get; set; }

	public int Life  { get; set; }

	public int Hp { get; set; }

}
