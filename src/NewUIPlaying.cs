using UnityEngine;

/// <summary>
/// The in-game HUD: the hotbar of the package's first slots, the player's coins and gems, the mission hint on the
/// pause button, the first-flight hint and the map button.
/// </summary>
public class NewUIPlaying : NewUIBase
{
    public static NewUIPlaying _instance;

    public NewUIItemPackageEntry[] shortBarEntrys;
    public UILabel txtCoin;
    public UILabel txtGem;
    public GameObject money;
    public UISprite imgMissionHint;
    public GameObject handObj;
    public GameObject mesObj;
    public int isFirstTOFly;

    /// <summary>
    /// The overview map (MapCon's object), shown and hidden by the map button.
    /// </summary>
    public GameObject map;

    private void Awake()
    {
        _instance = this;
        isFirstTOFly = PlayerPrefs.GetInt("isFirstTOFly", 1);
        handObj.SetActive(isFirstTOFly == 1);
        mesObj.SetActive(isFirstTOFly == 1);
    }

    public void ClearMissionHint()
    {
        imgMissionHint.enabled = false;
    }

    public void RefreshMoney()
    {
        txtCoin.text = GlobalData.coins.ToString();
        txtGem.text = GlobalData.gems.ToString();
    }

    public void RefreshShortPackage()
    {
        ItemPackage itemPackage = MonoInstance<World>.instance.itemPackage;
        if (itemPackage == null) return;

        for (int i = 0; i < ItemPackage.SHORT_BAR_COUNT; i++)
        {
            ItemPackageEntry itemEntry = itemPackage.GetItemPackageEntry(i);
            if (itemEntry == null || itemEntry.id < 0 || string.IsNullOrEmpty(MonoInstance<UIItemIconFactory>.instance.spriteNames[itemEntry.id]))
            {
                shortBarEntrys[i].Hide();
            }
            else
            {
                shortBarEntrys[i].Show();
                shortBarEntrys[i].txtNum.text = itemEntry.count.ToString();
                shortBarEntrys[i].imgBt.spriteName = MonoInstance<UIItemIconFactory>.instance.spriteNames[itemEntry.id];
                if (shortBarEntrys[i].durabilityBar != null)
                {
                    if (itemEntry.maxDurability > 0 && itemEntry.maxDurability != itemEntry.durability)
                    {
                        shortBarEntrys[i].durabilityBar.Show();
                        shortBarEntrys[i].durabilityBar.SetDurability((float)itemEntry.durability / (float)itemEntry.maxDurability);
                    }
                    else
                    {
                        shortBarEntrys[i].durabilityBar.Hide();
                    }
                }
            }
        }
        RefreshSelect();
    }

    // Lights the hotbar slot in hand.
    private void RefreshSelect()
    {
        for (int i = 0; i < ItemPackage.SHORT_BAR_COUNT; i++)
        {
            if (i == UIPlayingItemButtonEvent.currentIndex)
            {
                shortBarEntrys[i].SetSelected();
            }
            else
            {
                shortBarEntrys[i].SetUnselected();
            }
        }
    }

    /// <summary>
    /// Makes hotbar slot index the one in hand and gives its item to the hand.
    /// </summary>
    public void SetSelect(int index, bool playAnimation)
    {
        UIPlayingItemButtonEvent.currentIndex = index;
        RefreshSelect();
        ItemPackageEntry itemEntry = MonoInstance<World>.instance.itemPackage.GetItemPackageEntry(index);
        MonoInstance<World>.instance.handHolder.SetHoldItem(itemEntry, playAnimation);
    }

    public override void Show()
    {
        base.Show();
        RefreshMoney();
        RefreshShortPackage();
        // The hand takes what is now in the hotbar slot: the screen closed just before may have changed it.
        if (MonoInstance<World>.instance.itemPackage != null)
        {
            SetSelect(UIPlayingItemButtonEvent.currentIndex, false);
        }
    }

    public void ShowMissionHint()
    {
        imgMissionHint.enabled = true;
    }

    /// <summary>
    /// The map button: shows the overview map, or hides it when it shows.
    /// </summary>
    public void SwitchMap()
    {
        MonoInstance<AudioManager>.instance.PlayButtonSound();
        NGUITools.SetActive(map, !map.activeSelf);
    }

    public void ShowUIPackage()
    {
        MonoInstance<AudioManager>.instance.PlayButtonSound();
        Hide();
        MonoInstance<GameSceneController>.instance.uiPackage.Show();
    }
}
