using UnityEngine;

/// <summary>
/// The player's hand: the item it holds (a package entry; World.currentHoldItemId is its id), the state that turns
/// touches into actions (a block item places its block, an indicator sets its waypoint, anything else leaves the hand
/// free), and the swing of the hand when it hits. The compass shows while it is in hand, if the Indicator setting is on.
/// </summary>
public class HandHolder : MonoBehaviour
{
    private const float SWING_DURATION = 0.25f;

    private const float SWING_ANGLE = 40f;

    public static HandHolder _instance;

    public HandState state;

    public ItemPackageEntry holdItemEntry = ItemPackageEntry.emptyPackageEntry;

    public Compass compass;

    private Quaternion restRotation;

    private float swingTimeLeft;

    private void Awake()
    {
        _instance = this;
        HandState.handHolder = this;
        state = new FreeHandState();
    }

    private void Start()
    {
        HandState.player = MonoInstance<World>.instance.obleTro_Man;
        restRotation = transform.localRotation;
    }

    /// <summary>
    /// Takes itemEntry in hand (the empty entry for a free hand); playAnimation swings the hand as it takes it.
    /// </summary>
    public void SetHoldItem(ItemPackageEntry itemEntry, bool playAnimation)
    {
        holdItemEntry = itemEntry;
        MonoInstance<World>.instance.currentHoldItemId = itemEntry.id;
        state = BlockHandState.IsBlockItem(itemEntry.id) ? new BlockHandState() : IndicatorHandState.IsIndicatorItem(itemEntry.id) ? new IndicatorHandState() : new FreeHandState();
        if (itemEntry.id == Item.compass.id && GlobalData.showIndicator)
        {
            compass.Show();
        }
        else
        {
            compass.Hide();
        }
        if (playAnimation)
        {
            OnHit();
        }
    }

    /// <summary>
    /// A package entry has run out: it leaves the package's slots, and the hand is left free if it held it; except
    /// for a broken tool in hand: that stays, so that it can be mended (InputHandler offers it when IsDurability is
    /// false).
    /// </summary>
    public void HandleRemoveItem(ItemPackageEntry itemEntry)
    {
        if (itemEntry == holdItemEntry && itemEntry.maxDurability > 0)
        {
            return;
        }
        ItemPackageEntry[] itemEntrys = MonoInstance<World>.instance.itemPackage.itemEntrys;
        for (int i = 0; i < itemEntrys.Length; i++)
        {
            if (itemEntrys[i] == itemEntry)
            {
                itemEntrys[i] = ItemPackageEntry.emptyPackageEntry;
            }
        }
        if (itemEntry == holdItemEntry)
        {
            SetHoldItem(ItemPackageEntry.emptyPackageEntry, false);
        }
    }

    /// <summary>
    /// Whether what is in hand can still be used: false only for a tool worn down to nothing.
    /// </summary>
    public bool IsDurability()
    {
        return holdItemEntry.maxDurability <= 0 || holdItemEntry.durability > 0;
    }

    public void OnHit()
    {
        swingTimeLeft = SWING_DURATION;
    }

    private void Update()
    {
        swingTimeLeft = Mathf.Max(0f, swingTimeLeft - Time.deltaTime);
        transform.localRotation = restRotation * Quaternion.Euler(SWING_ANGLE * swingTimeLeft / SWING_DURATION, 0f, 0f);
    }
}
