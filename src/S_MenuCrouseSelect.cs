/*
 * Tutorial-selection menu panel. A click on an entry is matched to that entry's position in the
 * list, and the position becomes the world ID for a tutorial run, after which the interlude scene
 * is loaded. Showing the panel resets its scroll list and opens the platform feature view; hiding
 * the panel or entering a tutorial closes it again.
 */
using System.Collections.Generic;
using UnityEngine;

public class S_MenuCrouseSelect : NewUIBase
{
    [UnityEngine.Serialization.FormerlySerializedAs("uiTutorialEntrys")]
    public List<UISelectTutorialEntry> menuCrouseEntrys;
    [UnityEngine.Serialization.FormerlySerializedAs("tutorialListView")]
    public UIScrollView crouseListView;

    /// <summary>
    /// The index is stored directly as GlobalData.worldID, and the mode flags are set before the
    /// level load so they are already in place when the interlude scene starts.
    /// </summary>
    public void EnterTutorial(int index)
    {
        GlobalData.worldID = index;
        GlobalData.interludeType = GlobalData.InterludeType.ToGame;
        GlobalData.isTutorial = true;
        Application.LoadLevel("interlude");
        Platform.CloseFeatureView();
    }

    public void EnterTutorialToTwo()
    {
        GlobalData.worldID = 1;
        GlobalData.interludeType = GlobalData.InterludeType.ToGame;
        GlobalData.isTutorial = true;
        Application.LoadLevel("interlude");
        Platform.CloseFeatureView();
    }

    public override void Hide()
    {
        base.Hide();
        Platform.CloseFeatureView();
    }

    /// <summary>
    /// Entries are matched by reference. An entry not in the list does nothing, and a duplicated
    /// entry resolves to its first index. For example, the third entry starts tutorial world 2.
    /// </summary>
    public void SelectWorld(UISelectTutorialEntry entry)
    {
        for (int i = 0; i < menuCrouseEntrys.Count; i++)
        {
            if (menuCrouseEntrys[i] == entry)
            {
                MonoInstance<ButtonSoundController>.instance.Play();
                EnterTutorial(i);
                break;
            }
        }
    }

    public override void Show()
    {
        base.Show();
        crouseListView.ResetPosition();
        Platform.ShowFeatureView(0);
    }
}
