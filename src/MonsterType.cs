/*
 * Describes one encounter group of up to three monster types. Each type has a name string, a
 * count, and two temporary values, and the group also has an alive flag, a spawn time, a chest
 * flag and an array of grid coordinates. The constructor copies every argument and allocates
 * monsterLocations with numberOfLocations entries, all (0,0), for callers to fill in. The
 * properties are plain get/set with no validation and no link between the counts and the number of
 * locations.
 */
using UnityEngine;

public class MonsterType
{
	/// <summary>
	/// coords is a struct, so monsterLocations[i].locationX = x writes straight into the array
	/// element; copying an element to a local variable and changing that copy does not change the
	/// array.
	/// </summary>
	public struct coords
	{
		public int locationX;
		public int locationY;
	}
	
	/// <summary>
	/// This is a public field whose length is fixed by the constructor; storing more locations
	/// means assigning a new array.
	/// </summary>
	public coords[] monsterLocations;
	
	private string _type1;
	private int _type1HowMany;
	private int _type1HowManyTemporary;
	private int _type1CurrentLifeTemporary;
	
	private string _type2;
	private int _type2HowMany;
	private int _type2HowManyTemporary;
	private int _type2CurrentLifeTemporary;
	
	private string _type3;
	private int _type3HowMany;
	private int _type3HowManyTemporary;
	private int _type3CurrentLifeTemporary;
	
	private bool _alive;
	private System.DateTime _spawnTime;
	
	private bool _isChest;
	
	
	
	/// <summary>
	/// The arguments come in three groups of four per type (name, count, temporary count, temporary
	/// life), followed by Alive, numberOfLocations, spawnTime and isThereChest. Many of them are
	/// ints, so the compiler will not catch two values passed in the wrong order.
	/// </summary>
	public MonsterType(string type1, int type1HowMany, int type1HowManyTemporary, int type1CurrentLifeTemporary, 
		string type2, int type2HowMany, int type2HowManyTemporary, int type2CurrentLifeTemporary,
		string type3, int type3HowMany, int type3HowManyTemporary, int type3CurrentLifeTemporary, bool Alive, 
		int numberOfLocations, System.DateTime spawnTime, bool isThereChest)
	{
		this._type1 = type1;
		this._type1HowMany = type1HowMany;
		this._type1HowManyTemporary = type1HowManyTemporary;
		this._type1CurrentLifeTemporary = type1CurrentLifeTemporary;
		
		this._type2 = type2;
		this._type2HowMany = type2HowMany; 
		this._type2HowManyTemporary = type2HowManyTemporary;
		this._type2CurrentLifeTemporary = type2CurrentLifeTemporary;
		
		this._type3 = type3;
		this._type3HowMany = type3HowMany;
		this._type3HowManyTemporary = type3HowManyTemporary;
		this._type3CurrentLifeTemporary = type3CurrentLifeTemporary;
		
		this._alive = Alive;
		this._spawnTime = spawnTime;
		
		// A negative numberOfLocations makes the array allocation throw OverflowException; a value
		// of 0 gives an empty array.
		monsterLocations = new coords[numberOfLocations]; 
		this._isChest = isThereChest;
	}
	
	public string Type1
	{
       get{ return _type1; }
       set{ _type1 = value;}
    }
	
	public int Type1HowMany
	{
       get{ return _type1HowMany; }
       set{ _type1HowMany = value;}
    }
	
	public int Type1HowManyTemporary
	{
       get{ return _type1HowManyTemporary; }
       set{ _type1HowManyTemporary = value;}
    }
	
	public int Type1CurrentLifeTemporary
	{
       get{ return _type1CurrentLifeTemporary; }
       set{ _type1CurrentLifeTemporary = value;}
    }
	
	
	public string Type2
	{
       get{ return _type2; }
       set{ _type2 = value;}
    }
	
	public int Type2HowMany
	{
       get{ return _type2HowMany; }
       set{ _type2HowMany = value;}
    }
	
	public int Type2HowManyTemporary
	{
       get{ return _type2HowManyTemporary; }
       set{ _type2HowManyTemporary = value;}
    }
	
	public int Type2CurrentLifeTemporary
	{
       get{ return _type2CurrentLifeTemporary; }
       set{ _type2CurrentLifeTemporary = value;}
    }
	
	
	public string Type3
	{
       get{ return _type3; }
       set{ _type3 = value;}
    }
	
	public int Type3HowMany
	{
       get{ return _type3HowMany; }
       set{ _type3HowMany = value;}
    }
	
	public int Type3CurrentLifeTemporary
	{
       get{ return _type3CurrentLifeTemporary; }
       set{ _type3CurrentLifeTemporary = value;}
    }
	
	public int Type3HowManyTemporary
	{
       get{ return _type3HowManyTemporary; }
       set{ _type3HowManyTemporary = value;}
    }
	
	public bool Alive
	{
       get{ return _alive; }
       set{ _alive = value;}
    }
	
	public System.DateTime SpawnTime
	{
       get{ return _spawnTime; }
       set{ _spawnTime = value;}
    }
	
	public bool IsChest
	{
       get{ return _isChest; }
       set{ _isChest = value;}
    }	
}
