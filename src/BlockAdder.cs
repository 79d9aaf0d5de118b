/*
 * Places the selected block type next to, or into, the block a ray hit. AddBlockAt turns the hit
 * point into world cell coordinates and works out which face was struck. It then runs a chain of
 * checks and returns false at the first one that fails: the cell must exist, must not overlap the
 * player or any entity, must pass per-type rules, and must have a neighbour the block can attach
 * to. After that it writes metadata and type into the chunk, adds partner cells for doors and
 * two-cell furniture, updates lighting and fence connections, and flags the touched chunks for
 * rebuild. ChangeCurrentBlockType sets the type that later calls place.
 */
using System.Collections.Generic;
using UnityEngine;
using BlockFromDirection = Block.BlockFromDirection;

public class BlockAdder
{
    private Map map;
    private World world;
    /// <summary>
    /// Type placed by AddBlockAt; it starts as GrassLand and changes only through
    /// ChangeCurrentBlockType.
    /// </summary>
    private BlockType addBlockType = BlockType.GrassLand;

    public BlockAdder(World _world,Map _map)
    {
        this.world = _world;
        this.map = _map;
    }

    /// <summary>
    /// Metadata stored for a directional block, indexed like blockAdjacentOffset by the side where
    /// the attached neighbour lies; attaching to the neighbour below (index 1) stores 5.
    /// </summary>
    private static int[] blockAdjacentMetaData = { 6, 5, 4, 2, 3, 1 };
    /// <summary>
    /// Unit steps to the six neighbours: 0 up, 1 down, 2 −X, 3 +Z, 4 +X, 5 −Z. Within 2..5, sides
    /// two apart are opposite, which the fence code below relies on.
    /// </summary>
    private static Vector3i[] blockAdjacentOffset = 
    {
        new Vector3i(0,1,0),
        new Vector3i(0,-1,0),
        new Vector3i(-1,0,0),
        new Vector3i(0,0,+1),
        new Vector3i(+1,0,0),
        new Vector3i(0,0,-1)
    };
    /// <summary>
    /// One-based bit number for vine metadata, indexed like blockAdjacentOffset.
    /// </summary>
    private static int[] blockVineAdjacentMetaData = { 6, 5, 2, 1, 4, 3 };

    /// <summary>
    /// Returns true only when a block was placed. rayHitPos is relative to the world's centerAxis:
    /// its integer part names the hit cell and its fractional part locates the hit inside that
    /// cell.
    /// </summary>
    public bool AddBlockAt(Vector3 rayHitPos)
    {
        // FastFloor rather than truncation, so a coordinate of −0.3 lands in cell −1 with offset
        // 0.7.
        int worldX = MathHelper.FastFloor(rayHitPos.x);
        int worldY = MathHelper.FastFloor(rayHitPos.y);
        int worldZ = MathHelper.FastFloor(rayHitPos.z);
        float hitOffsetX = rayHitPos.x - worldX;
        float hitOffsetY = rayHitPos.y - worldY;
        float hitOffsetZ = rayHitPos.z - worldZ;
        // Shifts the cell into map coordinates; the hit offsets stay relative to the cell.
        worldX += MonoInstance<World>.instance.centerAxis.x;
        worldY += MonoInstance<World>.instance.centerAxis.y;
        worldZ += MonoInstance<World>.instance.centerAxis.z;
        //*** 2015.11.17 fix bug : 选取的方块非空气方块 ***
        if (!map.IsBlockExist(worldX, worldY, worldZ))
            return false;
        // Index into blockAdjacentOffset pointing from the cell being filled back to the clicked
        // block; it stays 0 when the block goes into the hit cell itself.
        int faceIndex = 0;
        Block targetBlock = map.GetBlock(worldX, worldY, worldZ);
        int metaData = 0;
        // Block.blocks is indexed by the numeric BlockType value.
        Block block = Block.blocks[(int)addBlockType];
        if (block == null)
            return false;
        //*** 2015.11.17 fix bug : 方块类型相同 ***
        if (targetBlock.IsReplaceable() && block.type == targetBlock.type)
            return false;
        //*** 2015.11.17 fix bug : 当选取的方块非液体或薄片方块时 方向判定 ***
        if (!targetBlock.IsReplaceable() || block.type == BlockType.Fire || block.type == BlockType.WaterLily || block.type == BlockType.WaterLilyPad)
        {
            // A non-replaceable target is struck on a face, so the new block goes into the
            // neighbouring cell. Fire and the water-lily types always take this path, even on a
            // replaceable target. The offsets are normalised to the target's own box (min x,y,z
            // then max x,y,z) and centred, which puts them in about −0.5..0.5.
            float[] aabbOffset = targetBlock.GetAABBOffset(map.GetBlockMetaData(worldX, worldY, worldZ));
            // Example on a full box 0..1: a fractional hit at (0.5, 0.98, 0.3) becomes (0, 0.48,
            // −0.2). Y dominates, so the top face was hit, worldY rises by one and faceIndex
            // becomes 1, pointing down to the clicked block.
            hitOffsetX = (hitOffsetX - aabbOffset[0]) / (aabbOffset[3] - aabbOffset[0]) - 0.5f;
            hitOffsetY = (hitOffsetY - aabbOffset[1]) / (aabbOffset[4] - aabbOffset[1]) - 0.5f;
            hitOffsetZ = (hitOffsetZ - aabbOffset[2]) / (aabbOffset[5] - aabbOffset[2]) - 0.5f;
            float absX = Mathf.Abs(hitOffsetX);
            float absY = Mathf.Abs(hitOffsetY);
            float absZ = Mathf.Abs(hitOffsetZ);
            // The largest absolute offset picks the face; a tie for the largest value falls
            // through to the Z branch.
            if (absX > absY && absX > absZ)
            {
                if (hitOffsetX > 0f)
                {
                    worldX++;
                    faceIndex = 2;
                }
                else
                {
                    worldX--;
                    faceIndex = 4;
                }
            }
            else if (absY > absX && absY > absZ)
            {
                if (hitOffsetY > 0f)
                {
                    worldY++;
                    faceIndex = 1;
                }
                else
                {
                    worldY--;
                    faceIndex = 0;
                }
            }
            else if (hitOffsetZ > 0f)
            {
                worldZ++;
                faceIndex = 5;
            }
            else
            {
                worldZ--;
                faceIndex = 3;
            }
        }
        // After stepping across a face, the cell to fill may lie outside the loaded map.
        if (!map.IsBlockExist(worldX, worldY, worldZ))
            return false;
        // Placement is refused if the new cell's box overlaps the player's box or the box of any
        // entity in any list of usingEntityTable.
        AABB newBlockAABB = PhysicsHelper.GetBlockAABB(worldX, worldY, worldZ, false);
        if (MonoInstance<World>.instance.obleTro_Man.aabb.intersectWith(newBlockAABB))
            return false;
        for (int i = 0; i < MonoInstance<AnimalCreator>.instance.usingEntityTable.Length; i++)
        {
            for (int j = 0; j < MonoInstance<AnimalCreator>.instance.usingEntityTable[i].Count; j++)
            {
                if (MonoInstance<AnimalCreator>.instance.usingEntityTable[i][j].aabb.intersectWith(newBlockAABB))
                    return false;
            }
        }
        // Fire and the water-lily types go only into a cell whose type value is 0.
        if (block.type == BlockType.Fire || block.type == BlockType.WaterLily || block.type == BlockType.WaterLilyPad)
        {
            if((byte)map.GetBlockType(worldX,worldY,worldZ) != 0)
                return false;
        }
        // Door tops are never placed directly; they are written above a placed door.
        if(block.type == BlockType.WoodDoorTop || block.type == BlockType.IronDoorTop)
            return false;
        //*** 2015.12.2 fix bug : 添加木门和铁门 ***
        if (block.type == BlockType.WoodDoor || block.type == BlockType.IronDoor)
        {
            // A door also needs the cell above to have type value 0; from worldY 127 upward that
            // check is skipped.
            if (worldY < 127 && (byte)map.GetBlockType(worldX, worldY + 1, worldZ) != 0)
                return false;
        }
        // Searches for a neighbour to attach to, starting at faceIndex and wrapping; with
        // faceIndex 1 it tries 1, 2, 3, 4, 5, 0. Missing neighbours are skipped and the first
        // neighbour the block accepts ends the search. If the sixth try fails, the placement
        // fails.
        for (int k = 0; k < 6; k++)
        {
            int directionIndex = (faceIndex + k) % 6;
            if (!map.IsBlockExist(worldX + blockAdjacentOffset[directionIndex].x, worldY + blockAdjacentOffset[directionIndex].y, worldZ + blockAdjacentOffset[directionIndex].z))
            {
                if (k == 5)
                    return false;
            }
            else
            {
                Block attachBlock = map.GetBlock(worldX + blockAdjacentOffset[directionIndex].x, worldY + blockAdjacentOffset[directionIndex].y, worldZ + blockAdjacentOffset[directionIndex].z);
                // The direction passed is the side of the new cell where the neighbour lies, cast
                // to BlockFromDirection by number.
                if (block.CanPlaceBlockAt(attachBlock, (BlockFromDirection)directionIndex))
                {
                    if (block.IsDirectional())
                    {
                        metaData = blockAdjacentMetaData[directionIndex];
                    }
                    else if (block.type == BlockType.Vine)
                    {
                        // Subtraction binds tighter than the shift, so this is 1 << (bit − 1).
                        // Attaching toward index 2 gives bit 2 and metadata 2; toward index 0 it
                        // gives bit 6 and metadata 32.
                        metaData = 1 << blockVineAdjacentMetaData[directionIndex] - 1;
                    }
                    else if (block.HasFrontFace())
                    {
                        //*** 2016.01.22 Mod : 方块的放置方式 ***
                        Vector3 playerPos = MonoInstance<World>.instance.obleTro_Man.pos;
                        // A block with a front face ignores the attach side and takes its facing
                        // from the player. The new cell's centre is moved back into
                        // centerAxis-relative space and compared with the player's position. If
                        // the centre lies 3 further along +X and 1 along +Z than the player,
                        // metadata is 4; the same along −X gives 3.
                        int subX = worldX - MonoInstance<World>.instance.centerAxis.x;
                        int subZ = worldZ - MonoInstance<World>.instance.centerAxis.z;
                        float subPlayerX = subX + 0.5f - playerPos.x;
                        float subPlayerZ = subZ + 0.5f - playerPos.z;
                        if (Mathf.Abs(subPlayerX) > Mathf.Abs(subPlayerZ))
                        {
                            metaData = subPlayerX > 0 ? 4 : 3;
                        }
                        else
                        {
                            metaData = subPlayerZ > 0 ? 2 : 1;
                        }
                    }
                    break;
                }
                else if (k == 5)
                    return false;
            }
        }

        // Chunks are 16×16 columns, and shift and mask split a world coordinate: worldX 37 gives
        // chunk 2 and local 5, and worldX −1 gives chunk −1 and local 15.
        int chunkX = worldX >> 4;
        int chunkZ = worldZ >> 4;
        int localX = worldX & 15;
        int blockY = worldY;
        int localZ = worldZ & 15;
        Chunk chunkBlock = map.GetChunk(chunkX, chunkZ);
        // Re-reads the cell actually being filled, which differs from the clicked one after a face
        // step. That cell must be replaceable and of a different type.
        targetBlock = chunkBlock.GetBlock(localX, blockY, localZ);
        //*** 2015.11.17 fix bug : 方块类型相同 ***
        if (!targetBlock.IsReplaceable() || block.type == targetBlock.type)
            return false;
        //*** 2015.12.18 fix bug : 添加床是要判断是否可放置 ***
        int headDirectionIndex = 0;
        //*** 2015.01.25 添加家具8和家具10 ***
        if (block.type == BlockType.BedFeet || block.type == BlockType.Furinature6 ||
            block.type == BlockType.Furinature8 || block.type == BlockType.NEW_BED_01_FEET || block.type == BlockType.NEW_BED_02_FEET)
        {
            // For two-cell furniture, the feet's metadata 1..4 picks the neighbour that receives
            // the head; metadata 1 puts it at index 5 (−Z). Any other value leaves index 0, the
            // cell above. The head cell must exist and have type value 0.
            switch (metaData)
            {
                case 1://BedFeet北
                    headDirectionIndex = 5;//南
                    break;
                case 2://BedFeet南
                    headDirectionIndex = 3;//北
                    break;
                case 3://BedFeet东
                    headDirectionIndex = 2;//西
                    break;
                case 4://BedFeet西
                    headDirectionIndex = 4;//东
                    break;
            }
            if (!map.IsBlockExist(worldX + blockAdjacentOffset[headDirectionIndex].x, worldY + blockAdjacentOffset[headDirectionIndex].y, worldZ + blockAdjacentOffset[headDirectionIndex].z))
                return false;
            if ((byte)map.GetBlockType(worldX + blockAdjacentOffset[headDirectionIndex].x, worldY + blockAdjacentOffset[headDirectionIndex].y, worldZ + blockAdjacentOffset[headDirectionIndex].z) != 0)
                return false;
        }

        Debug.Log("num ==="+worldX+",num 8=="+worldY+",num9 =="+worldZ);
        // In tutorial mode the tutorial manager can veto this type at this cell.
        if (world.isTutorial && !MonoInstance<TutorialManager>.instance.CheckBuildingComplete(addBlockType, new Vector3i(worldX, worldY, worldZ)))
            return false;
        // Water in the cell is removed through the block remover before the new block is written.
        if(targetBlock.type == BlockType.Water)
            MonoInstance<World>.instance.blockRemover.RemoveBlockAt(worldX, worldY, worldZ, true);
        // Metadata is written before the type. A door writes the same value into its top cell, and
        // types without a facing always get 0.
        if (block.IsDirectional() || block.type == BlockType.Vine || block.HasFrontFace())
        {
            if (metaData < 0)
                return false;
            else
            {
                chunkBlock.SetBlockMetaData(localX, blockY, localZ, metaData);
                if (addBlockType == BlockType.WoodDoor || addBlockType == BlockType.IronDoor)
                    chunkBlock.SetBlockMetaData(localX, blockY + 1, localZ, metaData);
            }
        }
        else
        {
            chunkBlock.SetBlockMetaData(localX, blockY, localZ, 0);
        }
        //*** 2015.12.24 Mod : 添加通用的方块放置音效 ***
        MonoInstance<AudioManager>.instance.PlayDigFinishAudio(block.material);

        chunkBlock.SetBlockType(localX, blockY, localZ, addBlockType);
        // Placement can only raise the chunk's maxPrecipitationHeight.
        if (chunkBlock.maxPrecipitationHeight < blockY)
            chunkBlock.maxPrecipitationHeight = blockY;
        if (addBlockType == BlockType.WoodDoor)
            chunkBlock.SetBlockType(localX, blockY + 1, localZ, BlockType.WoodDoorTop);
        if (addBlockType == BlockType.IronDoor)
            chunkBlock.SetBlockType(localX, blockY + 1, localZ, BlockType.IronDoorTop);
        if (addBlockType == BlockType.BedFeet)
        {
            // The partner cell can lie in a neighbouring chunk, so partners are written through
            // map with world coordinates and copy the feet's metadata. BedFeet gets BedHead,
            // Furinature6 gets Furinature7, Furinature8 gets Furinature9, and each NEW_BED feet
            // gets its matching head.
            map.SetBlockType(worldX + blockAdjacentOffset[headDirectionIndex].x, worldY + blockAdjacentOffset[headDirectionIndex].y, 
                            worldZ + blockAdjacentOffset[headDirectionIndex].z, BlockType.BedHead);
            map.SetBlockMetaData(worldX + blockAdjacentOffset[headDirectionIndex].x, worldY + blockAdjacentOffset[headDirectionIndex].y, 
                                worldZ + blockAdjacentOffset[headDirectionIndex].z, metaData);
        }
        //*** 2015.01.25 添加家具8和家具10 ***
        if (addBlockType == BlockType.Furinature6)
        {
            map.SetBlockType(worldX + blockAdjacentOffset[headDirectionIndex].x, worldY + blockAdjacentOffset[headDirectionIndex].y, 
                            worldZ + blockAdjacentOffset[headDirectionIndex].z, BlockType.Furinature7);
            map.SetBlockMetaData(worldX + blockAdjacentOffset[headDirectionIndex].x, worldY + blockAdjacentOffset[headDirectionIndex].y, 
                                worldZ + blockAdjacentOffset[headDirectionIndex].z, metaData);
        }
        if (addBlockType == BlockType.Furinature8)
        {
            map.SetBlockType(worldX + blockAdjacentOffset[headDirectionIndex].x, worldY + blockAdjacentOffset[headDirectionIndex].y, 
                            worldZ + blockAdjacentOffset[headDirectionIndex].z, BlockType.Furinature9);
            map.SetBlockMetaData(worldX + blockAdjacentOffset[headDirectionIndex].x, worldY + blockAdjacentOffset[headDirectionIndex].y, 
                                worldZ + blockAdjacentOffset[headDirectionIndex].z, metaData);
        }
        if (addBlockType == BlockType.NEW_BED_01_FEET)
        {
            map.SetBlockType(worldX + blockAdjacentOffset[headDirectionIndex].x, worldY + blockAdjacentOffset[headDirectionIndex].y, 
                            worldZ + blockAdjacentOffset[headDirectionIndex].z, BlockType.NEW_BED_01_HEAD);
            map.SetBlockMetaData(worldX + blockAdjacentOffset[headDirectionIndex].x, worldY + blockAdjacentOffset[headDirectionIndex].y, 
                                worldZ + blockAdjacentOffset[headDirectionIndex].z, metaData);
        }
        if (addBlockType == BlockType.NEW_BED_02_FEET)
        {
            map.SetBlockType(worldX + blockAdjacentOffset[headDirectionIndex].x, worldY + blockAdjacentOffset[headDirectionIndex].y,
                            worldZ + blockAdjacentOffset[headDirectionIndex].z, BlockType.NEW_BED_02_HEAD);
            map.SetBlockMetaData(worldX + blockAdjacentOffset[headDirectionIndex].x, worldY + blockAdjacentOffset[headDirectionIndex].y,
                                worldZ + blockAdjacentOffset[headDirectionIndex].z, metaData);
        }

        //*** 2015.11.17 逻辑Mod : 添加小白教学逻辑 ***
        if (world.isTutorial)
        {
            MonoInstance<TutorialManager>.instance.InsertPlacedBlock(this.addBlockType);
            if(addBlockType == BlockType.Wheat)
                MonoInstance<TutorialManager>.instance.WheatPos = new Vector3i(worldX,worldY,worldZ);
            if(addBlockType == BlockType.Oven)
                MonoInstance<TutorialManager>.instance.OvenPos = new Vector3i(worldX, worldY, worldZ);
        }
        // Type-specific hook that runs after the cell is written; a chest, for example, registers
        // its storage here.
        block.OnBlockAdd(world, worldX, worldY, worldZ);
        // Sky light depends on the column height. If the new block is above the stored height,
        // light is recalculated between the old height and blockY and the height is raised;
        // otherwise light is recalculated only around the cell.
        if (block.RenderAsNormalBlock())
        {
            int height = chunkBlock.GetHeight(localX, localZ);
            if (blockY > height)
            {
                this.world.lightProcessor.RecalculateSkyLightAroundOnTop(worldX, worldZ, height, blockY);
                chunkBlock.SetHeight(localX, localZ, blockY);
            }
            else
            {
                this.world.lightProcessor.RecalculateSkyLightAround(worldX, worldY, worldZ, 0);
            }
        }
        // Torch, Fire and Lamp emit block light 15; LightFlower emits 11.
        if (this.addBlockType == BlockType.Torch || this.addBlockType == BlockType.Fire
            || this.addBlockType == BlockType.Lamp)
        {
            this.world.lightProcessor.RecalculateBlockLightAround(worldX, worldY, worldZ, 15);
        }
        else if (this.addBlockType == BlockType.LightFlower)
        {
            this.world.lightProcessor.RecalculateBlockLightAround(worldX, worldY, worldZ, 11);
        }
        //*** Mod 是否是透明方块 ***
        if (block.IsSolid())
        {
            // A solid block stops light: block light around it is recalculated with 0 and its own
            // sky light is cleared.
            this.world.lightProcessor.RecalculateBlockLightAround(worldX, worldY, worldZ, 0);
            chunkBlock.SetSkyLight(localX, blockY, localZ, 0);
        }
        // Fence connections use bits 0..3 for sides 2..5 of blockAdjacentOffset. A new fence
        // starts at 0 and sets the bit for each side that holds a solid block, fence or gate. Any
        // neighbouring fence gets the bit for its opposite side: with a fence at −X
        // (horizontalIndex 0), the new fence adds value 1 and the neighbour adds value 4.
        if (block.IsSolid() || block.type == BlockType.Fence || block.type == BlockType.FenceGate)
        {
            //*** 2015.11.17 Mod : 添加围栏的方块失效问题 ***
            if (block.type == BlockType.Fence)
            {
                map.SetBlockMetaData(worldX, worldY, worldZ, 0);
            }

            for (int horizontalIndex = 0; horizontalIndex < 4; horizontalIndex++)
            {
                int sideIndex = 2 + horizontalIndex;
                if (map.IsBlockExist(worldX + blockAdjacentOffset[sideIndex].x, worldY + blockAdjacentOffset[sideIndex].y, worldZ + blockAdjacentOffset[sideIndex].z))
                {
                    Block sideBlock = map.GetBlock(worldX + blockAdjacentOffset[sideIndex].x, worldY + blockAdjacentOffset[sideIndex].y, worldZ + blockAdjacentOffset[sideIndex].z);
                    if (block.type == BlockType.Fence)
                    {
                        if (sideBlock.IsSolid() || sideBlock.type == BlockType.Fence || sideBlock.type == BlockType.FenceGate)
                        {
                            int connectedMetaData = map.GetBlockMetaData(worldX, worldY, worldZ) | 1 << horizontalIndex;
                            map.SetBlockMetaData(worldX, worldY, worldZ, connectedMetaData);
                        }
                    }
                    if (sideBlock.type == BlockType.Fence)
                    {
                        int neighborMetaData = map.GetBlockMetaData(worldX + blockAdjacentOffset[sideIndex].x, worldY + blockAdjacentOffset[sideIndex].y, worldZ + blockAdjacentOffset[sideIndex].z) | 1 << (horizontalIndex + 2) % 4;
                        map.SetBlockMetaData(worldX + blockAdjacentOffset[sideIndex].x, worldY + blockAdjacentOffset[sideIndex].y, worldZ + blockAdjacentOffset[sideIndex].z, neighborMetaData);
                    }
                }
            }
        }
        int neighborChunkX = 0;
        int neighborChunkZ = 0;
        // The chunk is marked for rebuild. A cell on a chunk edge (local 0 or 15) also marks the
        // chunk across that edge, and a corner cell marks the diagonal chunk too.
        chunkBlock.markedUpdate = true;
        chunkBlock.isBlockDirty = true;
        if ((worldX & 15) == 0)
        {
            map.GetChunk(chunkX - 1, chunkZ).markedUpdate = true;
            neighborChunkX = -1;
        }
        else if ((worldX & 15) == 15)
        {
            map.GetChunk(chunkX + 1, chunkZ).markedUpdate = true;
            neighborChunkX = 1;
        }
        if ((worldZ & 15) == 0)
        {
            map.GetChunk(chunkX, chunkZ - 1).markedUpdate = true;
            neighborChunkZ = -1;
        }
        else if ((worldZ & 15) == 15)
        {
            map.GetChunk(chunkX, chunkZ + 1).markedUpdate = true;
            neighborChunkZ = 1;
        }
        if (neighborChunkX != 0 && neighborChunkZ != 0)
            map.GetChunk(chunkX + neighborChunkX, chunkZ + neighborChunkZ).markedUpdate = true;

        // Every chunk in the map whose isLightDirt flag is set has the flag cleared and is marked
        // for rebuild.
        List<Chunk> chunkList = map.GetAllChunks();
        for (int i = 0; i < chunkList.Count; i++)
        {
            Chunk chunk = chunkList[i];
            if (chunk.isLightDirt)
            {
                chunk.isLightDirt = false;
                chunk.markedUpdate = true;
            }
        }

        return true;
    }

    /// <summary>
    /// No check is made here; a type whose Block.blocks entry is null makes AddBlockAt return
    /// false.
    /// </summary>
    public void ChangeCurrentBlockType(BlockType type)
    {
        this.addBlockType = type;
    }
}
