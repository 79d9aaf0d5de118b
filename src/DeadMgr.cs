/*
 * Runs the death screen. Each time it is enabled, it restarts a 10-second countdown and shows a
 * revive panel priced at twice the death count in diamonds. When time runs out, it shows an ad and
 * swaps to the menu and the village name panel. The village name input writes back to the current
 * world's name and to PlayerPrefs on every change.
 */
using UnityEngine;


public class DeadMgr : MonoBehaviour
{
    private float TimeForDead;

    private float TimeDown;

    public GameObject VideoToRevive;

    public GameObject BaoshiToRevive;

    public GameObject TimeDownUI;

    public GameObject BtMenu;

    public UISlider TimeSlider;

    public GameObject CityName;

    public UIInput uiInputByDead;

    public bool isFirst = false;

    public UILabel DiamondsNumber;

    private void Dead()
    {
        // Clearing isFirst makes this run once per countdown; without it, Update would call it
        // every frame after time ran out.
        isFirst = false;
        RiseSdk.Instance.ShowAd("custom");
        HomeKey.handAd = true;
        VideoToRevive.SetActive(value: false);
        BaoshiToRevive.SetActive(value: false);
        TimeDownUI.SetActive(value: false);
        BtMenu.SetActive(value: true);
        CityName.SetActive(value: true);
    }

    private void OnEnable()
    {
        TimeForDead = Time.time;
        if (S_EssePlayer.DeadNumber >= 3)
        {
            ViedoForDead();
        }
        else
        {
            ViedoForDead();
        }
        isFirst = true;
    }

    public void OnInputFinished()
    {
        WorldInfo curWorldInfo = WorldInfoManager.GetCurWorldInfo(GlobalData.worldID);
        if (curWorldInfo != null)
        {
            // The name StringBuilder is emptied and refilled in place.
            curWorldInfo.name.Length = 0;
            curWorldInfo.name.Append(uiInputByDead.value);
            PlayerPrefs.SetString("VILLAGE_G" + GlobalData.worldID, uiInputByDead.value);
            WorldInfoManager.SaveWorldData();
        }
    }

    private void Start()
    {
        TimeForDead = Time.time;
        if (S_EssePlayer.DeadNumber >= 3)
        {
            ViedoForDead();
        }
        else
        {
            ViedoForDead();
        }
        isFirst = true;
        // The saved value is loaded before the change handler is added, so loading it does not
        // trigger a save.
        uiInputByDead.value = PlayerPrefs.GetString("VILLAGE_G" + GlobalData.worldID, "Your Village Name.");
        uiInputByDead.onChange.Add(new EventDelegate(OnInputFinished));
    }

    private void Update()
    {
        TimeDown = Time.time - TimeForDead;
        // The slider drains from 1 to 0 over the 10 seconds after TimeForDead was set.
        if (10f - TimeDown > 0f)
        {

            TimeSlider.value = (10f - TimeDown) / 10f;
        }
        else if (isFirst && !CityName.activeSelf)
        {
            Dead();
        }
    }

    private void ViedoForDead()
    {
        // Shows the cost as x followed by DeadNumber * 2, so three deaths show x6.
        DiamondsNumber.text = "x" + S_EssePlayer.DeadNumber * 2;
        VideoToRevive.SetActive(value: true);
        TimeDownUI.SetActive(value: true);
        BtMenu.SetActive(value: false);
        CityName.SetActive(value: false);
    }
}
