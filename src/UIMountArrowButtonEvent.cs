/*
 * Click handler for the mount carousel arrows; Start attaches it to the UIEventListener on the
 * same object.
 */
using UnityEngine;

public class UIMountArrowButtonEvent : MonoBehaviour
{
    public NewUITabMount uiMount;
    public ArrowType type;

    private void ButtonClick(GameObject go)
    {
        // Prev steps back; any other ArrowType value, such as Succ, steps forward.
        if (this.type == ArrowType.Prev)
        {
            this.uiMount.SetSelectPrev();
        }
        else
        {
            this.uiMount.SetSelectNext();
        }
    }

    private void Start()
    {
        base.GetComponent<UIEventListener>().onClick = new UIEventListener.VoidDelegate(this.ButtonClick);
    }

    public enum ArrowType
    {
        Prev = 0,
        Succ = 1
    }
}
