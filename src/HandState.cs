using UnityEngine;

/// <summary>
/// What the player's hand does with the touches on the game view (InputHandler hands them on through
/// HandHolder.state). Holding a finger on a block digs it: after its dig time the block breaks (World.blockRemover
/// drops what it gives, the player gains its experience) and a tool in hand wears; a block that needs a specified
/// tool is dug only with a mining tool. A tap does nothing unless the state in hand handles it
/// (FreeHandState uses or attacks what it hits).
/// </summary>
public class HandState
{
    /// <summary>
    /// Both are shared by every hand state and must be set before any input reaches one.
    /// </summary>
    public static HandHolder handHolder;

    public static S_EssePlayer player;

    /// <summary>
    /// How far the hand reaches a block.
    /// </summary>
    public float rayCastDistance = 5f;

    /// <summary>
    /// How far the hand reaches a creature.
    /// </summary>
    public float rayCastEntityDistance = 3f;

    /// <summary>
    /// diggingPos is in world block coordinates (the hit position plus centerAxis), so a hit must
    /// be converted the same way before it is compared with it.
    /// </summary>
    private bool isDigging;

    // The block being dug (world block coordinates), how long it has been dug and how long it takes to break.
    private Vector3i diggingPos;

    private float diggingTime;

    private float diggingDuration;

    public virtual void OnInputClick(Vector2 touchPos)
    {
    }

    /// <summary>
    /// A touch not yet held long enough (or moving) does nothing.
    /// </summary>
    public virtual void OnInputTouchStayPre(Vector2 touchPos)
    {
    }

    public virtual void OnInputTouchStayStart(Vector2 touchPos)
    {
        AABB hitAABB;
        if (AimBlock(touchPos, out hitAABB))
        {
            StartDigging(hitAABB);
        }
    }

    public virtual void OnInputTouchStay(Vector2 touchPos)
    {
        AABB hitAABB;
        if (!AimBlock(touchPos, out hitAABB))
        {
            StopDigging();
            return;
        }
        // A different block under the finger starts over, so progress never carries over from one
        // block to another.
        if (!isDigging || (Vector3i)hitAABB.getPos() + MonoInstance<World>.instance.centerAxis != diggingPos)
        {
            StartDigging(hitAABB);
            return;
        }
        diggingTime += Time.deltaTime;
        // A hardness of 0 gives a duration of 0, and the block breaks on the next held frame.
        MonoInstance<GameSceneController>.instance.diggingProgress.SetProgress(diggingTime / diggingDuration);
        if (diggingTime >= diggingDuration)
        {
            BreakBlock();
        }
    }

    public virtual void OnInputTouchStayEnd(Vector2 touchPos)
    {
        StopDigging();
    }

    // The block under the finger, if the hand reaches it and it can be dug.
    private bool AimBlock(Vector2 touchPos, out AABB hitAABB)
    {
        hitAABB = null;
        PhysicsHelper.RayHitInfo rayHitInfo;
        if (!PhysicsHelper.RayCast(Camera.mainCamera.ScreenPointToRay(touchPos), out rayHitInfo, rayCastDistance, rayCastEntityDistance, false, true))
        {
            return false;
        }
        // A block that needs a specified tool is dug only with a mining tool in hand; one of negative hardness
        // (bedrock) is never dug.
        if (!rayHitInfo.blockEntityUnion.IsBlock() || !Block.blocks[rayHitInfo.blockEntityUnion.id].CanDigging()
            || (Block.blocks[rayHitInfo.blockEntityUnion.id].NeedSpecifiedTool() && GetMiningTool() == null)
            || Block.blocks[rayHitInfo.blockEntityUnion.id].GetBlockHardness() < 0f)
        {
            return false;
        }
        hitAABB = rayHitInfo.hitAABB;
        return true;
    }

    private void StartDigging(AABB hitAABB)
    {
        World world = MonoInstance<World>.instance;
        Vector3i blockPos = (Vector3i)hitAABB.getPos();
        diggingPos = blockPos + world.centerAxis;
        Block block = world.map.GetBlock(diggingPos.x, diggingPos.y, diggingPos.z);
        isDigging = true;
        diggingTime = 0f;
        // For example, a hardness of 3 with a speed-up of 2 takes 1.5 seconds.
        diggingDuration = block.GetBlockHardness() / GetSpeedUp();
        DiggingProgress diggingProgress = MonoInstance<GameSceneController>.instance.diggingProgress;
        diggingProgress.ResetPosition(blockPos, hitAABB.center);
        diggingProgress.SetProgress(0f);
        diggingProgress.Play();
        MonoInstance<AudioManager>.instance.PlayDigAudio(block.material);
    }

    private void StopDigging()
    {
        if (!isDigging)
        {
            return;
        }
        isDigging = false;
        MonoInstance<GameSceneController>.instance.diggingProgress.Stop();
        MonoInstance<AudioManager>.instance.StopDigAudio();
    }

    private void BreakBlock()
    {
        World world = MonoInstance<World>.instance;
        Block block = world.map.GetBlock(diggingPos.x, diggingPos.y, diggingPos.z);
        // The block is read before it is removed so that its material and experience are still
        // known. StopDigging runs first so that the progress bar and dig sound end before the
        // finish sound.
        StopDigging();
        MonoInstance<AudioManager>.instance.PlayDigFinishAudio(block.material);
        world.blockRemover.RemoveBlockAt(diggingPos.x, diggingPos.y, diggingPos.z);
        player.skillMgr_SM.AddExperience(block.GetExperience());
        WearTool();
    }

    // A mining tool in hand (one not worn down) digs faster by its material's speed-up.
    private float GetSpeedUp()
    {
        ItemToolProperty toolProperty = GetMiningTool();
        return toolProperty == null ? 1f : BlockRemover.GetMaterialSpeedUp(toolProperty.itemMaterial);
    }

    // The mining tool in hand, if it is one that is not worn down.
    private ItemToolProperty GetMiningTool()
    {
        ItemPackageEntry holdItemEntry = handHolder.holdItemEntry;
        // An id below 0 is an empty hand. A held item that fails handHolder.IsDurability counts as
        // no tool.
        if (holdItemEntry.id < 0 || !handHolder.IsDurability())
        {
            return null;
        }
        ItemToolProperty toolProperty = Item.GetItemProperty(holdItemEntry.id) as ItemToolProperty;
        // Only tool types up to Pickaxe, in ToolType's order, count as mining tools.
        return toolProperty != null && toolProperty.toolType <= ToolType.Pickaxe ? toolProperty : null;
    }

    // Each block dug wears the tool in hand by one; worn down to nothing, it is used up.
    private void WearTool()
    {
        ItemPackageEntry holdItemEntry = handHolder.holdItemEntry;
        // Items without durability, or already at 0, do not wear.
        if (holdItemEntry.maxDurability <= 0 || holdItemEntry.durability <= 0)
        {
            return;
        }
        holdItemEntry.ReduceDurability();
        // Reaching exactly 0 uses up one item of the held stack.
        if (holdItemEntry.durability == 0)
        {
            MonoInstance<World>.instance.itemPackage.RemoveItem(holdItemEntry, 1);
        }
        MonoInstance<GameSceneController>.instance.uiPlaying.RefreshShortPackage();
    }
}
