using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shoots projectiles (magic, poison, fireballs): each flies straight on and stops at the first thing it hits, a
/// target of its collide layer, which takes its damage, or a block that entities collide with.
/// </summary>
public class ProjectileFactory : MonoInstance<ProjectileFactory>
{
    // How far from a target's box the projectile's centre still hits it.
    private const float HIT_RADIUS = 0.25f;

    // A projectile that gets this far from its shooter without hitting anything is gone.
    private const float MAX_DISTANCE = 64f;

    private class Projectile
    {
        public ProjectileType type;
        public Transform transform;
        public Vector3 velocity;
        public float damage;
        public Entity.CollideLayer collideLayer;
        public Vector3 shooterPos;
    }

    private List<Projectile> flyingProjectiles = new List<Projectile>();

    /// <summary>
    /// Finished projectiles wait here and are reused by matching type.
    /// </summary>
    private List<Projectile> freeProjectiles = new List<Projectile>();

    /// <summary>
    /// Shoots a projectile from position, turned to rotation, flying along direction at speed. shooterPos is where
    /// the shooter stands; level is the magic level of the shot (0 for a creature's), already counted in damage.
    /// </summary>
    public void Create(ProjectileType type, Vector3 position, Quaternion rotation, Quaternion direction, float speed, float damage, Entity.CollideLayer collideLayer, Vector3 shooterPos, int level)
    {
        Projectile projectile = Take(type);
        projectile.transform.position = position;
        projectile.transform.rotation = rotation;
        // Only direction sets the flight. rotation turns the object and does not change its path.
        projectile.velocity = direction * Vector3.forward * speed;
        projectile.damage = damage;
        projectile.collideLayer = collideLayer;
        projectile.shooterPos = shooterPos;
        flyingProjectiles.Add(projectile);
    }

    private Projectile Take(ProjectileType type)
    {
        for (int i = 0; i < freeProjectiles.Count; i++)
        {
            if (freeProjectiles[i].type == type)
            {
                Projectile projectile = freeProjectiles[i];
                freeProjectiles.RemoveAt(i);
                projectile.transform.gameObject.SetActive(true);
                return projectile;
            }
        }
        GameObject projectileObject = new GameObject(type.ToString());
        // New projectiles are parented under the factory.
        projectileObject.transform.parent = transform;
        Projectile newProjectile = new Projectile();
        newProjectile.type = type;
        newProjectile.transform = projectileObject.transform;
        return newProjectile;
    }

    private void Update()
    {
        float deltaTime = Time.deltaTime;
        // The loop runs backwards so RemoveAt does not skip the next entry.
        for (int i = flyingProjectiles.Count - 1; i >= 0; i--)
        {
            Projectile projectile = flyingProjectiles[i];
            Vector3 position = projectile.transform.position + projectile.velocity * deltaTime;
            projectile.transform.position = position;
            // Targets are tested before blocks. A projectile leaves the flying list on a target
            // hit, on a block, or once it is 64 or more from shooterPos.
            if (HitTarget(projectile, position))
            {
                // The hit sound plays only for targets, not for blocks or range.
                MonoInstance<AudioManager>.instance.PlayMagicHit(projectile.type);
            }
            else if (!HitBlock(position) && Vector3.Distance(position, projectile.shooterPos) < MAX_DISTANCE)
            {
                continue;
            }
            projectile.transform.gameObject.SetActive(false);
            flyingProjectiles.RemoveAt(i);
            freeProjectiles.Add(projectile);
        }
    }

    // Damages the first target of the projectile's layer that it touches: the player, or the creatures about.
    private bool HitTarget(Projectile projectile, Vector3 position)
    {
        // The Player layer hits only the player, and All hits the player and creatures. Any other
        // layer hits creatures only.
        if (projectile.collideLayer == Entity.CollideLayer.Player || projectile.collideLayer == Entity.CollideLayer.All)
        {
            S_EssePlayer player = MonoInstance<World>.instance.obleTro_Man;
            if (Touches(player.aabb, position))
            {
                player.OnDamage(DamageType.Entity, projectile.damage);
                return true;
            }
        }
        if (projectile.collideLayer != Entity.CollideLayer.Player)
        {
            List<EntityLiving>[] entityTable = MonoInstance<AnimalCreator>.instance.usingEntityTable;
            for (int i = 0; i < entityTable.Length; i++)
            {
                for (int j = 0; j < entityTable[i].Count; j++)
                {
                    EntityLiving entity = entityTable[i][j];
                    if (!entity.IsDead && Touches(entity.aabb, position))
                    {
                        entity.OnDamage(DamageType.Entity, projectile.damage);
                        // Each projectile damages a single target: the first one found.
                        return true;
                    }
                }
            }
        }
        return false;
    }

    private bool HitBlock(Vector3 position)
    {
        World world = MonoInstance<World>.instance;
        // World space is shifted by centerAxis into map block coordinates.
        Vector3i blockPos = (Vector3i)position + world.centerAxis;
        Block block = world.map.GetBlock(blockPos.x, blockPos.y, blockPos.z);
        // A null block, outside the map, also stops the projectile.
        return block == null || block.IsCollideWithEntity();
    }

    private static bool Touches(AABB aabb, Vector3 position)
    {
        // The box is widened by 0.25 on every side, with strict bounds. For a box from 0 to 1, x
        // hits when -0.25 < x < 1.25.
        return position.x > aabb.minX - HIT_RADIUS && position.x < aabb.maxX + HIT_RADIUS
            && position.y > aabb.minY - HIT_RADIUS && position.y < aabb.maxY + HIT_RADIUS
            && position.z > aabb.minZ - HIT_RADIUS && position.z < aabb.maxZ + HIT_RADIUS;
    }
}
