/*
 * Fence gate block that toggles its metadata when hit. GetAABBOffset reads the per-instance
 * nine-entry box table by metadata. OnHit converts the hit box position to chunk and local
 * coordinates, maps the stored metadata through indexTransform, writes it back and sets the
 * chunk's update flag. Drawing is delegated to AddFenceGate. Both tables only cover metadata 0..8.
 */
using UnityEngine;
public class BlockFenceGate : Block
{
	/// <summary>
	/// Built per instance by both constructors with identical values. Entries 1, 2, 5 and 6 share
	/// one shape, and entries 3, 4, 7 and 8 share another.
	/// </summary>
	private float[][] fenceGateAABBOffset;
	/// <summary>
	/// Keeps 0 and swaps each of 1..4 with the value four higher; for example, 3 becomes 7 and 7
	/// becomes 3. Paired values use the same box shape, so a hit changes only the stored value,
	/// never the collision box.
	/// </summary>
	public static int[] indexTransform = new int[]
	{
		0,
		5,
		6,
		7,
		8,
		1,
		2,
		3,
		4
	};
	public BlockFenceGate(BlockType type) : base(type)
	{
		// Entry 0 is zeros followed by ones. The 0.4 and 0.6 values narrow the third and sixth
		// slots in entries 1, 2, 5 and 6, and the first and fourth slots in entries 3, 4, 7 and 8.
		float[][] offsets = new float[9][];
		float[] offset0;
		offset0 = new float [6];
		offset0 [3] = 1;
		offset0 [4] = 1;
		offset0 [5] = 1;
		offsets[0] = offset0;
		float[] offset1;
		offset1 = new float [6];
		offset1 [0] = 0;
		offset1 [1] = 0;
		offset1 [2] = 0.4f;
		offset1 [3] = 1;
		offset1 [4] = 1;
		offset1 [5] = 0.6f;
		offsets[1] = offset1;
		float[] offset2;
		offset2 = new float [6];
		offset2 [0] = 0;
		offset2 [1] = 0;
		offset2 [2] = 0.4f;
		offset2 [3] = 1;
		offset2 [4] = 1;
		offset2 [5] = 0.6f;
		offsets[2] = offset2;
		float[] offset3;
		offset3 = new float [6];
		offset3 [0] = 0.4f;
		offset3 [1] = 0;
		offset3 [3] = 0.6f;
		offset3 [4] = 1;
		offset3 [5] = 1;
		offsets[3] = offset3;
		float[] offset4;
		offset4 = new float [6];
		offset4 [0] = 0.4f;
		offset4 [1] = 0;
		offset4 [3] = 0.6f;
		offset4 [4] = 1;
		offset4 [5] = 1;
		offsets[4] = offset4;
		float[] offset5;
		offset5 = new float [6];
		offset5 [0] = 0;
		offset5 [1] = 0;
		offset5 [2] = 0.4f;
		offset5 [3] = 1;
		offset5 [4] = 1;
		offset5 [5] = 0.6f;
		offsets[5] = offset5;
		float[] offset6;
		offset6 = new float [6];
		offset6 [0] = 0;
		offset6 [1] = 0;
		offset6 [2] = 0.4f;
		offset6 [3] = 1;
		offset6 [4] = 1;
		offset6 [5] = 0.6f;
		offsets[6] = offset6;
		float[] offset7;
		offset7 = new float [6];
		offset7 [0] = 0.4f;
		offset7 [1] = 0;
		offset7 [3] = 0.6f;
		offset7 [4] = 1;
		offset7 [5] = 1;
		offsets[7] = offset7;
		float[] offset8;
		offset8 = new float [6];
		offset8 [0] = 0.4f;
		offset8 [1] = 0;
		offset8 [3] = 0.6f;
		offset8 [4] = 1;
		offset8 [5] = 1;
		offsets[8] = offset8;
		this.fenceGateAABBOffset = offsets;
	}
	/// <summary>
	/// Repeats the other constructor's table; edit both together so every instance gets the same
	/// boxes.
	/// </summary>
	public BlockFenceGate(BlockType type, DiggingType material) : base(type, material)
	{
		float[][] offsets = new float[9][];
		float[] offset0;
		offset0 = new float [6];
		offset0 [3] = 1;
		offset0 [4] = 1;
		offset0 [5] = 1;
		offsets[0] = offset0;
		float[] offset1;
		offset1 = new float [6];
		offset1 [0] = 0;
		offset1 [1] = 0;
		offset1 [2] = 0.4f;
		offset1 [3] = 1;
		offset1 [4] = 1;
		offset1 [5] = 0.6f;
		offsets[1] = offset1;
		float[] offset2;
		offset2 = new float [6];
		offset2 [0] = 0;
		offset2 [1] = 0;
		offset2 [2] = 0.4f;
		offset2 [3] = 1;
		offset2 [4] = 1;
		offset2 [5] = 0.6f;
		offsets[2] = offset2;
		float[] offset3;
		offset3 = new float [6];
		offset3 [0] = 0.4f;
		offset3 [1] = 0;
		offset3 [3] = 0.6f;
		offset3 [4] = 1;
		offset3 [5] = 1;
		offsets[3] = offset3;
		float[] offset4;
		offset4 = new float [6];
		offset4 [0] = 0.4f;
		offset4 [1] = 0;
		offset4 [3] = 0.6f;
		offset4 [4] = 1;
		offset4 [5] = 1;
		offsets[4] = offset4;
		float[] offset5;
		offset5 = new float [6];
		offset5 [0] = 0;
		offset5 [1] = 0;
		offset5 [2] = 0.4f;
		offset5 [3] = 1;
		offset5 [4] = 1;
		offset5 [5] = 0.6f;
		offsets[5] = offset5;
		float[] offset6;
		offset6 = new float [6];
		offset6 [0] = 0;
		offset6 [1] = 0;
		offset6 [2] = 0.4f;
		offset6 [3] = 1;
		offset6 [4] = 1;
		offset6 [5] = 0.6f;
		offsets[6] = offset6;
		float[] offset7;
		offset7 = new float [6];
		offset7 [0] = 0.4f;
		offset7 [1] = 0;
		offset7 [3] = 0.6f;
		offset7 [4] = 1;
		offset7 [5] = 1;
		offsets[7] = offset7;
		float[] offset8;
		offset8 = new float [6];
		offset8 [0] = 0.4f;
		offset8 [1] = 0;
		offset8 [3] = 0.6f;
		offset8 [4] = 1;
		offset8 [5] = 1;
		offsets[8] = offset8;
		this.fenceGateAABBOffset = offsets;
	}
	public override bool CanPlaceBlockAt(Block attachBlock, BlockFromDirection direction)
	{
		// Any block whose CanDigging returns true can hold the gate, from any direction.
		return attachBlock.CanDigging();
	}
	public override void GenBlockMesh(MeshGenerator meshGenerator, Map map, int blockX, int blockY, int blockZ, Chunk chunk, int x, int y, int z, byte blockLight)
	{
		meshGenerator.AddFenceGate(chunk, blockX, blockY, blockZ, x, y, z, blockLight);
	}
	public override float[] GetAABBOffset(int metaData)
	{
		// Indexes without a check, so metadata above 8 throws.
		return this.fenceGateAABBOffset[metaData];
	}
	public override bool OnHit(AABB hitAABB)
	{
		MonoInstance<AudioManager>.instance.PlayBlockInterface();
		// Example: map x = -17 gives chunk -2 and local 15, because >> floors and & 15 keeps the
		// low four bits. y needs no split.
		Vector3i worldPos = (Vector3i)hitAABB.getPos();
		worldPos += MonoInstance<World>.instance.centerAxis;
		int chunkX = worldPos.x >> 4;
		int chunkZ = worldPos.z >> 4;
		int localX = worldPos.x & 15;
		int localY = worldPos.y;
		int localZ = worldPos.z & 15;
		Chunk chunk = MonoInstance<World>.instance.map.GetChunk(chunkX, chunkZ);
		int blockMetaData = chunk.GetBlockMetaData(localX, localY, localZ);
		// The lookup uses the value read before the write. A value outside the table throws before
		// anything is stored.
		chunk.SetBlockMetaData(localX, localY, localZ, (byte)BlockFenceGate.indexTransform[blockMetaData]);
		chunk.markedUpdate = true;
		return true;
	}
}
