/*
 * Handles a tap with an empty hand: it casts a ray from the main camera through the touch point,
 * then hits a block, mounts a tamed living entity, or damages any other entity and records an
 * attack.
 */
using UnityEngine;

public class FreeHandState : HandState
{
	public override void OnInputClick(Vector2 touchPos)
	{
		HandState.handHolder.OnHit();
		Debug.Log("(Vector3) touchPos === " + (Vector3)touchPos);
		PhysicsHelper.RayHitInfo rayHitInfo;
		// Both the block reach and the entity reach are 2 longer than the state's usual distances.
		if (PhysicsHelper.RayCast(Camera.mainCamera.ScreenPointToRay(touchPos), out rayHitInfo, rayCastDistance + 2f, rayCastEntityDistance + 2f, false, true))
		{
			if (rayHitInfo.blockEntityUnion.IsBlock())
			{
				Block.blocks[rayHitInfo.blockEntityUnion.id].OnHit(rayHitInfo.hitAABB);
			}
			else
			{
				EntityLiving entityLiving = rayHitInfo.blockEntityUnion.entity as EntityLiving;
				// Untamed living entities and non-living entities take the damage branch.
				if (entityLiving != null && entityLiving.isTamed)
				{
					HandState.player.Mount(entityLiving, true);
				}
				else
				{
					rayHitInfo.blockEntityUnion.entity.OnDamage(DamageType.Entity, HandState.player.GetDamage());
					HandState.player.OnActionComplete(PlayerAction.Attack, 1f);
				}
			}
		}
	}
}
