/// <summary>
/// Makes a reed based on BlockFlower whose hitbox is inset 0.1 on the sides and 0.8 tall, the same
/// for every metadata value.
/// </summary>
public class BlockReed : BlockFlower
{
	private float[] reedAABBOffset;

	public BlockReed(BlockType type) : base(type)
	{
		reedAABBOffset = new float[6]
		{
			0.1f,
			0f,
			0.1f,
			0.9f,
			0.8f,
			0.9f
		};
	}

	public BlockReed(BlockType type, Block.DiggingType material) : base(type, material)
	{
		reedAABBOffset = new float[6]
		{
			0.1f,
			0f,
			0.1f,
			0.9f,
			0.8f,
			0.9f
		};
	}

	public override float[] GetAABBOffset(int metaData)
	{
		return reedAABBOffset;
	}
}
