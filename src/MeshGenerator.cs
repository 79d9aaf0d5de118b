using UnityEngine;

/// <summary>
/// Builds a chunk's mesh data: the vertices, uvs, colours and triangles that Chunk keeps per block material
/// (BlockMaterialHolder texture index) and ChunkGameObject turns into one Mesh each. Normal blocks give the
/// faces that are not hidden by a neighbouring normal block; every other block adds its own shape in GenBlockMesh
/// through the Add* methods. Vertices are chunk-local, colours carry the block tint darkened by the light level.
/// </summary>
public class MeshGenerator
{
    // Face directions, in BlockFromDirection order: Up, Down, Left (-x), Forward (+z), Right (+x), Back (-z).
    private const int UP = 0;
    private const int DOWN = 1;
    private const int LEFT = 2;
    private const int FORWARD = 3;
    private const int RIGHT = 4;
    private const int BACK = 5;

    /// <summary>
    /// Indexed by the face constants above, so these tables and BlockFromDirection must keep the
    /// same order.
    /// </summary>
    private static readonly int[] faceOffsetX = { 0, 0, -1, 0, 1, 0 };
    private static readonly int[] faceOffsetY = { 1, -1, 0, 0, 0, 0 };
    private static readonly int[] faceOffsetZ = { 0, 0, 0, 1, 0, -1 };

    // The face that a front-facing block (Block.HasFrontFace) shows its front on, by its metadata 1..4.
    private static readonly int[] frontFaceOfMeta = { -1, FORWARD, BACK, RIGHT, LEFT };
    private static readonly int[] oppositeFace = { DOWN, UP, RIGHT, BACK, LEFT, FORWARD };

    private static readonly float[] fullBox = { 0f, 0f, 0f, 1f, 1f, 1f };
    private static readonly float[] fencePost = { 0.375f, 0f, 0.375f, 0.625f, 1f, 0.625f };

    // Fence rails by the bits of the fence's metadata: -x, +z, +x, -z.
    private static readonly float[][] fenceRails = new float[][]
    {
        new float[] { 0f, 0.5f, 0.4375f, 0.375f, 0.875f, 0.5625f },
        new float[] { 0.4375f, 0.5f, 0.625f, 0.5625f, 0.875f, 1f },
        new float[] { 0.625f, 0.5f, 0.4375f, 1f, 0.875f, 0.5625f },
        new float[] { 0.4375f, 0.5f, 0f, 0.5625f, 0.875f, 0.375f }
    };

    // Brightness of each light level: every level less is a fifth darker.
    private static readonly float[] lightBrightness = new float[16];

    static MeshGenerator()
    {
        for (int i = 0; i < lightBrightness.Length; i++)
        {
            // Level 15 gives 1, level 14 gives 0.8 and level 0 gives 0.8^15, about 0.035.
            lightBrightness[i] = Mathf.Pow(0.8f, 15 - i);
        }
    }

    public void GenMesh(Chunk chunk)
    {
        // AddQuad only appends and numbers new vertices from genMeshVerticeIndexList, so every
        // build has to start from the chunk's reset buffers.
        chunk.ResetGenMeshData();
        Map map = MonoInstance<World>.instance.map;
        // World block coordinate of the chunk's first column. If SIZE_X_BITS were 4, chunk 3 would
        // start at 48 and chunk -1 at -16, because the shift keeps the sign.
        int chunkBlockX = chunk.chunkX << Chunk.SIZE_X_BITS;
        int chunkBlockZ = chunk.chunkZ << Chunk.SIZE_Z_BITS;
        for (int x = 0; x < Chunk.SIZE_X; x++)
        {
            for (int z = 0; z < Chunk.SIZE_Z; z++)
            {
                for (int y = 0; y < Chunk.SIZE_Y; y++)
                {
                    Block block = chunk.GetBlock(x, y, z);
                    // Air and air walls add no geometry at all.
                    if (block.type == BlockType.Air || block.type == BlockType.AirWall)
                    {
                        continue;
                    }
                    if (block.RenderAsNormalBlock())
                    {
                        // Normal blocks are culled against their neighbours; isGlass is false, so
                        // only normal neighbours hide a face.
                        AddCube(chunk, map, block, chunkBlockX + x, y, chunkBlockZ + z, x, y, z, false);
                    }
                    else
                    {
                        // Every other block draws its own shape through the Add* methods and is
                        // lit by its own cell's light.
                        block.GenBlockMesh(this, map, chunkBlockX + x, y, chunkBlockZ + z, chunk, x, y, z, chunk.GetLightValue(x, y, z));
                    }
                }
            }
        }
    }

    public void AddBed(Chunk chunk, BlockType type, int blockX, int blockY, int blockZ, int x, int y, int z, byte blockLight)
    {
        AddBlockShape(chunk, type, x, y, z, blockLight);
    }

    public void AddChair(Chunk chunk, int blockX, int blockY, int blockZ, int x, int y, int z, byte blockLight)
    {
        AddBlockShape(chunk, chunk.GetBlockType(x, y, z), x, y, z, blockLight);
    }

    public void AddClock(Chunk chunk, int blockX, int blockY, int blockZ, int x, int y, int z, byte blockLight)
    {
        AddBlockShape(chunk, chunk.GetBlockType(x, y, z), x, y, z, blockLight);
    }

    /// <summary>
    /// Two crossed planes seen from both sides (plants, fire); the metadata picks the texture (growth stage).
    /// </summary>
    public void AddCrossFace(Chunk chunk, BlockType type, int blockX, int blockY, int blockZ, int x, int y, int z, byte blockLight, int blockMetaData)
    {
        BlockMaterial material = BlockMaterialHolder.blockMaterials[(int)type];
        if (material == null)
        {
            return;
        }
        int textureIndex = material.textureIndexs[0];
        // Metadata past the last stage shows the last texture instead of reading past the uvs.
        int uvIndex = Mathf.Min(blockMetaData, material.uvs.Length - 1);
        Rect uv = BlockMaterialHolder.GetUVRect(type, uvIndex);
        Color32 color = Shade(Block.blocks[(int)type].ColorMultiplier(GetBiome(chunk, x, z), type), blockLight);
        Vector3 origin = new Vector3(x, y, z);
        // Each diagonal plane is sent twice, the second time with its corners reversed, so it
        // shows from both sides.
        AddQuad(chunk, textureIndex, origin + new Vector3(0f, 0f, 0f), origin + new Vector3(0f, 1f, 0f), origin + new Vector3(1f, 1f, 1f), origin + new Vector3(1f, 0f, 1f), uv, 0f, 1f, 0f, 1f, color);
        AddQuad(chunk, textureIndex, origin + new Vector3(1f, 0f, 1f), origin + new Vector3(1f, 1f, 1f), origin + new Vector3(0f, 1f, 0f), origin + new Vector3(0f, 0f, 0f), uv, 0f, 1f, 0f, 1f, color);
        AddQuad(chunk, textureIndex, origin + new Vector3(0f, 0f, 1f), origin + new Vector3(0f, 1f, 1f), origin + new Vector3(1f, 1f, 0f), origin + new Vector3(1f, 0f, 0f), uv, 0f, 1f, 0f, 1f, color);
        AddQuad(chunk, textureIndex, origin + new Vector3(1f, 0f, 0f), origin + new Vector3(1f, 1f, 0f), origin + new Vector3(0f, 1f, 1f), origin + new Vector3(0f, 0f, 1f), uv, 0f, 1f, 0f, 1f, color);
    }

    public void AddDoor(Chunk chunk, BlockType type, int blockX, int blockY, int blockZ, int x, int y, int z, byte blockLight)
    {
        AddBlockShape(chunk, type, x, y, z, blockLight);
    }

    /// <summary>
    /// A post with a rail towards each side that the fence's metadata bits connect (-x, +z, +x, -z).
    /// </summary>
    public void AddFence(Chunk chunk, int blockX, int blockY, int blockZ, int x, int y, int z, byte blockLight)
    {
        BlockType type = chunk.GetBlockType(x, y, z);
        int metaData = chunk.GetBlockMetaData(x, y, z);
        AddBox(chunk, type, x, y, z, blockLight, fencePost);
        for (int i = 0; i < fenceRails.Length; i++)
        {
            // Bit i adds fenceRails[i]. For example, metadata 5 (bits 0 and 2) gives the -x and +x
            // rails, a straight fence along x.
            if ((metaData & (1 << i)) != 0)
            {
                AddBox(chunk, type, x, y, z, blockLight, fenceRails[i]);
            }
        }
    }

    public void AddFenceGate(Chunk chunk, int blockX, int blockY, int blockZ, int x, int y, int z, byte blockLight)
    {
        AddBlockShape(chunk, chunk.GetBlockType(x, y, z), x, y, z, blockLight);
    }

    public void AddFire(Chunk chunk, int blockX, int blockY, int blockZ, int x, int y, int z, byte blockLight)
    {
        // Fire always shows its first texture, whatever its metadata.
        AddCrossFace(chunk, BlockType.Fire, blockX, blockY, blockZ, x, y, z, blockLight, 0);
    }

    /// <summary>
    /// A cube whose faces show except towards normal blocks and towards glass of the same kind.
    /// </summary>
    public void AddGlass(Chunk chunk, int blockX, int blockY, int blockZ, int x, int y, int z, byte blockLight, BlockType type)
    {
        // isGlass makes a neighbour of the same type hide the face, so joined panes show no inner
        // faces.
        AddCube(chunk, MonoInstance<World>.instance.map, Block.blocks[(int)type], blockX, blockY, blockZ, x, y, z, true);
    }

    public void AddLadder(Chunk chunk, int blockX, int blockY, int blockZ, int x, int y, int z, byte blockLight)
    {
        AddBlockShape(chunk, chunk.GetBlockType(x, y, z), x, y, z, blockLight);
    }

    public void AddLavaFlow(Chunk chunk, int blockX, int blockY, int blockZ, int x, int y, int z, byte blockLight)
    {
        // The surface falls with the decay that the flow has left (its metadata).
        float height = 0.875f * Mathf.Max(1, chunk.GetBlockMetaData(x, y, z)) / Block.lavaStill.maxDecay;
        // Max(1, ...) keeps metadata 0 off a flat surface. If maxDecay were 7, metadata 7 would
        // give 0.875 and metadata 0 would give 0.125.
        AddLiquid(chunk, BlockType.LavaFlow, blockX, blockY, blockZ, x, y, z, blockLight, height);
    }

    public void AddLavaStill(Chunk chunk, int blockX, int blockY, int blockZ, int x, int y, int z, byte blockLight)
    {
        // Still lava stops at 0.875 and leaves a gap under the cell's top.
        AddLiquid(chunk, BlockType.LavaStill, blockX, blockY, blockZ, x, y, z, blockLight, 0.875f);
    }

    /// <summary>
    /// A liquid cell: its faces towards cells that are neither the same liquid nor normal blocks. The surface is at
    /// the given height, or at the top of the cell when the same liquid lies above.
    /// </summary>
    public void AddLiquid(Chunk chunk, BlockType type, int blockX, int blockY, int blockZ, int x, int y, int z, byte blockLight, float height)
    {
        BlockMaterial material = BlockMaterialHolder.blockMaterials[(int)type];
        if (material == null)
        {
            return;
        }
        Map map = MonoInstance<World>.instance.map;
        Block block = Block.blocks[(int)type];
        Block above = GetNeighbor(chunk, map, blockX, blockY, blockZ, x, y, z, UP);
        // With the same liquid above, the surface fills the cell, so a column of liquid shows no
        // steps.
        float top = (above != null && IsSameLiquid(block, above)) ? 1f : height;
        float[] box = new float[] { 0f, 0f, 0f, 1f, top, 1f };
        Color tint = block.ColorMultiplier(GetBiome(chunk, x, z), type);
        for (int face = 0; face < 6; face++)
        {
            Block neighbor = GetNeighbor(chunk, map, blockX, blockY, blockZ, x, y, z, face);
            // Unlike AddCube, a cell outside the loaded map (null) never gets a face here, not
            // even at the top of the world.
            if (neighbor == null || neighbor.RenderAsNormalBlock() || IsSameLiquid(block, neighbor))
            {
                continue;
            }
            byte light = GetNeighborLight(chunk, map, blockX, blockY, blockZ, x, y, z, face, blockLight);
            // Liquids only use the Top, Bottom and Side textures; they have no front.
            AddBoxFace(chunk, material.textureIndexs[0], type, face == UP ? (int)BlockFace.Top : (face == DOWN ? (int)BlockFace.Bottom : (int)BlockFace.Side), face, x, y, z, box, Shade(tint, light));
        }
    }

    public void AddPhoto(Chunk chunk, int blockX, int blockY, int blockZ, int x, int y, int z, byte blockLight)
    {
        AddBlockShape(chunk, chunk.GetBlockType(x, y, z), x, y, z, blockLight);
    }

    /// <summary>
    /// A box inside the block's cell, given as {minX, minY, minZ, maxX, maxY, maxZ} in 0..1 (the form of
    /// Block.GetAABBOffset), with all six faces.
    /// </summary>
    public void AddBox(Chunk chunk, BlockType type, int x, int y, int z, byte blockLight, float[] aabbOffset)
    {
        BlockMaterial material = BlockMaterialHolder.blockMaterials[(int)type];
        if (material == null || aabbOffset == null)
        {
            return;
        }
        Block block = Block.blocks[(int)type];
        Color32 color = Shade(block.ColorMultiplier(GetBiome(chunk, x, z), type), blockLight);
        // Front and back textures follow the metadata just as on cubes.
        int frontFace = GetFrontFace(chunk, block, x, y, z);
        for (int face = 0; face < 6; face++)
        {
            // No culling: all six faces are added even where neighbours cover them.
            AddBoxFace(chunk, material.textureIndexs[0], type, GetUVIndex(chunk, block, x, y, z, face, frontFace), face, x, y, z, aabbOffset, color);
        }
    }

    private void AddBlockShape(Chunk chunk, BlockType type, int x, int y, int z, byte blockLight)
    {
        AddBox(chunk, type, x, y, z, blockLight, Block.blocks[(int)type].GetAABBOffset(chunk.GetBlockMetaData(x, y, z)));
    }

    private void AddCube(Chunk chunk, Map map, Block block, int blockX, int blockY, int blockZ, int x, int y, int z, bool isGlass)
    {
        BlockMaterial material = BlockMaterialHolder.blockMaterials[block.blockID];
        if (material == null)
        {
            return;
        }
        Color tint = block.ColorMultiplier(GetBiome(chunk, x, z), block.type);
        int frontFace = GetFrontFace(chunk, block, x, y, z);
        for (int face = 0; face < 6; face++)
        {
            // Outside the loaded map only the top of the world is open.
            Block neighbor = GetNeighbor(chunk, map, blockX, blockY, blockZ, x, y, z, face);
            // Glass also hides faces towards glass of its own type, while other see-through blocks
            // leave them open.
            bool isOpen = neighbor == null ? (face == UP && blockY == Chunk.SIZE_Y - 1) : !(neighbor.RenderAsNormalBlock() || (isGlass && neighbor.type == block.type));
            if (!isOpen)
            {
                continue;
            }
            // The face takes the light of the cell it looks into, so a face against a dark cell is
            // drawn dark.
            byte light = GetNeighborLight(chunk, map, blockX, blockY, blockZ, x, y, z, face, chunk.GetLightValue(x, y, z));
            // Blocks without hasColor take the biome tint only on their top; their other faces are
            // only darkened by light.
            Color faceTint = (block.blockProperty.hasColor || face == UP) ? tint : Color.white;
            AddBoxFace(chunk, material.textureIndexs[0], block.type, GetUVIndex(chunk, block, x, y, z, face, frontFace), face, x, y, z, fullBox, Shade(faceTint, light));
        }
    }

    /// <summary>
    /// One face of a box, its corners listed clockwise as seen from outside (bottom-left first), with the part of
    /// the texture that the face covers.
    /// </summary>
    private void AddBoxFace(Chunk chunk, int textureIndex, BlockType type, int uvIndex, int face, int x, int y, int z, float[] box, Color32 color)
    {
        float x0 = x + box[0];
        float y0 = y + box[1];
        float z0 = z + box[2];
        float x1 = x + box[3];
        float y1 = y + box[4];
        float z1 = z + box[5];
        Rect uv = BlockMaterialHolder.GetUVRect(type, uvIndex);
        switch (face)
        {
            case UP:
                // The uv range is the box's extent on the face's two axes, mirrored where the
                // face's left runs against the axis. A smaller box therefore shows the matching
                // part of the texture instead of the whole texture squeezed; the fence post's top
                // shows u 0.375..0.625.
                AddQuad(chunk, textureIndex, new Vector3(x0, y1, z0), new Vector3(x0, y1, z1), new Vector3(x1, y1, z1), new Vector3(x1, y1, z0), uv, box[0], box[3], box[2], box[5], color);
                break;
            case DOWN:
                AddQuad(chunk, textureIndex, new Vector3(x0, y0, z1), new Vector3(x0, y0, z0), new Vector3(x1, y0, z0), new Vector3(x1, y0, z1), uv, box[0], box[3], 1f - box[5], 1f - box[2], color);
                break;
            case LEFT:
                AddQuad(chunk, textureIndex, new Vector3(x0, y0, z1), new Vector3(x0, y1, z1), new Vector3(x0, y1, z0), new Vector3(x0, y0, z0), uv, 1f - box[5], 1f - box[2], box[1], box[4], color);
                break;
            case FORWARD:
                AddQuad(chunk, textureIndex, new Vector3(x1, y0, z1), new Vector3(x1, y1, z1), new Vector3(x0, y1, z1), new Vector3(x0, y0, z1), uv, 1f - box[3], 1f - box[0], box[1], box[4], color);
                break;
            case RIGHT:
                AddQuad(chunk, textureIndex, new Vector3(x1, y0, z0), new Vector3(x1, y1, z0), new Vector3(x1, y1, z1), new Vector3(x1, y0, z1), uv, box[2], box[5], box[1], box[4], color);
                break;
            case BACK:
                AddQuad(chunk, textureIndex, new Vector3(x0, y0, z0), new Vector3(x0, y1, z0), new Vector3(x1, y1, z0), new Vector3(x1, y0, z0), uv, box[0], box[3], box[1], box[4], color);
                break;
        }
    }

    /// <summary>
    /// Appends a quad to the chunk's buffers of one material; u0..u1 and v0..v1 are the part of the texture rect
    /// that it shows.
    /// </summary>
    private void AddQuad(Chunk chunk, int textureIndex, Vector3 bottomLeft, Vector3 topLeft, Vector3 topRight, Vector3 bottomRight, Rect uv, float u0, float u1, float v0, float v1, Color32 color)
    {
        // The first new vertex's number, which must stay equal to the number of vertices already
        // in this material's buffer.
        int index = chunk.genMeshVerticeIndexList[textureIndex];
        chunk.verticeMap[textureIndex].Add(bottomLeft);
        chunk.verticeMap[textureIndex].Add(topLeft);
        chunk.verticeMap[textureIndex].Add(topRight);
        chunk.verticeMap[textureIndex].Add(bottomRight);

        // Kept a little inside the rect so that the neighbouring textures of the atlas do not bleed in.
        float left = uv.x + 0.001f + (uv.width - 0.002f) * u0;
        // With uv.width 0.0625 the face spans 0.0605, starting 0.001 in from the rect's left.
        float right = uv.x + 0.001f + (uv.width - 0.002f) * u1;
        float bottom = uv.y + 0.001f + (uv.height - 0.002f) * v0;
        float top = uv.y + 0.001f + (uv.height - 0.002f) * v1;
        chunk.uvMap[textureIndex].Add(new Vector2(left, bottom));
        chunk.uvMap[textureIndex].Add(new Vector2(left, top));
        chunk.uvMap[textureIndex].Add(new Vector2(right, top));
        chunk.uvMap[textureIndex].Add(new Vector2(right, bottom));

        chunk.colorMap[textureIndex].Add(color);
        chunk.colorMap[textureIndex].Add(color);
        chunk.colorMap[textureIndex].Add(color);
        chunk.colorMap[textureIndex].Add(color);

        // Two triangles, (0,1,2) and (2,3,0). Their clockwise order seen from outside is what
        // Unity treats as the front, so reversing the corners turns a face inwards.
        chunk.indeiceMap[textureIndex].Add(index);
        chunk.indeiceMap[textureIndex].Add(index + 1);
        chunk.indeiceMap[textureIndex].Add(index + 2);
        chunk.indeiceMap[textureIndex].Add(index + 2);
        chunk.indeiceMap[textureIndex].Add(index + 3);
        chunk.indeiceMap[textureIndex].Add(index);
        // Four vertices were added, so the next quad starts four further on.
        chunk.genMeshVerticeIndexList[textureIndex] = index + 4;
    }

    private Biome GetBiome(Chunk chunk, int x, int z)
    {
        return Biome.biomeList[chunk.GetBiomeAt(x, z)];
    }

    /// <summary>
    /// The face that shows the block's front, or -1 for blocks without one.
    /// </summary>
    private int GetFrontFace(Chunk chunk, Block block, int x, int y, int z)
    {
        // The metadata first: most blocks have none, and HasFrontFace is slow.
        int metaData = chunk.GetBlockMetaData(x, y, z);
        // Only metadata 1..4 maps to a face; frontFaceOfMeta[0] is never read.
        if (metaData < 1 || metaData >= frontFaceOfMeta.Length || !block.HasFrontFace())
        {
            return -1;
        }
        // For example, metadata 3 puts the front on RIGHT (+x).
        return frontFaceOfMeta[metaData];
    }

    /// <summary>
    /// The block at the neighbouring cell on the given face, or null when that cell is outside the loaded map.
    /// </summary>
    private Block GetNeighbor(Chunk chunk, Map map, int blockX, int blockY, int blockZ, int x, int y, int z, int face)
    {
        int nx = x + faceOffsetX[face];
        int ny = y + faceOffsetY[face];
        int nz = z + faceOffsetZ[face];
        // Above the top or below the bottom of the world there is no block.
        if (ny < 0 || ny >= Chunk.SIZE_Y)
        {
            return null;
        }
        // Inside this chunk the block is read directly; only cells across a chunk border go
        // through the map, in world coordinates.
        if (nx >= 0 && nx < Chunk.SIZE_X && nz >= 0 && nz < Chunk.SIZE_Z)
        {
            return chunk.GetBlock(nx, ny, nz);
        }
        return map.GetBlock(blockX + faceOffsetX[face], blockY + faceOffsetY[face], blockZ + faceOffsetZ[face]);
    }

    /// <summary>
    /// The light level of the cell that a face looks into (the block's own level when that cell is not loaded).
    /// </summary>
    private byte GetNeighborLight(Chunk chunk, Map map, int blockX, int blockY, int blockZ, int x, int y, int z, int face, byte blockLight)
    {
        int nx = x + faceOffsetX[face];
        int ny = y + faceOffsetY[face];
        int nz = z + faceOffsetZ[face];
        // Beyond the world's height the block's own light stands in.
        if (ny < 0 || ny >= Chunk.SIZE_Y)
        {
            return blockLight;
        }
        if (nx >= 0 && nx < Chunk.SIZE_X && nz >= 0 && nz < Chunk.SIZE_Z)
        {
            return chunk.GetLightValue(nx, ny, nz);
        }
        int worldX = blockX + faceOffsetX[face];
        int worldZ = blockZ + faceOffsetZ[face];
        // An unloaded neighbour also falls back to the block's own light rather than reading the
        // map.
        if (!map.IsBlockExist(worldX, ny, worldZ))
        {
            return blockLight;
        }
        return map.GetBlockLightValue(worldX, ny, worldZ);
    }

    /// <summary>
    /// Which texture of the block a face shows: top, bottom, side, or front and back for blocks that face the
    /// player (a burning furnace shows its lit front), the wet top for watered farmland.
    /// </summary>
    private int GetUVIndex(Chunk chunk, Block block, int x, int y, int z, int face, int frontFace)
    {
        int uvCount = BlockMaterialHolder.blockMaterials[block.blockID].uvs.Length;
        int uvIndex = (int)BlockFace.Side;
        if (face == UP)
        {
            uvIndex = (int)BlockFace.Top;
            // Watered farmland (non-zero metadata) shows its wet top from the Front slot, when the
            // material has one.
            if (block.type == BlockType.FarmLand && chunk.GetBlockMetaData(x, y, z) != 0 && uvCount > (int)BlockFace.Front)
            {
                uvIndex = (int)BlockFace.Front;
            }
        }
        else if (face == DOWN)
        {
            uvIndex = (int)BlockFace.Bottom;
        }
        else if (face == frontFace)
        {
            uvIndex = (int)BlockFace.Front;
            // While the converter at this block is processing, a furnace or oven shows its Extra
            // texture (lit front).
            if ((block.type == BlockType.Furnance || block.type == BlockType.Oven) && uvCount > (int)BlockFace.Extra)
            {
                Vector3i pos = new Vector3i((chunk.chunkX << Chunk.SIZE_X_BITS) + x, y, (chunk.chunkZ << Chunk.SIZE_Z_BITS) + z);
                if (MonoInstance<World>.instance.itemConverterCtrl.IsConverterProcessing(pos))
                {
                    uvIndex = (int)BlockFace.Extra;
                }
            }
        }
        else if (frontFace >= 0 && face == oppositeFace[frontFace])
        {
            uvIndex = (int)BlockFace.Back;
        }
        // When the material has fewer textures than the slot asks for, Side is used, or 0 when
        // even Side is missing; a one-texture block always uses 0.
        if (uvIndex >= uvCount)
        {
            uvIndex = uvCount > (int)BlockFace.Side ? (int)BlockFace.Side : 0;
        }
        return uvIndex;
    }

    private bool IsSameLiquid(Block liquid, Block other)
    {
        // Any two waters or any two lavas count as the same liquid, so still and flowing cells
        // join without faces between them.
        return (liquid.IsWater() && other.IsWater()) || (liquid.IsLava() && other.IsLava());
    }

    private Color32 Shade(Color tint, byte light)
    {
        // light must be 0..15, the range of lightBrightness. Alpha is kept as it is.
        float brightness = lightBrightness[light];
        return new Color(tint.r * brightness, tint.g * brightness, tint.b * brightness, tint.a);
    }
}
