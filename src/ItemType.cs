/// <summary>
/// Equipment slots, used as indices into a character's EqupedItems. The second ring slot is 7.
/// </summary>
public enum ItemType {
	Hat = 0,
	Armor = 1,
	Potion1 = 2,
	Boots = 3,
	Potion2 = 4,
	Cape = 5,
	Ring = 6,
	Scroll1 = 7,
	Necklace = 8,
	Weapon = 9,
	Shield = 10
}
