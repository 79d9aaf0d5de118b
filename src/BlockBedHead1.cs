/*
 * Head block of a second bed with the same rules as a bed head. It sits only on a solid block
 * below and has a box 0.6 high. It turns to air when digging comes from the side paired with its
 * metadata 1..4, drops nothing, draws with the bed mesh, and skips the night when hit.
 */
using UnityEngine;

//*** 2016.01.21 : 添加新床 ***
public class BlockBedHead1 : Block
{

    /// <summary>
    /// Box as min x,y,z then max x,y,z, here (0,0,0)–(1,0.6,1).
    /// </summary>
    private float[] bedAABBOffset;
    public BlockBedHead1(BlockType type)
        : base(type)
    {
        float[] aabbOffset = new float[6];
        aabbOffset[3] = 1f;
        aabbOffset[4] = 0.6f;
        aabbOffset[5] = 1f;
        this.bedAABBOffset = aabbOffset;
    }

    public BlockBedHead1(BlockType type, DiggingType material)
        : base(type, material)
    {
        float[] aabbOffset = new float[6];
        aabbOffset[3] = 1f;
        aabbOffset[4] = 0.6f;
        aabbOffset[5] = 1f;
        this.bedAABBOffset = aabbOffset;
    }


    public override bool CanPlaceBlockAt(Block attachBlock, BlockFromDirection direction)
    {
        return direction == BlockFromDirection.Down && attachBlock.IsSolid();
    }
    public override DiggingConvertType ConvertAfterDiggingAround(BlockFromDirection direction, int metaData)
    {
        // Pairs: 1 with Forward, 2 Back, 3 Right, 4 Left; anything else returns None.
        if ((metaData == 1 && direction == BlockFromDirection.Forward) || (metaData == 2 && direction == BlockFromDirection.Back) || (metaData == 3 && direction == BlockFromDirection.Right) || (metaData == 4 && direction == BlockFromDirection.Left))
        {
            return DiggingConvertType.Air;
        }
        return DiggingConvertType.None;
    }
    public override void GenBlockMesh(MeshGenerator meshGenerator, Map map, int blockX, int blockY, int blockZ, Chunk chunk, int x, int y, int z, byte blockLight)
    {
        meshGenerator.AddBed(chunk, type, blockX, blockY, blockZ, x, y, z, blockLight);
    }
    public override float[] GetAABBOffset(int metaData)
    {
        return this.bedAABBOffset;
    }
    public override int GetDropItem(int metaData)
    {
        // No item is dropped when this block breaks.
        return -1;
    }
    //*** 2015.11.16 on hit
    public override bool OnHit(AABB hitAABB)
    {
        MonoInstance<World>.instance.SkipNight();
        return true;
    }
}
