/*
 * Berry bush that sits only on GrassLand or Dirt and turns to air when the block below is dug.
 * Metadata 0 or less is unripe and 1 is ripe: random ticks ripen it, and only a ripe bush gives
 * berries as an extra drop. It draws as crossed faces.
 */
using UnityEngine;

public class BlockBerryTree : Block
{

    /// <summary>
    /// Inset box: 0.1 in from each side and 0.9 high.
    /// </summary>
    private float[] berryTreeAABBOffset;
    public BlockBerryTree(BlockType type)
        : base(type)
    {
        berryTreeAABBOffset = new float[]
		{
			0.1f,
			0f,
			0.1f,
			0.9f,
			0.9f,
			0.9f
		};
    }

    public BlockBerryTree(BlockType type, DiggingType material)
        : base(type, material)
    {
        berryTreeAABBOffset = new float[]
		{
			0.1f,
			0f,
			0.1f,
			0.9f,
			0.9f,
			0.9f
		};
    }

    public override bool CanPlaceBlockAt(Block attachBlock, BlockFromDirection direction)
    {
        return direction == BlockFromDirection.Down && (attachBlock.type == BlockType.GrassLand || attachBlock.type == BlockType.Dirt);
    }
    public override DiggingConvertType ConvertAfterDiggingAround(BlockFromDirection direction, int metaData)
    {
        if (direction == BlockFromDirection.Down)
        {
            return DiggingConvertType.Air;
        }
        return DiggingConvertType.None;
    }
    public override void GenBlockMesh(MeshGenerator meshGenerator, Map map, int blockX, int blockY, int blockZ, Chunk chunk, int x, int y, int z, byte blockLight)
    {
        int blockMetaData = chunk.GetBlockMetaData(x, y, z);
        //*** 2015.11.16 2D blockFace  ***
        meshGenerator.AddCrossFace(chunk, type, blockX, blockY, blockZ, x, y, z, blockLight, blockMetaData);
    }
    public override float[] GetAABBOffset(int metaData)
    {
        return this.berryTreeAABBOffset;
    }
    //*** 2016.12.19 Mod : 添加浆果树的产出 ***
    public override int GetExtraDropItem(int metaData)
	{
		// Only metadata 1 gives Item.berries; −1 means no extra item.
		if(metaData != 1)
			return -1;
		 return Item.berries.id;
	}
	public override bool NeedRandomUpdate()
	{
		return true;
	}
	public override void UpdateTick(World world, Chunk chunk, int x, int y, int z)
	{
		// On each random tick an unripe bush ripens when worldRandom.Next(5) returns 0, and the
		// chunk is flagged to redraw with the new metadata.
		if (chunk.GetBlockMetaData(x, y, z) <= 0 && world.worldRandom.Next(5) == 0)
		{
            chunk.SetBlockMetaData(x, y, z, 1);
			chunk.markedUpdate = true;
		}
	}
}
