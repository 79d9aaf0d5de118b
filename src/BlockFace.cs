/// <summary>
/// Byte face codes from Top 0 through Extra 5, declared out of numeric order.
/// </summary>
public enum BlockFace : byte
{
	Back = 4,
	Bottom = 2,
	Extra = 5,
	Front = 3,
	Side = 1,
	Top = 0
}
