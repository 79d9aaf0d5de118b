/*
 * Lower half of a two-cell door. Both halves carry the same metadata. OnHit maps it through the
 * static indexTransform and writes the result to this cell and the cell above. GetAABBOffset folds
 * values 5..8 onto the five-entry box table. Placement needs a solid block directly below, and
 * digging that block turns this one to air.
 */
using UnityEngine;
public class BlockDoorBottom : Block
{
	/// <summary>
	/// Static, so every instance shares one table, built once by the static constructor.
	/// </summary>
	private static float[][] doorAABBOffset;
	public static int[] indexTransform;
	public BlockDoorBottom(BlockType type) : base(type)
	{
	}
	public BlockDoorBottom(BlockType type, DiggingType material) : base(type, material)
	{
	}
	static BlockDoorBottom()
	{
		float[][] offsets = new float[5][];
		float[] offset0;
		offset0 = new float [6];
		offset0 [3] = 1;
		offset0 [4] = 1;
		offset0 [5] = 1;
		offsets[0] = offset0;
		offsets[1] = new float[]
		{
			0,
			0,
			0.9f,
			1,
			1,
			1
		};
		float[] offset2;
		offset2 = new float [6];
		offset2 [3] = 1;
		offset2 [4] = 1;
		offset2 [5] = 0.1f;
		offsets[2] = offset2;
		offsets[3] = new float[]
		{
			0.9f,
			0,
			0,
			1,
			1,
			1
		};
		float[] offset4;
		offset4 = new float [6];
		offset4 [3] = 0.1f;
		offset4 [4] = 1;
		offset4 [5] = 1;
		offsets[4] = offset4;
		BlockDoorBottom.doorAABBOffset = offsets;
		// Keeps 0 and swaps 1↔7, 2↔8, 3↔6 and 4↔5, so two hits restore the value. Unlike the gate,
		// each swap changes the box: 1 uses entry 1 while 7 folds to entry 3, and 2 uses entry 2
		// while 8 folds to entry 4.
		BlockDoorBottom.indexTransform = new int[]
		{
			0,
			7,
			8,
			6,
			5,
			4,
			3,
			1,
			2
		};
	}
	public override bool CanPlaceBlockAt(Block attachBlock, BlockFromDirection direction)
	{
		return direction == BlockFromDirection.Down && attachBlock.IsSolid();
	}
	public override DiggingConvertType ConvertAfterDiggingAround(BlockFromDirection direction, int metaData) {
		if (direction == BlockFromDirection.Down)
		{
			return DiggingConvertType.Air;
		}
		return DiggingConvertType.None;
	}
	public override void GenBlockMesh(MeshGenerator meshGenerator, Map map, int blockX, int blockY, int blockZ, Chunk chunk, int x, int y, int z, byte blockLight)
	{
		meshGenerator.AddDoor(chunk, this.type, blockX, blockY, blockZ, x, y, z, blockLight);
	}
	public override float[] GetAABBOffset(int metaData)
	{
		// Example: 7 becomes 3 and 8 becomes 4. Values below 0 or above 8 fall outside the table
		// and give null.
		if (metaData > 4)
		{
			metaData -= 4;
		}
		if (metaData >= 0 && metaData < BlockDoorBottom.doorAABBOffset.Length)
		{
			return BlockDoorBottom.doorAABBOffset[metaData];
		}
		return null;
	}
	public override bool OnHit(AABB hitAABB)
	{
		MonoInstance<AudioManager>.instance.PlayDoor();
		Vector3i worldPos = (Vector3i)hitAABB.getPos();
		worldPos += MonoInstance<World>.instance.centerAxis;
		int chunkX = worldPos.x >> 4;
		int chunkZ = worldPos.z >> 4;
		int localX = worldPos.x & 15;
		int localY = worldPos.y;
		int localZ = worldPos.z & 15;
		Chunk chunk = MonoInstance<World>.instance.map.GetChunk(chunkX, chunkZ);
		int blockMetaData = chunk.GetBlockMetaData(localX, localY, localZ);
		chunk.SetBlockMetaData(localX, localY, localZ, (byte)BlockDoorBottom.indexTransform[blockMetaData]);
		// Both writes use the value read before the first write, so the two halves receive the
		// same new metadata. The upper cell is in the same chunk because only y changes.
		chunk.SetBlockMetaData(localX, localY + 1, localZ, (byte)BlockDoorBottom.indexTransform[blockMetaData]);
		chunk.markedUpdate = true;
		return true;
	}
}
