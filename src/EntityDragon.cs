using BehaviorTree;
using UnityEngine;

/// <summary>
/// The dragon: it flies and glides about (AnimalBehavior_Fly), coming back when it is far from the player, and
/// breathes fireballs at the player from magicSpawnPosition (AnimalBehavior_DragonAttackTarget) within its
/// attackRadius.
/// </summary>
public class EntityDragon : EntityLiving
{
    public Transform magicSpawnPosition;

    protected override void AddExtraBevTreeNode()
    {
        bevRoot.AddChildNode(new AnimalBehavior_DragonAttackTarget(bevRoot, magicSpawnPosition, hitTime, attackDuration, cooltime));
        BevNodeWeightedRandomSelector wrSelector = new BevNodeWeightedRandomSelector(bevRoot);
        bevRoot.AddChildNode(wrSelector);
        wrSelector.AddChildNode(new AnimalBehavior_Fly(wrSelector, FlyType.Fly, new Vector2(3f, 6f), new Vector2(70f, 90f)), 2f);
        wrSelector.AddChildNode(new AnimalBehavior_Fly(wrSelector, FlyType.Glide, new Vector2(3f, 6f), new Vector2(70f, 90f)), 1f);
    }
}
