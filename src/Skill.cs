/*
 * A plain data record for one skill: icon index, name, rank, cooldown, duration, and the six
 * attribute values required to use it. It has no behaviour of its own, and other code reads and
 * updates its public fields.
 */
using UnityEngine;

public class Skill {

	public int icon;
	public string name;
	public int rank;
	public float cd;
	public float cdContor;
	public bool cdContorStarted;

	public float howMuchDoesItLast;
	public float howMuchDoesItLastCD;

	public int strengthRequired;
	public int intelligenceRequired;
	public int wisdomRequired;
	public int constitutionRequired;
	public int charismaRequired;
	public int dexterityRequired;

	/// <summary>
	/// Every new skill starts at rank 1 with cdContor and howMuchDoesItLastCD at zero and
	/// cdContorStarted false. The constructor sets only what the caller passes: cooldown, duration
	/// and requirements.
	/// </summary>
	public Skill (int iconGet, string nameGet, float cdGet, int strengthReqGet, int intelligenceReqGet, int wisdomReqGet, int constitutionReqGet, int charismaReqGet, int dexterityReqGet, float howMuchDoesItLastGet) {
		icon = iconGet;
		name = nameGet;
		rank = 1;
		cd = cdGet;
		cdContor = 0;
		cdContorStarted = false;
		howMuchDoesItLast = howMuchDoesItLastGet;
		howMuchDoesItLastCD = 0;
		strengthRequired = strengthReqGet;
		intelligenceRequired = intelligenceReqGet;
		wisdomRequired = wisdomReqGet;
		constitutionRequired = constitutionReqGet;
		charismaRequired = charismaReqGet;
		dexterityRequired = dexterityReqGet;
	}
}
