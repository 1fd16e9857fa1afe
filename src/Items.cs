/*
 * Holds the full description of one item as a plain object rather than a component: identity and
 * picture, type text, curse and identify flags, six attribute minimums, the bonuses it grants, a
 * guild requirement and a price. The constructor copies each argument into its matching field, and
 * every property just reads or writes one field with no checks, so any value can be changed after
 * creation.
 */
using UnityEngine;

public class Items {
	
	/// <summary>
	/// ID and Picture are plain numbers with no range checks here; what they index is decided
	/// outside this class.
	/// </summary>
	private int		_itemID;
	private int		_itemPicture;
	private string	_itemName;
	private string	_itemType;
	private bool	_itemIsCursed;
	private bool	_itemIsIdentified;


	/// <summary>
	/// Attribute thresholds, kept apart from the Give fields below; this class stores them but
	/// never compares them with any character's stats.
	/// </summary>
	private int		_itemMinimumStrength;
	private int		_itemMinimumIntelligence;
	private int		_itemMinimumWisdom;
	private int		_itemMinimumConstitution;
	private int		_itemMinimumCharisma;
	private int		_itemMinimumDexterity;

	
	/// <summary>
	/// Bonuses the item grants; they are signed ints, so a negative value is stored as given.
	/// </summary>
	private int		_itemGiveStrength;
	private int		_itemGiveIntelligence;
	private int		_itemGiveWisdom;
	private int		_itemGiveConstitution;
	private int		_itemGiveCharisma;
	private int		_itemGiveDexterity;
	private int		_itemGiveArmor;
	private int 	_itemGiveMinimumDamage;
	private int 	_itemGiveMaximumDamage;
	/// <summary>
	/// The only bonus held as a flag rather than an amount.
	/// </summary>
	private bool	_itemGiveSeeInvisible;

	/// <summary>
	/// Guild requirement as a name string plus a level; the class does not interpret either.
	/// </summary>
	private string 	_itemGuildNameRequired;
	private int 	_itemGuildLevelRequired;
	
	private int		_price;
	
	
	/// <summary>
	/// All 25 arguments are positional, and many share the int type, so swapping two of them still
	/// compiles and puts the value in the wrong field.
	/// </summary>
	public Items (int ID,
	              			int picture,
					            string name, 
					            string itemType,
					            bool isCursed,
					            bool isIdentified,

					            int minStrength,
					            int minIntellect,
					            int minWisdom,
					            int minConstitution,
					            int minCharisma,
					            int minDexterity,

					            int giveStrength,
					            int giveIntellect,
					            int giveWisdom,
					            int giveConstitution,
					            int giveCharisma,
					            int giveDexterity,
					            int giveArmor,
					            int giveMinDmg,
					            int giveMaxDmg,
					            bool giveSeeInvisible,

					            string guildNameRequired,
					            int guildLevelsReq,

					            int price
	              ) {
		
		_itemID					=	ID;
		_itemPicture			=	picture;
		_itemName				=	name;
		_itemType				=	itemType;
		_itemIsCursed			=	isCursed;
		_itemIsIdentified		=	isIdentified;

		_itemMinimumStrength	=	minStrength;
		_itemMinimumIntelligence=	minIntellect;
		_itemMinimumWisdom		=	minWisdom;
		_itemMinimumConstitution=	minConstitution;
		_itemMinimumCharisma	=	minCharisma;
		_itemMinimumDexterity	=	minDexterity;

		_itemGiveStrength		=	giveStrength;
		_itemGiveIntelligence	=	giveIntellect;
		_itemGiveWisdom			=	giveWisdom;
		_itemGiveConstitution	=	giveConstitution;
		_itemGiveCharisma		=	giveCharisma;
		_itemGiveDexterity		=	giveDexterity;
		_itemGiveArmor			=	giveArmor;
		// The two damage bounds are stored independently; no ordering between them is imposed
		// here.
		_itemGiveMinimumDamage  =	giveMinDmg;
		_itemGiveMaximumDamage  =	giveMaxDmg;
		_itemGiveSeeInvisible	=	giveSeeInvisible;

		_itemGuildNameRequired	=	guildNameRequired;
		_itemGuildLevelRequired	=	guildLevelsReq;
		
		_price					=	price;
	}
	
	
	public int ID {
		get{
			return _itemID;
		}
		set{
			_itemID = value;
		}
		
	}

	public int Picture {
		get{
			return _itemPicture;
		}
		set{
			_itemPicture = value;
		}
	}

	public string Name {
		get{
			return _itemName;
		}
		set{
			_itemName = value;
		}
	}

	public string Type {
		get{
			return _itemType;
		}
		set{
			_itemType = value;
		}
	}

	public bool IsCursed {
		get{
			return _itemIsCursed;
		}
		set{
			_itemIsCursed = value;
		}
	}

	public bool IsIdentified {
		get{
			return _itemIsIdentified;
		}
		set{
			_itemIsIdentified = value;
		}
	}




	public int MinimumStrength {
		get{
			return _itemMinimumStrength;
		}
		set{
			_itemMinimumStrength = value;
		}
	}

	public int MinimumIntelligence {
		get{
			return _itemMinimumIntelligence;
		}
		set{
			_itemMinimumIntelligence = value;
		}
	}

	public int MinimumWisdom {
		get{
			return _itemMinimumWisdom;
		}
		set{
			_itemMinimumWisdom = value;
		}
	}

	public int MinimumConstitution {
		get{
			return _itemMinimumConstitution;
		}
		set{
			_itemMinimumConstitution = value;
		}
	}

	public int MinimumCharisma {
		get{
			return _itemMinimumCharisma;
		}
		set{
			_itemMinimumCharisma = value;
		}
	}

	public int MinimumDexterity {
		get{
			return _itemMinimumDexterity;
		}
		set{
			_itemMinimumDexterity = value;
		}
	}




	public int GiveStrength {
		get{
			return _itemGiveStrength;
		}
		set{
			_itemGiveStrength = value;
		}
	}

	public int GiveIntelligence {
		get{
			return _itemGiveIntelligence;
		}
		set{
			_itemGiveIntelligence = value;
		}
	}

	public int GiveWisdom {
		get{
			return _itemGiveWisdom;
		}
		set{
			_itemGiveWisdom = value;
		}
	}

	public int GiveConstitution {
		get{
			return _itemGiveConstitution;
		}
		set{
			_itemGiveConstitution = value;
		}
	}

	public int GiveCharisma {
		get{
			return _itemGiveCharisma;
		}
		set{
			_itemGiveCharisma = value;
		}
	}

	public int GiveDexterity {
		get{
			return _itemGiveDexterity;
		}
		set{
			_itemGiveDexterity = value;
		}
	}

	public int GiveArmor {
		get{
			return _itemGiveArmor;
		}
		set{
			_itemGiveArmor = value;
		}
	}

	/// <summary>
	/// Although it shares the Minimum prefix with the attribute thresholds, this reads the damage
	/// bonus field _itemGiveMinimumDamage, not a requirement.
	/// </summary>
	public int MinimumDamage {
		get{
			return _itemGiveMinimumDamage;
		}
		set{
			_itemGiveMinimumDamage = value;
		}
	}
	
	public int MaximumDamage {
		get{
			return _itemGiveMaximumDamage;
		}
		set{
			_itemGiveMaximumDamage = value;
		}
	}

	public bool SeeInvisible {
		get{
			return _itemGiveSeeInvisible;
		}
		set{
			_itemGiveSeeInvisible = value;
		}
	}




	public string GuildNameRequired {
		get{
			return _itemGuildNameRequired;
		}
		set{
			_itemGuildNameRequired = value;
		}
	}

	/// <summary>
	/// Exposes the level passed to the constructor as guildLevelsReq.
	/// </summary>
	public int GuildLeveRequired {
		get{
			return _itemGuildLevelRequired;
		}
		set{
			_itemGuildLevelRequired = value;
		}
	}



	/// <summary>
	/// Price is stored as given; no buy or sell adjustment is applied here.
	/// </summary>
	public int Price {
		get{
			return _price;
		}
		set{
			_price = value;
		}
	}
}
