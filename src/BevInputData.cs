using UnityEngine;

/// <summary>
/// What an animal's behaviour tree reads and writes each step: the animal, the player it reacts to, the frame time
/// and what the animal is doing.
/// </summary>
public class BevInputData
{
    public EntityLiving entity;
    public S_EssePlayer entityPlayer;
    public float deltaTime;
    public float attackRadius;
    public EntityAttackType attackType = EntityAttackType.None;
    public string curState;
    public bool isHited;
    public bool isPanic;
    /// <summary>
    /// The distances (x: nearest, y: farthest) at which the animal goes after the player.
    /// </summary>
    public Vector2 moveToTargetRange;
}
