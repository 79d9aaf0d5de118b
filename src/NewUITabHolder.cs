using UnityEngine;

/// <summary>
/// The tab bar of the package screen: shows the page of the chosen tab and lights its button.
/// </summary>
public class NewUITabHolder : MonoBehaviour
{
    public GameObject[] tabs;
    public UISprite[] tabButtons;
    public string normalTabSpriteName;
    public string highLightTabSpriteName;
    public int currentTab;

    public void SetSelect(int tabIndex)
    {
        currentTab = tabIndex;
        for (int i = 0; i < tabs.Length; i++)
        {
            NGUITools.SetActive(tabs[i], i == tabIndex);
            tabButtons[i].spriteName = i == tabIndex ? highLightTabSpriteName : normalTabSpriteName;
        }
    }
}
