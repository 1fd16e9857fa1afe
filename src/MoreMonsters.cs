/*
 * Defines 39 monster kinds as MonsterBase subclasses whose constructors only overwrite the base
 * stats with fixed values. C# runs the MonsterBase constructor first, so the fields none of them
 * set (status timers, damage over time and WhoTaunted) keep the base defaults of 0 and -1. Every
 * class sets CurrentLife equal to Life, so a new monster starts at full health, and DamageMin
 * never exceeds DamageMax. The classes fall into three stat bands, with lives of 7 to 20, 40 to
 * 100, and 210 to 5000.
 */
using UnityEngine;

public class Ant : MonsterBase
{
	/// <summary>
	/// Ant has the lowest Life of all, 7, and with DamageMin equal to DamageMax it always deals
	/// exactly 1.
	/// </summary>
	public Ant()
	{
		Name = "Ant";
		Alignment = "Neutral";
		Portrait = 3; 
		Life = 7;
		CurrentLife = 7;
		Level = 1; 
		DamageMin = 1;
		DamageMax = 1;
		Dexterity = 8;
	}
}

public class Bat : MonsterBase
{
	public Bat()
	{
		Name = "Bat";
		// Bat is the only kind with Alignment "Good"; every other kind is "Neutral" or "Evil".
		Alignment = "Good";
		Portrait = 8;
		Life = 11;
		CurrentLife = 11;
		Level = 1.3f;
		DamageMin = 1;
		DamageMax = 2;
		Dexterity = 15;
	}
}

public class Bear : MonsterBase
{
	public Bear()
	{
		Name = "Bear";
		Alignment = "Neutral";
		Portrait = 2;
		Life = 15;
		CurrentLife = 15;
		Level = 2;
		DamageMin = 1;
		DamageMax = 3;
		Dexterity = 15;
	}
}

public class Dwarf : MonsterBase
{
	public Dwarf()
	{
		Name = "Dwarf";
		Alignment = "Neutral";
		Portrait = 4;
		Life = 15;
		CurrentLife = 15;
		Level = 2.3f;
		DamageMin = 2;
		DamageMax = 3;
		Dexterity = 10;
	}
}

public class Gargoyle : MonsterBase
{
	public Gargoyle()
	{
		Name = "Gargoyle";
		// Gargoyle is one of five "Evil" kinds, all in the first band (Gargoyle, Mummie, Rogue,
		// Skeleton, Snake). Every kind in the later bands is "Neutral".
		Alignment = "Evil";
		Portrait = 6;
		Life = 17;
		CurrentLife = 17;
		Level = 3;
		DamageMin = 2;
		DamageMax = 4;
		Dexterity = 20;
	}
}

public class Goblin : MonsterBase
{
	public Goblin()
	{
		Name = "Goblin";
		Alignment = "Neutral";
		// First-band portraits run from 0 to 12, each used once within that band; later bands
		// reuse 0, 1 and 4.
		Portrait = 1;
		Life = 12;
		CurrentLife = 12;
		Level = 1.3f;
		DamageMin = 1;
		DamageMax = 2;
		Dexterity = 10;
	}
}

public class Mummie : MonsterBase
{
	public Mummie()
	{
		Name = "Mummie";
		Alignment = "Evil";
		Portrait = 7;
		Life = 19;
		CurrentLife = 19;
		Level = 2.5f;
		DamageMin = 4;
		DamageMax = 6;
		Dexterity = 10;
	}
}

public class Rogue : MonsterBase
{
	public Rogue()
	{
		Name = "Rogue";
		Alignment = "Evil";
		Portrait = 12;
		Life = 15;
		CurrentLife = 15;
		Level = 1.6f;
		DamageMin = 2;
		DamageMax = 3;
		Dexterity = 20;
	}
}

public class Skeleton : MonsterBase
{
	public Skeleton()
	{
		Name = "Skeleton";
		Alignment = "Evil";
		Portrait = 9;
		Life = 12;
		CurrentLife = 12;
		Level = 1.3f;
		DamageMin = 1;
		DamageMax = 2;
		Dexterity = 10;
	}
}

public class Slime : MonsterBase
{
	public Slime()
	{
		Name = "Slime";
		Alignment = "Neutral";
		Portrait = 10;
		// Slime has the most Life in the first band, 20, yet only Level 1, so Level is set on its
		// own and not derived from Life.
		Life = 20;
		CurrentLife = 20;
		Level = 1;
		DamageMin = 1;
		DamageMax = 1;
		Dexterity = 10;
	}
}

public class Snake : MonsterBase
{
	public Snake()
	{
		Name = "Snake";
		Alignment = "Evil";
		Portrait = 11;
		Life = 12;
		CurrentLife = 12;
		Level = 2.4f;
		DamageMin = 3;
		DamageMax = 4;
		Dexterity = 18;
	}
}

public class Spider : MonsterBase
{
	public Spider()
	{
		Name = "Spider";
		Alignment = "Neutral";
		Portrait = 0;
		Life = 10;
		CurrentLife = 10;
		Level = 1;
		DamageMin = 1;
		DamageMax = 1;
		Dexterity = 8;
	}
}

public class Wolf : MonsterBase
{
	public Wolf()
	{
		Name = "Wolf";
		Alignment = "Neutral";
		Portrait = 5;
		Life = 12;
		CurrentLife = 12;
		Level = 1.8f;
		DamageMin = 1;
		DamageMax = 2;
		Dexterity = 20;
	}
}

public class BlackSlime : MonsterBase
{
	public BlackSlime()
	{
		// Name may contain a space where the class name has none (Black Slime, BlackSlime), so the
		// Name string and the type name cannot stand in for each other.
		Name = "Black Slime";
		Alignment = "Neutral";
		// Second-band portraits are 13 to 24, each used once.
		Portrait = 18;
		// Black Slime has the most Life in the second band, 100, and a fixed hit of 3.
		Life = 100;
		CurrentLife = 100;
		Level = 3;
		DamageMin = 3;
		DamageMax = 3;
		Dexterity = 10;
	}
}

public class CaveBear : MonsterBase
{
	public CaveBear()
	{
		Name = "Cave Bear";
		Alignment = "Neutral";
		Portrait = 14;
		Life = 70;
		CurrentLife = 70;
		Level = 3.6f;
		DamageMin = 3;
		DamageMax = 5;
		Dexterity = 13;
	}
}

public class Crawler : MonsterBase
{
	public Crawler()
	{
		Name = "Crawler";
		Alignment = "Neutral";
		Portrait = 19;
		Life = 60;
		CurrentLife = 60;
		Level = 3.6f;
		DamageMin = 3;
		DamageMax = 6;
		Dexterity = 18;
	}
}

public class Cyclops : MonsterBase
{
	public Cyclops()
	{
		Name = "Cyclops";
		Alignment = "Neutral";
		Portrait = 20;
		Life = 80;
		CurrentLife = 80;
		Level = 5.6f;
		DamageMin = 4;
		DamageMax = 6;
		Dexterity = 13;
	}
}

public class DarkElf : MonsterBase
{
	public DarkElf()
	{
		Name = "Dark Elf";
		Alignment = "Neutral";
		Portrait = 22;
		Life = 50;
		CurrentLife = 50;
		Level = 5.3f;
		DamageMin = 3;
		DamageMax = 5;
		Dexterity = 20;
	}
}

public class Golem : MonsterBase
{
	public Golem()
	{
		Name = "Golem";
		Alignment = "Neutral";
		Portrait = 21;
		Life = 90;
		CurrentLife = 90;
		// Golem has the highest Level in the second band, 6, and its widest damage range, 5 to 8.
		Level = 6;
		DamageMin = 5;
		DamageMax = 8;
		Dexterity = 11;
	}
}

public class GrayWolf : MonsterBase
{
	public GrayWolf()
	{
		Name = "Gray Wolf";
		Alignment = "Neutral";
		Portrait = 23;
		Life = 50;
		CurrentLife = 50;
		Level = 4.6f;
		DamageMin = 2;
		DamageMax = 5;
		Dexterity = 20;
	}
}

public class Kobold : MonsterBase
{
	public Kobold()
	{
		Name = "Kobold";
		Alignment = "Neutral";
		Portrait = 24;
		Life = 60;
		CurrentLife = 60;
		Level = 3.3f;
		DamageMin = 2;
		DamageMax = 5;
		Dexterity = 14;
	}
}

public class LargeBat : MonsterBase
{
	public LargeBat()
	{
		Name = "Large Bat";
		Alignment = "Neutral";
		Portrait = 16;
		Life = 40;
		CurrentLife = 40;
		Level = 3;
		DamageMin = 2;
		DamageMax = 5;
		Dexterity = 20;
	}
}

public class Orc : MonsterBase
{
	public Orc()
	{
		Name = "Orc";
		Alignment = "Neutral";
		Portrait = 13;
		Life = 70;
		CurrentLife = 70;
		Level = 3.3f;
		DamageMin = 4;
		DamageMax = 6;
		Dexterity = 15;
	}
}

public class Scavenger : MonsterBase
{
	public Scavenger()
	{
		Name = "Scavenger";
		Alignment = "Neutral";
		Portrait = 17;
		Life = 60;
		CurrentLife = 60;
		Level = 4.3f;
		DamageMin = 3;
		DamageMax = 5;
		Dexterity = 20;
	}
}

public class Zombie : MonsterBase
{
	public Zombie()
	{
		Name = "Zombie";
		Alignment = "Neutral";
		Portrait = 15;
		Life = 80;
		CurrentLife = 80;
		Level = 4;
		DamageMin = 4;
		DamageMax = 7;
		Dexterity = 10;
	}
}

public class Centipede : MonsterBase
{
	public Centipede()
	{
		Name = "Centipede";
		Alignment = "Neutral";
		// Third-band portraits are 25 to 35 plus the reused 0, 1 and 4.
		Portrait = 27;
		Life = 240;
		CurrentLife = 240;
		Level = 6.6f;
		DamageMin = 4;
		DamageMax = 7;
		Dexterity = 16;
	}
}

public class Demon : MonsterBase
{
	public Demon()
	{
		Name = "Demon";
		Alignment = "Neutral";
		Portrait = 31;
		Life = 540;
		CurrentLife = 540;
		Level = 10;
		DamageMin = 8;
		DamageMax = 12;
		Dexterity = 14;
	}
}

public class DreySpider : MonsterBase
{
	public DreySpider()
	{
		Name = "Drey Spider";
		Alignment = "Neutral";
		// Drey Spider shares portrait 0 with Spider, so a portrait index alone does not identify
		// the kind.
		Portrait = 0;
		Life = 210;
		CurrentLife = 210;
		Level = 6;
		DamageMin = 3;
		DamageMax = 6;
		Dexterity = 18;
	}
}

public class Firagon : MonsterBase
{
	public Firagon()
	{
		Name = "Firagon";
		Alignment = "Neutral";
		Portrait = 28;
		Life = 420;
		CurrentLife = 420;
		Level = 8;
		DamageMin = 5;
		DamageMax = 8;
		Dexterity = 18;
	}
}

public class Ghost : MonsterBase
{
	public Ghost()
	{
		Name = "Ghost";
		Alignment = "Neutral";
		Portrait = 29;
		Life = 300;
		CurrentLife = 300;
		Level = 7.6f;
		DamageMin = 4;
		DamageMax = 7;
		Dexterity = 25;
	}
}

public class GoblinFighter : MonsterBase
{
	public GoblinFighter()
	{
		Name = "Goblin Fighter";
		Alignment = "Neutral";
		Portrait = 34;
		Life = 390;
		CurrentLife = 390;
		Level = 8.5f;
		DamageMin = 6;
		DamageMax = 8;
		Dexterity = 25;
	}
}

public class GoblinGuard : MonsterBase
{
	public GoblinGuard()
	{
		Name = "Goblin Guard";
		Alignment = "Neutral";
		// Goblin Guard reuses Goblin's portrait 1 while having 35 times its Life (420 against 12).
		Portrait = 1;
		Life = 420;
		CurrentLife = 420;
		Level = 8.5f;
		DamageMin = 5;
		DamageMax = 7;
		Dexterity = 17;
	}
}

public class GoblinShaman : MonsterBase
{
	public GoblinShaman()
	{
		Name = "Goblin Shaman";
		Alignment = "Neutral";
		Portrait = 33;
		Life = 360;
		CurrentLife = 360;
		Level = 9;
		DamageMin = 4;
		DamageMax = 5;
		Dexterity = 22;
	}
}

public class Munsae : MonsterBase
{
	public Munsae()
	{
		Name = "Munsae";
		Alignment = "Neutral";
		Portrait = 25;
		Life = 300;
		CurrentLife = 300;
		Level = 7;
		DamageMin = 5;
		DamageMax = 7;
		Dexterity = 12;
	}
}

public class Ogre : MonsterBase
{
	public Ogre()
	{
		Name = "Ogre";
		Alignment = "Neutral";
		Portrait = 30;
		Life = 480;
		CurrentLife = 480;
		Level = 9.5f;
		DamageMin = 6;
		DamageMax = 9;
		Dexterity = 12;
	}
}

public class TheNecromancer : MonsterBase
{
	public TheNecromancer()
	{
		Name = "The Necromancer";
		Alignment = "Neutral";
		Portrait = 35;
		// The Necromancer far exceeds every other kind, with Life 5000 against the next highest,
		// Demon's 540, Level 30 and damage 20 to 40.
		Life = 5000;
		CurrentLife = 5000;
		Level = 30;
		DamageMin = 20;
		DamageMax = 40;
		Dexterity = 30;
	}
}

public class Troll : MonsterBase
{
	public Troll()
	{
		Name = "Troll";
		Alignment = "Neutral";
		Portrait = 26;
		Life = 360;
		CurrentLife = 360;
		Level = 7.3f;
		DamageMin = 6;
		DamageMax = 9;
		Dexterity = 13;
	}
}

public class TwistedDwarf : MonsterBase
{
	public TwistedDwarf()
	{
		Name = "Twisted Dwarf";
		Alignment = "Neutral";
		// Twisted Dwarf reuses Dwarf's portrait 4.
		Portrait = 4;
		Life = 270;
		CurrentLife = 270;
		Level = 6.3f;
		DamageMin = 5;
		DamageMax = 8;
		Dexterity = 15;
	}
}

public class Yeti : MonsterBase
{
	public Yeti()
	{
		Name = "Yeti";
		Alignment = "Neutral";
		Portrait = 32;
		Life = 310;
		CurrentLife = 310;
		// Yeti shares Level 9.5 with Ogre but has less Life (310 against 480) and a higher damage
		// ceiling (10 against 9).
		Level = 9.5f;
		DamageMin = 6;
		DamageMax = 10;
		Dexterity = 10;
	}
}
