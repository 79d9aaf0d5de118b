/*
 * Chair block whose metadata (0..8) picks both its hit box and its facing. Placement accepts any
 * neighbour that can be dug, on any side. A hit turns the chair around by remapping its metadata
 * through indexTransform.
 */
using UnityEngine;

public class BlockChair : Block
{
    /// <summary>
    /// Boxes per metadata as min x,y,z then max x,y,z. 0 is the full cell; 1, 2, 5 and 6 are a
    /// 0.2-thick slab across Z (0.4..0.6); 3, 4, 7 and 8 are the same slab across X.
    /// </summary>
    private float[][] fenceGateAABBOffset;

    public BlockChair(BlockType type) : base(type)
    {
        this.fenceGateAABBOffset = new float[][]
		{
			//方向0面向S
			new float[]
			{
				0f,
				0f,
				0f,
				1f,
				1f,
				1f
			},
			//方向1面向N
			new float[]
			{
				0f,
				0f,
				0.4f,
				1f,
				1f,
				0.6f
			},
			//方向2面向N
			new float[]
			{
				0f,
				0f,
				0.4f,
				1f,
				1f,
				0.6f
			},
			//方向3面向W
			new float[]
			{
				0.4f,
				0f,
				0f,
				0.6f,
				1f,
				1f
			},
			//方向4面向W
			new float[]
			{
				0.4f,
				0f,
				0f,
				0.6f,
				1f,
				1f
			},
			//方向5面向S
			new float[]
			{
				0f,
				0f,
				0.4f,
				1f,
				1f,
				0.6f
			},
			//方向6面向S
			new float[]
			{
				0f,
				0f,
				0.4f,
				1f,
				1f,
				0.6f
			},
			//方向7面向E
			new float[]
			{
				0.4f,
				0f,
				0f,
				0.6f,
				1f,
				1f
			},
			//方向8面向E
			new float[]
			{
				0.4f,
				0f,
				0f,
				0.6f,
				1f,
				1f
			}
		};
    }
    public BlockChair(BlockType type, DiggingType material) : base(type, material)
    {
        this.fenceGateAABBOffset = new float[][]
		{
			//方向0面向S
			new float[]
			{
				0f,
				0f,
				0f,
				1f,
				1f,
				1f
			},
			//方向1面向N
			new float[]
			{
				0f,
				0f,
				0.4f,
				1f,
				1f,
				0.6f
			},
			//方向2面向N
			new float[]
			{
				0f,
				0f,
				0.4f,
				1f,
				1f,
				0.6f
			},
			//方向3面向W
			new float[]
			{
				0.4f,
				0f,
				0f,
				0.6f,
				1f,
				1f
			},
			//方向4面向W
			new float[]
			{
				0.4f,
				0f,
				0f,
				0.6f,
				1f,
				1f
			},
			//方向5面向S
			new float[]
			{
				0f,
				0f,
				0.4f,
				1f,
				1f,
				0.6f
			},
			//方向6面向S
			new float[]
			{
				0f,
				0f,
				0.4f,
				1f,
				1f,
				0.6f
			},
			//方向7面向E
			new float[]
			{
				0.4f,
				0f,
				0f,
				0.6f,
				1f,
				1f
			},
			//方向8面向E
			new float[]
			{
				0.4f,
				0f,
				0f,
				0.6f,
				1f,
				1f
			}
		};
    }

    /// <summary>
    /// Facing after a hit: 0 stays 0, and each of 1..8 swaps with the value four away (1↔5, 2↔6,
    /// 3↔7, 4↔8). The chair flips to the opposite facing while its box stays the same.
    /// </summary>
    public static int[] indexTransform = new int[]{0,5,6,7,8,1,2,3,4 };

    //*** 2015.11.16 can place block at ***
    public override bool CanPlaceBlockAt(Block attachBlock, BlockFromDirection direction)
    {
        return attachBlock.CanDigging();
    }
    public override void GenBlockMesh(MeshGenerator meshGenerator, Map map, int blockX, int blockY, 
                                        int blockZ, Chunk chunk, int x, int y, int z, byte blockLight)
    {
        meshGenerator.AddChair(chunk, blockX, blockY, blockZ, x, y, z, blockLight);
    }
    public override float[] GetAABBOffset(int metaData)
    {
        // metaData has to be 0..8 to index this table.
        return this.fenceGateAABBOffset[metaData];
    }
    public override bool OnHit(AABB hitAABB)
    {
        MonoInstance<AudioManager>.instance.PlayBlockInterface();
        // The hit box position is centerAxis-relative. Adding centerAxis gives the world cell,
        // which is then split into chunk (shift 4) and local (mask 15) coordinates.
        Vector3i blockPos = (Vector3i)hitAABB.getPos();
        blockPos = blockPos + MonoInstance<World>.instance.centerAxis;
        int subChunkX = blockPos.x >> 4;
        int subChunkZ = blockPos.z >> 4;
        int subX = blockPos.x & 15;
        int subY = blockPos.y;
        int subZ = blockPos.z & 15;
        Chunk chunk = MonoInstance<World>.instance.map.GetChunk(subChunkX, subChunkZ);
        int metaData = chunk.GetBlockMetaData(subX, subY, subZ);
        chunk.SetBlockMetaData(subX, subY, subZ, indexTransform[metaData]);
        // The chunk mesh is marked to rebuild with the new facing.
        chunk.markedUpdate = true;
        return true;
    }
}
