using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The lasting particle effects that blocks show in the world (the light over an active portal): one for each block
/// position, kept while the block stays as it was when the effect was made.
/// </summary>
public class ParticleController : MonoInstance<ParticleController>
{
    private class BlockParticle
    {
        public ParticleType type;
        public ParticleSystem particle;
        public BlockType blockType;
        public int blockMetaData;
    }

    /// <summary>
    /// At most one effect per block position; Create on a known position only moves it.
    /// </summary>
    private Dictionary<Vector3i, BlockParticle> blockParticles = new Dictionary<Vector3i, BlockParticle>();

    /// <summary>
    /// Stopped, inactive effects, reused by type instead of being destroyed.
    /// </summary>
    private List<BlockParticle> freeParticles = new List<BlockParticle>();

    /// <summary>
    /// Kept between frames so Update does not allocate a new list each frame.
    /// </summary>
    private List<Vector3i> goneBlocks = new List<Vector3i>();

    /// <summary>
    /// Shows the effect of the block at blockPosition (world block coordinates) at position (scene coordinates);
    /// asked again for the same block, it only moves the effect there.
    /// </summary>
    public void Create(ParticleType type, Vector3i blockPosition, Vector3 position)
    {
        BlockParticle blockParticle;
        if (!blockParticles.TryGetValue(blockPosition, out blockParticle))
        {
            blockParticle = Take(type);
            Map map = MonoInstance<World>.instance.map;
            // A snapshot of the block: once its type or metadata differs, Update releases the
            // effect.
            blockParticle.blockType = map.GetBlockType(blockPosition.x, blockPosition.y, blockPosition.z);
            blockParticle.blockMetaData = map.GetBlockMetaData(blockPosition.x, blockPosition.y, blockPosition.z);
            blockParticles.Add(blockPosition, blockParticle);
            blockParticle.particle.Play();
        }
        blockParticle.particle.transform.position = position;
    }

    private BlockParticle Take(ParticleType type)
    {
        // The first free effect of the same type is reused; otherwise a new GameObject is made
        // under this controller.
        for (int i = 0; i < freeParticles.Count; i++)
        {
            if (freeParticles[i].type == type)
            {
                BlockParticle blockParticle = freeParticles[i];
                freeParticles.RemoveAt(i);
                blockParticle.particle.gameObject.SetActive(true);
                return blockParticle;
            }
        }
        GameObject particleObject = new GameObject(type.ToString());
        particleObject.transform.parent = transform;
        BlockParticle newParticle = new BlockParticle();
        newParticle.type = type;
        newParticle.particle = particleObject.AddComponent<ParticleSystem>();
        return newParticle;
    }

    private void Update()
    {
        Map map = MonoInstance<World>.instance.map;
        // Positions are gathered first and removed afterwards, because removing from a Dictionary
        // while enumerating it throws.
        goneBlocks.Clear();
        foreach (KeyValuePair<Vector3i, BlockParticle> pair in blockParticles)
        {
            Vector3i pos = pair.Key;
            if (!map.IsBlockExist(pos.x, pos.y, pos.z) || map.GetBlockType(pos.x, pos.y, pos.z) != pair.Value.blockType || map.GetBlockMetaData(pos.x, pos.y, pos.z) != pair.Value.blockMetaData)
            {
                goneBlocks.Add(pos);
            }
        }
        for (int i = 0; i < goneBlocks.Count; i++)
        {
            BlockParticle blockParticle = blockParticles[goneBlocks[i]];
            blockParticle.particle.Stop();
            // Deactivated and pooled, not destroyed, so Take can reuse it.
            blockParticle.particle.gameObject.SetActive(false);
            blockParticles.Remove(goneBlocks[i]);
            freeParticles.Add(blockParticle);
        }
    }
}
