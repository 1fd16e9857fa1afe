/*
 * Holds one monster's stats and status values as plain get/set properties with no range checks.
 * The constructor sets a weak default monster, which subclasses in MoreMonsters overwrite field by
 * field.
 */
using UnityEngine;

public class MonsterBase
{
	private string _name;
	private string _alignment;
	private int _portrait;
	private int _life;
	/// <summary>
	/// CurrentLife is separate from Life and nothing here keeps it between 0 and Life; callers must
	/// clamp it themselves.
	/// </summary>
	private int _currentLife; 
	/// <summary>
	/// Level is a float, which allows fractional levels such as the 1.3 used by several subclasses.
	/// </summary>
	private float _level;
	private int _damageMin;
	private int _damageMax;
	private int _dexterity;
	
	/// <summary>
	/// Every status value below starts at 0. Subclasses never set them, so each new monster begins
	/// free of effects.
	/// </summary>
	private float _stunned;
	
	private float _frozen; 
	
	private float _slowed; 
	
	private float _disoriented; 
	private float _taunted; 
	private int _whoTaunted; 
	private int _damageOverTime;
	private int _damageOverTimeCD;
	
	
	public MonsterBase()
	{
		_name = "Unknown";
		_alignment = "Neutral";
		_portrait = 0;
		_life = 5;
		_currentLife = 5; 
		_level = 1; 
		_damageMin = 1;
		_damageMax = 3;
		_dexterity = 5;
		
		_stunned = 0;
		
		_frozen = 0; 
		
		_slowed = 0; 
		
		_disoriented = 0; 
		_taunted = 0; 
		// WhoTaunted starts at -1, unlike the other counters, which start at 0.
		_whoTaunted = -1; 
		_damageOverTime = 0;
		_damageOverTimeCD = 0;
	}
	
	public string Name
	{
       get{ return _name; }
       set{ _name = value;}
    }
	
	public string Alignment
	{
       get{ return _alignment; }
       set{ _alignment = value;}
    }
	
	public int Portrait
	{
       get{ return _portrait; }
       set{ _portrait = value;}
    }
	
	public int Life
	{
       get{ return _life; }
       set{ _life = value;}
    }
	
	public int CurrentLife
	{
       get{ return _currentLife; }
       set{ _currentLife = value;}
    }
	 
	public float Level
	{
       get{ return _level; }
       set{ _level = value;}
    }
	
	public int DamageMin
	{
       get{ return _damageMin; }
       set{ _damageMin = value;}
    }
	
	public int DamageMax
	{
       get{ return _damageMax; }
       set{ _damageMax = value;}
    }
	
	public int Dexterity
	{
       get{ return _dexterity; }
       set{ _dexterity = value;}
    }
	
	
	public float Stunned
	{
       get{ return _stunned; }
       set{ _stunned = value;}
    }

	public float Frozen
	{
       get{ return _frozen; }
       set{ _frozen = value;}
    }

	public float Slowed
	{
       get{ return _slowed; }
       set{ _slowed = value;}
    }
	
	
	public float Disoriented
	{
       get{ return _disoriented; }
       set{ _disoriented = value;}
    }
	
	public float Taunted
	{
       get{ return _taunted; }
       set{ _taunted = value;}
    }
	
	public int WhoTaunted
	{
       get{ return _whoTaunted; }
       set{ _whoTaunted = value;}
    }
	
	public int DamageOverTime
	{
       get{ return _damageOverTime; }
       set{ _damageOverTime = value;}
    }
	
	public int DamageOverTimeCD
	{
       get{ return _damageOverTimeCD; }
       set{ _damageOverTimeCD = value;}
    }
}
