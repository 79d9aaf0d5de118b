using UnityEngine;

/// <summary>
/// Makes the portal interior, which draws no mesh and drops nothing. While rebuilding its chunk it
/// spawns a portal-light particle when its metadata is 1.
/// </summary>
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
        Vector3i worldPos = new Vector3i(blockX, blockY, blockZ);
        // Subtracting centerAxis turns world coordinates into scene coordinates for placing the
        // particle.
        Vector3i scenePos = worldPos - MonoInstance<World>.instance.centerAxis;
        if (blockMetaData == 1)
        {
            // The particle is keyed by world position and sits at the centre of the block's top
            // face.
            MonoInstance<ParticleController>.instance.Create(ParticleType.PortalLight, worldPos,
                new UnityEngine.Vector3(scenePos.x + 0.5f, scenePos.y + 1, scenePos.z + 0.5f));
        }
    }

    public override int GetDropItem(int metaData)
    {
        return -1;
    }
}
