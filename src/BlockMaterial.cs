using UnityEngine;

/// <summary>
/// Holds one texture index and one UV rectangle per distinct face, in matching slots.
/// </summary>
public class BlockMaterial
{
	public int[] textureIndexs;

	public Rect[] uvs;

	/// <summary>
	/// The count sets both arrays' length; entries start at 0 and empty rectangles.
	/// </summary>
	public BlockMaterial(int differentFacesCount)
	{
		textureIndexs = new int[differentFacesCount];
		uvs = new Rect[differentFacesCount];
	}
}
