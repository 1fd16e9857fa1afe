/// <summary>
/// Equipment slots, used as indices into a character's EqupedItems.
/// </summary>
public enum ItemType {
	Hat = 0,
	Armor = 1,
	Legs = 2,
	Boots = 3,
	Hands = 4,
	Cape = 5,
	Ring = 6,
	Ring2 = 7,
	Necklace = 8,
	Weapon = 9,
	Shield = 10
}
