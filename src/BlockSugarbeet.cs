/// <summary>
/// Sugarbeet, a crop grown on farmland from its seed (the sugarbeet block item); ripe, it gives a ripe sugarbeet
/// and its seed back.
/// </summary>
public class BlockSugarbeet : BlockCrop
{
    public BlockSugarbeet(BlockType type) : base(type, 2, 60, 30)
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
            return Item.ripeSugarbeet.id;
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
