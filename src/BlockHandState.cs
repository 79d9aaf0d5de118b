using UnityEngine;

/// <summary>
/// A block item in hand: a tap on a block puts the block in hand against the tapped face (World.blockAdder keeps the
/// placing rules) and takes one from the package; a tap on a creature hits it, as with a free hand.
/// </summary>
public class BlockHandState : FreeHandState
{
    /// <summary>
    /// Whether the item is a block that can be placed: a block item's id is its block's.
    /// </summary>
    public static bool IsBlockItem(int itemId)
    {
        ItemCommonProperty property = Item.GetItemProperty(itemId);
        return property != null && property.itemType == ItemType.Blocks && itemId < Block.MAX_COUNT && Block.blocks[itemId] != null;
    }

    public override void OnInputClick(Vector2 touchPos)
    {
        PhysicsHelper.RayHitInfo rayHitInfo;
        if (!PhysicsHelper.RayCast(Camera.mainCamera.ScreenPointToRay(touchPos), out rayHitInfo, rayCastDistance + 2f, rayCastEntityDistance + 2f, false, true)
            || !rayHitInfo.blockEntityUnion.IsBlock())
        {
            base.OnInputClick(touchPos);
            return;
        }
        HandState.handHolder.OnHit();
        World world = MonoInstance<World>.instance;
        ItemPackageEntry holdItemEntry = HandState.handHolder.holdItemEntry;
        world.blockAdder.ChangeCurrentBlockType((BlockType)holdItemEntry.id);
        if (world.blockAdder.AddBlockAt(rayHitInfo.hitPoint))
        {
            world.itemPackage.RemoveItem(holdItemEntry, 1);
            MonoInstance<GameSceneController>.instance.uiPlaying.RefreshShortPackage();
        }
    }
}
