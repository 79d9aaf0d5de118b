/*
 * Create-world panel. The player picks Creative or Survival mode and, for Survival, a difficulty
 * from 0 to 3; each choice is written straight into GlobalData. The name field copies its text
 * into the static worldName on every change. CreateNewWorld asks WorldInfoManager for a world,
 * flags it in PlayerPrefs, and enters it through the interlude scene using the world's own mode
 * and difficulty. Start resets the panel to Creative at difficulty 0.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class S_ProduceWorld : MonoBehaviour
{
    public GameObject[] arrows;
    public UILabel difficuiltyText;
    public string[] difficuiltyName;
    public GameObject[] levelDifficulty;
    public UIButton btSurvivalModel;
    public UIButton btCreativeModel;
    public GameObject objGameDifficulty;
    public string selectSpriteName;
    public string UnselectSpriteName;
    public UIInput inputFiled;
    /// <summary>
    /// This is static, so it stays available after the panel and scene change. It is updated on
    /// every edit, not only on submit.
    /// </summary>
    public static string worldName;

    public void CreateNewWorld()
    {
        MonoInstance<ButtonSoundController>.instance.Play();
        WorldInfo worldInfo = WorldInfoManager.CreateNewWorld();
        if (worldInfo != null)
        {
            // The per-world key "WORLD"+id is set to 1. EnterWorld reads it back into
            // MenuSelect.IsFirstEnterWorld, defaulting to 1 when the key is absent.
            PlayerPrefs.SetInt("WORLD" + worldInfo.id, 1);
        }
        // FIRSTGAME is cleared whether or not a world was created.
        PlayerPrefs.SetInt("FIRSTGAME", 0);
        MonoInstance<S_MainMenuController>.instance.FirstGamePlay = 0;
        if (worldInfo != null)
        {
            EnterWorld(worldInfo);
        }
    }

    private void EnterWorld(WorldInfo worldInfo)
    {
        // Storing FirstRate as 1 is what later lets S_MenuMain.Show open the rate dialog.
        PlayerPrefs.SetInt("FirstRate", 1);
        RiseSdk.Instance.ShowAd("custom");
        HomeKey.handAd = true;
        GlobalData.worldID = worldInfo.id;
        // Mode and difficulty come from the WorldInfo, not from the panel's GlobalData values.
        GlobalData.GameDifficulty = worldInfo.GameDifficulty;
        GlobalData.GameModel = worldInfo.GameMode;
        MenuSelect.IsFirstEnterWorld = PlayerPrefs.GetInt("WORLD" + worldInfo.id, 1);
        GlobalData.interludeType = GlobalData.InterludeType.ToGame;
        GlobalData.isTutorial = false;
        Application.LoadLevel("interlude");
        Platform.CloseFeatureView();
    }

    public void OnInputFinished()
    {
        worldName = inputFiled.value;
    }

    public void SelectCreativeModel()
    {
        btSurvivalModel.isEnabled = true;
        btSurvivalModel.GetComponent<UISprite>().spriteName = UnselectSpriteName;
        btCreativeModel.GetComponent<UISprite>().spriteName = selectSpriteName;
        // The selected mode's button is disabled, so it can't be pressed again until the other
        // mode is picked.
        btCreativeModel.isEnabled = false;
        objGameDifficulty.SetActive(false);
        GlobalData.GameModel = 0;
    }

    public void SelectSurvivalModel()
    {
        btSurvivalModel.isEnabled = false;
        btSurvivalModel.GetComponent<UISprite>().spriteName = selectSpriteName;
        btCreativeModel.isEnabled = true;
        btCreativeModel.GetComponent<UISprite>().spriteName = UnselectSpriteName;
        objGameDifficulty.SetActive(true);
        // Entering Survival always restarts the difficulty at 0 (PEACE).
        SetSpeace();
        GlobalData.GameModel = 1;
    }

    public void SetEasy()
    {
        GlobalData.GameDifficulty = 1;
        // Every marker is switched to its "two" child, then only index 1 is switched to "one".
        // This needs at least two markers, each with children named "one" and "two".
        int index = 0;
        int count = levelDifficulty.Length;
        while (index < count)
        {
            GameObject gameObject = levelDifficulty[index];
            gameObject.transform.FindChild("one").transform.gameObject.SetActive(false);
            gameObject.transform.FindChild("two").transform.gameObject.SetActive(true);
            index++;
        }
        levelDifficulty[1].transform.FindChild("one").transform.gameObject.SetActive(true);
        levelDifficulty[1].transform.FindChild("two").transform.gameObject.SetActive(false);
    }

    public void SetHard()
    {
        GlobalData.GameDifficulty = 3;
        int index = 0;
        // Same marker reset as SetEasy, but index 3 is highlighted, so four markers are needed.
        int count = levelDifficulty.Length;
        while (index < count)
        {
            GameObject gameObject = levelDifficulty[index];
            gameObject.transform.FindChild("one").transform.gameObject.SetActive(false);
            gameObject.transform.FindChild("two").transform.gameObject.SetActive(true);
            index++;
        }
        levelDifficulty[3].transform.FindChild("one").transform.gameObject.SetActive(true);
        levelDifficulty[3].transform.FindChild("two").transform.gameObject.SetActive(false);
    }

    public void SetSpeace()
    {
        GlobalData.GameDifficulty = 0;
        // arrows[0] pairs with LeftArrow and arrows[1] with RightArrow. At the lowest level, only
        // the right arrow is shown.
        arrows[0].SetActive(false);
        arrows[1].SetActive(true);
        difficuiltyText.text = "PEACE";
    }

    public void LeftArrow()
    {
        // Difficulty stops at 0. For example, from 2 one press gives 1, both arrows show, and the
        // label becomes difficuiltyName[1]; a second press gives 0 and hides arrows[0].
        if (GlobalData.GameDifficulty != 0)
        {
            GlobalData.GameDifficulty--;
            if (GlobalData.GameDifficulty == 0)
            {
                arrows[0].SetActive(false);
                arrows[1].SetActive(true);
            }
            else
            {
                arrows[0].SetActive(true);
                arrows[1].SetActive(true);
            }
            difficuiltyText.text = difficuiltyName[GlobalData.GameDifficulty];
        }
    }

    public void RightArrow()
    {
        // Difficulty stops at 3, where arrows[1] is hidden. difficuiltyName must cover indices 0
        // through 3.
        if (GlobalData.GameDifficulty != 3)
        {
            GlobalData.GameDifficulty++;
            if (GlobalData.GameDifficulty == 3)
            {
                arrows[0].SetActive(true);
                arrows[1].SetActive(false);
            }
            else
            {
                arrows[0].SetActive(true);
                arrows[1].SetActive(true);
            }
            difficuiltyText.text = difficuiltyName[GlobalData.GameDifficulty];
        }
    }

    public void SetUsual()
    {
        GlobalData.GameDifficulty = 2;
        int index = 0;
        // Same marker reset as SetEasy, with index 2 highlighted.
        int count = levelDifficulty.Length;
        while (index < count)
        {
            GameObject gameObject = levelDifficulty[index];
            gameObject.transform.FindChild("one").transform.gameObject.SetActive(false);
            gameObject.transform.FindChild("two").transform.gameObject.SetActive(true);
            index++;
        }
        levelDifficulty[2].transform.FindChild("one").transform.gameObject.SetActive(true);
        levelDifficulty[2].transform.FindChild("two").transform.gameObject.SetActive(false);
    }

    private void Start()
    {
        btSurvivalModel.isEnabled = true;
        btSurvivalModel.GetComponent<UISprite>().spriteName = UnselectSpriteName;
        btCreativeModel.GetComponent<UISprite>().spriteName = selectSpriteName;
        btCreativeModel.isEnabled = false;
        objGameDifficulty.SetActive(false);
        GlobalData.GameModel = 0;
        GlobalData.GameDifficulty = 0;
        // Because this is registered on onChange rather than on submit, worldName tracks each
        // edit.
        inputFiled.onChange.Add(new EventDelegate(new EventDelegate.Callback(
            OnInputFinished)));
    }

    public void ToUiSelectPn()
    {
        // Hides this panel by deactivating its GameObject, then shows the selection menu.
        base.gameObject.SetActive(false);
        MonoInstance<S_MainMenuController>.instance.menuSelect.Show();
    }

    private void Update()
    {
    }
}
