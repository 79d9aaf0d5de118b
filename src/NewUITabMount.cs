using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The package screen's tab of mounts: one page button per mount (locked or unlocked, the one to summon ticked),
/// a locked mount's buy button, the chosen mount's summoning favour, and a dialog of its foods to feed it, which
/// raises that favour.
/// </summary>
public class NewUITabMount : MonoBehaviour
{
    public UIMountPageButtonEvent[] pageButtons;
    public UILabel txtFavorability;
    public UISlider favorabilityBar;
    public GameObject ojLocked;
    public GameObject btFeed;
    public GameObject ojDialogFeed;
    public Transform feedListFirstPos;
    public float feedListOffset;
    public GameObject prefabFeedItem;
    public UIScrollView feedList;
    public NewUIItemPackageEntry[] uiFeedEntrys;
    public bool forbidFeed;
    public int currentSelect;

    private List<int> feedIdList = new List<int>();

    /// <summary>
    /// Feeds one of the tapped food to the chosen mount, if it eats that and its favour is not full.
    /// </summary>
    public void HandleAddFeedEvent(NewUIItemPackageEntry itemEntry)
    {
        for (int i = 0; i < feedIdList.Count; i++)
        {
            if (uiFeedEntrys[i] == itemEntry)
            {
                TamedEntity tamedEntity = MonoInstance<World>.instance.tamedEntityManager.entitiesCanBeTamed[currentSelect];
                if (tamedEntity.feedController.Feed(feedIdList[i]))
                {
                    MonoInstance<AudioManager>.instance.PlayEatAudio();
                    MonoInstance<World>.instance.itemPackage.RemoveItem(feedIdList[i], 1);
                    RefreshFavorability();
                    RefreshFeedList();
                }
                else
                {
                    MonoInstance<AudioManager>.instance.PlayButtonError();
                }
                return;
            }
        }
    }

    public void HideDialogFeed()
    {
        NGUITools.SetActive(ojDialogFeed, false);
    }

    private void InstanceFeedItems(int count)
    {
        if (uiFeedEntrys.Length >= count) return;

        NewUIItemPackageEntry[] tempItems = new NewUIItemPackageEntry[count];
        for (int i = 0; i < uiFeedEntrys.Length; i++)
        {
            tempItems[i] = uiFeedEntrys[i];
        }
        for (int i = uiFeedEntrys.Length; i < count; i++)
        {
            GameObject go = NGUITools.AddChild(feedList.gameObject, prefabFeedItem);
            go.transform.localPosition = feedListFirstPos.localPosition + new Vector3(feedListOffset * i, 0f, 0f);
            tempItems[i] = go.GetComponent<NewUIItemPackageEntry>();
            tempItems[i].imgBt.GetComponent<UIMountFeedSelectEvent>().uiMount = this;
        }
        uiFeedEntrys = tempItems;
    }

    private bool IsUnlocked(int index)
    {
        return MonoInstance<World>.instance.tamedEntityManager.entitiesCanBeTamed[index].isUnlocked || GlobalData.mountUnlockArray[index];
    }

    private void OnEnable()
    {
        if (MonoInstance<World>.instance.tamedEntityManager == null) return;

        Select(currentSelect);
    }

    private void RefreshFavorability()
    {
        TamedEntity tamedEntity = MonoInstance<World>.instance.tamedEntityManager.entitiesCanBeTamed[currentSelect];
        txtFavorability.text = Mathf.RoundToInt(tamedEntity.summoningFavorability) + "/" + tamedEntity.maxSummoningFavorability;
        favorabilityBar.value = tamedEntity.summoningFavorability / tamedEntity.maxSummoningFavorability;
    }

    private void RefreshFeedList()
    {
        ItemPackage itemPackage = MonoInstance<World>.instance.itemPackage;
        List<int> foodIDList = MonoInstance<World>.instance.tamedEntityManager.entitiesCanBeTamed[currentSelect].feedController.foodIDList;
        feedIdList.Clear();
        for (int i = 0; i < foodIDList.Count; i++)
        {
            if (itemPackage.GetItemCount(foodIDList[i]) > 0)
            {
                feedIdList.Add(foodIDList[i]);
            }
        }
        InstanceFeedItems(feedIdList.Count);
        for (int i = 0; i < uiFeedEntrys.Length; i++)
        {
            if (i < feedIdList.Count)
            {
                uiFeedEntrys[i].ShowAll();
                uiFeedEntrys[i].imgBt.spriteName = MonoInstance<UIItemIconFactory>.instance.spriteNames[feedIdList[i]];
                uiFeedEntrys[i].txtNum.text = itemPackage.GetItemCount(feedIdList[i]).ToString();
            }
            else
            {
                uiFeedEntrys[i].HideAll();
            }
        }
    }

    private void RefreshPageButtons()
    {
        int summonIndex = MonoInstance<World>.instance.tamedEntityManager.summonIndex;
        for (int i = 0; i < pageButtons.Length; i++)
        {
            if (IsUnlocked(i))
            {
                pageButtons[i].SetUnlock();
            }
            else
            {
                pageButtons[i].SetLock();
            }
            if (i == summonIndex)
            {
                pageButtons[i].SetChecked();
            }
            else
            {
                pageButtons[i].SetUnchecked();
            }
            if (i == currentSelect)
            {
                pageButtons[i].SetSelected();
            }
            else
            {
                pageButtons[i].SetUnselected();
            }
        }
    }

    // Shows mount index; an unlocked one becomes the mount that the HUD's summon button calls.
    private void Select(int index)
    {
        currentSelect = index;
        bool isUnlocked = IsUnlocked(index);
        if (isUnlocked)
        {
            MonoInstance<World>.instance.tamedEntityManager.summonIndex = index;
        }
        RefreshPageButtons();
        NGUITools.SetActive(ojLocked, !isUnlocked);
        NGUITools.SetActive(btFeed, isUnlocked);
        HideDialogFeed();
        RefreshFavorability();
    }

    public void SetSelect(int index)
    {
        MonoInstance<AudioManager>.instance.PlayButtonSound();
        Select(index);
    }

    public void SetSelectNext()
    {
        SetSelect((currentSelect + 1) % pageButtons.Length);
    }

    public void SetSelectPrev()
    {
        SetSelect((currentSelect + pageButtons.Length - 1) % pageButtons.Length);
    }

    /// <summary>
    /// The buy button of a locked mount: buys the chosen mount for its price (Animal_Feeding) through the purchase
    /// confirmation, which refuses it without enough coins or gems.
    /// </summary>
    public void BuyMount()
    {
        MonoInstance<AudioManager>.instance.PlayButtonSound();
        TamedEntity tamedEntity = MonoInstance<World>.instance.tamedEntityManager.entitiesCanBeTamed[currentSelect];
        MonoInstance<GameSceneController>.instance.uiPurchaseComfirmation.Show(GlobalStringManager.dict["purchase_buy_mount"], tamedEntity.price, tamedEntity.moneyType, new PurchaseCallBack(UnlockCurrentSelect), JumpType.Mount);
    }

    // The bought mount is the player's for good (kept in the profile, as the login reward's).
    private void UnlockCurrentSelect()
    {
        GlobalData.mountUnlockArray[currentSelect] = true;
        GlobalDataFile.SaveData();
        Select(currentSelect);
    }

    /// <summary>
    /// The feed button: opens the dialog of the foods in the package that the chosen mount eats.
    /// </summary>
    public void ShowDialogFeed()
    {
        MonoInstance<AudioManager>.instance.PlayButtonSound();
        NGUITools.SetActive(ojDialogFeed, true);
        RefreshFeedList();
        feedList.ResetPosition();
    }
}
