/*
 * Pairs an id with an optional Entity. IsBlock uses UnityEngine.Object equality, so a null or
 * destroyed entity counts as a block.
 */
using System;
using UnityEngine;
public struct BlockEntityUnion
{
	public int id;
	public Entity entity;
	public BlockEntityUnion(int _id, Entity _entity)
	{
		this.id = _id;
		this.entity = _entity;
	}
	public bool IsBlock()
	{
		return (UnityEngine.Object)this.entity == (UnityEngine.Object)null;
	}
}
