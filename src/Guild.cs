using UnityEngine;

/// <summary>
/// One of a character's twelve guild slots, indexed by guild number (0 Nomad ... 11 Priest). A
/// guild the character never joined has an empty Name.
/// </summary>
public class Guild {

	public string Name;
	public int Level;
	public int CurrentXP;
	public int PinnedXP;
	public int XpNeededToLevelUp;

	public Guild (string nameGet, int levelGet, int currentXPGet, int pinnedXPGet, int xpNeededGet) {
		Name = nameGet;
		Level = levelGet;
		CurrentXP = currentXPGet;
		PinnedXP = pinnedXPGet;
		XpNeededToLevelUp = xpNeededGet;
	}
}

/// <summary>
/// The stats a character needs to join or level in each guild. Nomad asks nothing; the others ask
/// a little more of the stats they stand for.
/// </summary>
public class Nomad {
	public static int strengthMinimum = 0, intelligenceMinimum = 0, wisdomMinimum = 0, constitutionMinimum = 0, charismaMinimum = 0, dexterityMinimum = 0;
}
public class Warrior {
	public static int strengthMinimum = 12, intelligenceMinimum = 0, wisdomMinimum = 0, constitutionMinimum = 10, charismaMinimum = 0, dexterityMinimum = 0;
}
public class Paladin {
	public static int strengthMinimum = 12, intelligenceMinimum = 0, wisdomMinimum = 11, constitutionMinimum = 0, charismaMinimum = 11, dexterityMinimum = 0;
}
public class Ninja {
	public static int strengthMinimum = 10, intelligenceMinimum = 0, wisdomMinimum = 0, constitutionMinimum = 0, charismaMinimum = 0, dexterityMinimum = 13;
}
public class Druid {
	public static int strengthMinimum = 0, intelligenceMinimum = 0, wisdomMinimum = 12, constitutionMinimum = 0, charismaMinimum = 0, dexterityMinimum = 0;
}
public class Seeker {
	public static int strengthMinimum = 0, intelligenceMinimum = 11, wisdomMinimum = 0, constitutionMinimum = 0, charismaMinimum = 0, dexterityMinimum = 11;
}
public class Thief {
	public static int strengthMinimum = 0, intelligenceMinimum = 0, wisdomMinimum = 0, constitutionMinimum = 0, charismaMinimum = 0, dexterityMinimum = 12;
}
public class Barbarian {
	public static int strengthMinimum = 13, intelligenceMinimum = 0, wisdomMinimum = 0, constitutionMinimum = 12, charismaMinimum = 0, dexterityMinimum = 0;
}
public class Mage {
	public static int strengthMinimum = 0, intelligenceMinimum = 13, wisdomMinimum = 0, constitutionMinimum = 0, charismaMinimum = 0, dexterityMinimum = 0;
}
public class Shaman {
	public static int strengthMinimum = 0, intelligenceMinimum = 0, wisdomMinimum = 13, constitutionMinimum = 0, charismaMinimum = 0, dexterityMinimum = 0;
}
public class Warlock {
	public static int strengthMinimum = 0, intelligenceMinimum = 12, wisdomMinimum = 0, constitutionMinimum = 0, charismaMinimum = 10, dexterityMinimum = 0;
}
public class Priest {
	public static int strengthMinimum = 0, intelligenceMinimum = 0, wisdomMinimum = 12, constitutionMinimum = 0, charismaMinimum = 11, dexterityMinimum = 0;
}
