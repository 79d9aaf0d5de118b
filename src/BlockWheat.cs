/// <summary>
/// Wheat, a crop grown on farmland from its seed (the wheat block item); ripe, it gives ripe wheat (bread is baked
/// from it) and its seed back.
/// </summary>
public class BlockWheat : BlockCrop
{
    public BlockWheat(BlockType type) : base(type, 4, 40, 20)
    {
    }

    public override void GenBlockMesh(MeshGenerator meshGenerator, Map map, int blockX, int blockY, int blockZ, Chunk chunk, int x, int y, int z, byte blockLight)
    {
        meshGenerator.AddCrossFace(chunk, type, blockX, blockY, blockZ, x, y, z, blockLight, chunk.GetBlockMetaData(x, y, z));
    }

    public override int GetDropItem(int metaData)
    {
        if (metaData >= maxMetaData)
        {
            return Item.ripeWheat.id;
        }
        return (int)type;
    }

    public override int GetExtraDropItem(int metaData)
    {
        if (metaData >= maxMetaData)
        {
            return (int)type;
        }
        return -1;
    }
}
