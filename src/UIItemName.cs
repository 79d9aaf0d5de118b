/*
 * Hide, SetName and Update have empty bodies, so this component never changes its label.
 */
using UnityEngine;

public class UIItemName : MonoBehaviour
{
    private const float SHOW_TIME_DURATION = 2f;
    public UILabel itemName;
    private float timeFlag;

    public void Hide()
    {
    }

    public void SetName(string name)
    {
    }

    private void Update()
    {
    }
}
