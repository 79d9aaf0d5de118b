/// <summary>
/// Animal kinds numbered 0–18, bracketed by NULL_START at -1 and NULL_END at 19.
/// </summary>
public enum AnimalType : int
{
	NULL_START = -1,
	alpaca,
	tiger,
	hag,
	mummy,
	duck,
	wolf,
	horse,
	snowman,
	cow,
	pig,
	spider,
	vampire,
	werewolf,
	dragon,
	cock,
	hen,
	skeleton,
	pumpkin,
	unicorn,
	NULL_END
}
