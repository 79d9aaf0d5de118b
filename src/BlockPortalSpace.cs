using UnityEngine;

public class BlockPortalSpace : Block
{
    public BlockPortalSpace(BlockType type) : base(type)
    {
    }

    public BlockPortalSpace(BlockType type, Block.DiggingType material) : base(type, material)
    {
    }

    public override void GenBlockMesh(MeshGenerator meshGenerator, Map map, int blockX, int blockY, int blockZ, Chunk chunk, int x, int y, int z, byte blockLight)
    {
        int blockMetaData = map.GetBlockMetaData(blockX, blockY, blockZ);
        Vector3i vector3i = new Vector3i(blockX, blockY, blockZ);
        Vector3i vector3i2 = vector3i - MonoInstance<World>.instance.centerAxis;
        if (blockMetaData == 1)
        {
            MonoInstance<ParticleController>.instance.Create(ParticleType.PortalLight, vector3i,
                new UnityEngine.Vector3(vector3i2.x + 0.5f, vector3i2.y + 1, vector3i2.z + 0.5f));
        }
    }

    public override int GetDropItem(int metaData)
    {
        return -1;
    }
}
