/*
 * Keeps the timed converters that are bound to block positions. Lookups walk the list and match by
 * position. Register reuses a free or matching slot before adding one. Unregister parks a
 * converter at illegalPos and clears it so Register can reuse it.
 */
using System.Collections.Generic;

public class ItemConverterController
{
	/// <summary>
	/// Position given to unregistered converters so no block lookup matches them.
	/// </summary>
	private static Vector3i illegalPos = new Vector3i(0, -1, 0);
	private List<ItemTimedConverter> converters = new List<ItemTimedConverter>();
	
	public ItemConverterController()
	{}

	public ItemTimedConverter AddItemConverter(ItemPackage itemPackage)
	{
		ItemTimedConverter converter = new ItemTimedConverter(itemPackage);
		converters.Add(converter);
		return converter;
	}
	
	public List<ItemTimedConverter> GetConverters()
	{
		return converters;
	}

	/// <summary>
	/// The AABB position is shifted by centerAxis into the same map coordinates the converters are
	/// registered with.
	/// </summary>
	public ItemTimedConverter GetItemConverterByAABB(AABB aabb)
	{
		Vector3i pos = (Vector3i)aabb.getPos();
        pos += MonoInstance<World>.instance.centerAxis;
        return GetItemConverterByPos(pos);
	}
	
	public ItemTimedConverter GetItemConverterByPos(Vector3i vec)
	{
		for (int i = 0; i < converters.Count; ++i) {
			if (converters[i].GetPosition() == vec)
				return converters[i];
		}
		return null;
	}
	
	public bool IsConverterProcessing(Vector3i vec)
	{
		for (int i = 0; i < converters.Count; ++i) {
			if (converters[i].GetPosition() == vec)
				return converters[i].IsFuelBurning();
		}
		return false;
	}

	/// <summary>
	/// Takes the first converter that reports it does not exist, or that already sits at this
	/// position. Only when none matches is a new one added at index i, which equals the old count.
	/// </summary>
	public void Register(Vector3i vec)
	{
		int i = 0;
		for (; i < converters.Count; ++i) {
			if (!converters[i].IsConverterExist() || converters[i].GetPosition() == vec) {
				converters[i].SetPosition(vec);
				return;
			}
		}
		// AddItemConverter appends, so converters[i] is the new converter.
		AddItemConverter(MonoInstance<World>.instance.itemPackage);
		converters[i].SetPosition(vec);
	}

	/// <summary>
	/// Every converter at this position is parked and cleared, not only the first.
	/// </summary>
	public void Unregister(Vector3i vec)
	{
		for (int i = 0; i < converters.Count; ++i) {
			if (converters[i].GetPosition() == vec) {
				converters[i].SetPosition(illegalPos);
				converters[i].Clear();
			}
		}
	}
}
