using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The items lying in the world: dropped by the player or spilled from a broken chest or furnace. An item falls onto
/// the ground and lies there until the living player comes near; then it goes into the player's package.
/// </summary>
public class FallObjectController : MonoInstance<FallObjectController>
{
    private const float PICK_UP_DISTANCE = 1.5f;

    // An item the player drops is not picked up again at once.
    private const float DROPOUT_PICK_UP_DELAY = 2f;

    private const float FALL_SPEED = 5f;

    /// <summary>
    /// One item in the world. It is pooled, and it may be picked up only once Time.time reaches
    /// pickUpTime.
    /// </summary>
    private class FallObject
    {
        public GameObject gameObject;
        public int id;
        public int count;
        public int durability;
        public float pickUpTime;
    }

    private List<FallObject> fallObjects = new List<FallObject>();

    /// <summary>
    /// Retired items. Their GameObjects are kept inactive and are reused by Create instead of
    /// making new ones.
    /// </summary>
    private List<FallObject> freeObjects = new List<FallObject>();

    public void CreateFallObject(AABB aabb, int id, int count, int durability)
    {
        Create(aabb.center, id, count, durability, 0f);
    }

    /// <summary>
    /// A new item, at full durability if it is a tool.
    /// </summary>
    public void CreateFallObject(AABB aabb, int id, int count)
    {
        Create(aabb.center, id, count, -1, 0f);
    }

    public void DropoutItem(Vector3 pos, int id, int count, int durability)
    {
        Create(pos, id, count, durability, DROPOUT_PICK_UP_DELAY);
    }

    private void Create(Vector3 position, int id, int count, int durability, float pickUpDelay)
    {
        // A zero or negative count makes no item.
        if (count <= 0)
        {
            return;
        }
        FallObject fallObject;
        // Reuses the most recently freed item, taken from the end of freeObjects so no elements
        // shift.
        if (freeObjects.Count > 0)
        {
            fallObject = freeObjects[freeObjects.Count - 1];
            freeObjects.RemoveAt(freeObjects.Count - 1);
            fallObject.gameObject.SetActive(true);
        }
        else
        {
            fallObject = new FallObject();
            fallObject.gameObject = new GameObject("FallObject");
            fallObject.gameObject.transform.parent = transform;
        }
        fallObject.gameObject.transform.position = position;
        fallObject.id = id;
        fallObject.count = count;
        fallObject.durability = durability;
        // A delay of 0 lets the item be picked up in the same frame it appears.
        fallObject.pickUpTime = Time.time + pickUpDelay;
        fallObjects.Add(fallObject);
    }

    private void Update()
    {
        World world = MonoInstance<World>.instance;
        // The loop runs backwards so that RemoveAt(i) does not skip the next item.
        for (int i = fallObjects.Count - 1; i >= 0; i--)
        {
            FallObject fallObject = fallObjects[i];
            Transform trFallObject = fallObject.gameObject.transform;
            trFallObject.position = Fall(world, trFallObject.position);
            // The item keeps falling while the player is dead, before pickUpTime, or farther than
            // PICK_UP_DISTANCE away; it is only not taken.
            if (world.obleTro_Man.IsDead || Time.time < fallObject.pickUpTime || Vector3.Distance(trFallObject.position, world.obleTro_Man.pos) > PICK_UP_DISTANCE)
            {
                continue;
            }
            // The package may take part of the stack. The rest stays on the ground with its count
            // lowered, and a full package (0 added) leaves the item as it is.
            int added = world.itemPackage.AddItem(fallObject.id, fallObject.count, fallObject.durability);
            if (added <= 0)
            {
                continue;
            }
            fallObject.count -= added;
            MonoInstance<AudioManager>.instance.PlayPickUpAudio();
            MonoInstance<GameSceneController>.instance.uiPlaying.RefreshShortPackage();
            if (fallObject.count <= 0)
            {
                fallObject.gameObject.SetActive(false);
                fallObjects.RemoveAt(i);
                freeObjects.Add(fallObject);
            }
        }
    }

    // One frame of falling: down until the item rests on top of a block that entities stand on.
    private Vector3 Fall(World world, Vector3 position)
    {
        float y = position.y - FALL_SPEED * Time.deltaTime;
        int blockY = MathHelper.FastFloor(y);
        Block block = world.map.GetBlock(MathHelper.FastFloor(position.x) + world.centerAxis.x, blockY + world.centerAxis.y, MathHelper.FastFloor(position.z) + world.centerAxis.z);
        // Outside the loaded map the item stays where it is.
        if (block == null)
        {
            return position;
        }
        if (block.IsCollideWithEntity())
        {
            // The item is held on top of the block: at y 3.02 a fall of 0.1 gives 2.92, which is
            // in block 2, so y is set to 3.
            y = Mathf.Max(y, blockY + 1f);
        }
        return new Vector3(position.x, y, position.z);
    }
}
