/*
 * One page button of the mount tab: a click selects page index on NewUITabMount, and the tab sets
 * the button's look through the Set methods.
 */
using UnityEngine;

public class UIMountPageButtonEvent : MonoBehaviour
{
    public NewUITabMount uiMount;
    public int index;
    public UISprite icon;
    public UISprite imgCheck;
    public string lockSpriteName;
    public string normalSpriteaName;
   
    private void ButtonClick(GameObject go)
    {
        this.uiMount.SetSelect(index);
    }

    public void SetChecked()
    {
        // The checked state only toggles the check mark, and the lock state only swaps the icon
        // between the two serialized sprite names.
        this.imgCheck.enabled = true;
    }

    public void SetLock()
    {
        this.icon.spriteName = lockSpriteName;
    }

    public void SetSelected()
    {
        // Selection is shown as a 1.2 scale in x and y, which SetUnselected restores to one.
        base.transform.localScale = new Vector3(1.2f, 1.2f, 1f);
    }

    public void SetUnchecked()
    {
        this.imgCheck.enabled = false;
    }

    public void SetUnlock()
    {
        this.icon.spriteName = normalSpriteaName;
    }

    public void SetUnselected()
    {
        base.transform.localScale = Vector3.one;
    }

    private void Start()
    {
        base.GetComponent<UIEventListener>().onClick = new UIEventListener.VoidDelegate(this.ButtonClick);
    }
}
