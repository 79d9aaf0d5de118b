// Stand-in for the NGUI plug-in: widgets hold their text, sprite name, value and enabled state; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
    public AnchorPoint leftAnchor = new AnchorPoint();
    public AnchorPoint rightAnchor = new AnchorPoint();
    public AnchorPoint bottomAnchor = new AnchorPoint();
    public AnchorPoint topAnchor = new AnchorPoint();

    public class AnchorPoint
    {
        public float relative;
        public int absolute;

        public void Set(float relative, float absolute)
        {
            this.relative = relative;
            this.absolute = Mathf.RoundToInt(absolute);
        }
    }
}

public class UIWidget : UIRect
{
    public Color color { get; set; } = Color.white;

    public int depth { get; set; }

    public int width { get; set; }
}

public class UILabel : UIWidget
{
    public string text { get; set; } = string.Empty;
}

public abstract class UIBasicSprite : UIWidget
{
    public float fillAmount { get; set; } = 1f;
}

public class UISprite : UIBasicSprite
{
    public string spriteName { get; set; }
}

public class UIPanel : UIRect
{
    public Vector2 clipSoftness { get; set; }

    public void RebuildAllDrawCalls()
    {
    }
}

public class UIWidgetContainer : MonoBehaviour
{
}

public class UIButtonColor : UIWidgetContainer
{
    public Color hover;
    public Color pressed;

    public Color defaultColor { get; set; }

    public void UpdateColor(bool shouldBeEnabled, bool immediate)
    {
    }
}

public class UIButton : UIButtonColor
{
    public List<EventDelegate> onClick = new List<EventDelegate>();

    public bool isEnabled { get; set; } = true;

    // A click runs the callbacks that the scene lists on the button.
    private void OnClick()
    {
        if (isEnabled)
        {
            EventDelegate.Execute(onClick);
        }
    }
}

public class UIProgressBar : UIWidgetContainer
{
    public float value { get; set; }
}

public class UISlider : UIProgressBar
{
}

public class UIInput : MonoBehaviour
{
    private string text = string.Empty;

    public UILabel label;
    public List<EventDelegate> onChange = new List<EventDelegate>();
    public List<EventDelegate> onSubmit = new List<EventDelegate>();
    public bool isEnabled = true;

    public string defaultText { get; set; }

    // Enter pressed on the field runs the onSubmit callbacks.
    public void Submit()
    {
        EventDelegate.Execute(onSubmit);
    }

    // Typing or setting a new value shows it in the label and runs the onChange callbacks, as NGUI does.
    public string value
    {
        get { return text; }
        set
        {
            if (text != value)
            {
                text = value;
                if (label != null)
                {
                    label.text = value;
                }
                EventDelegate.Execute(onChange);
            }
        }
    }
}

public class UIRoot : MonoBehaviour
{
    public int manualHeight = 720;
}

public class UIScrollView : MonoBehaviour
{
    public void ResetPosition()
    {
    }
}

// A tween runs for its duration (on real time, as NGUI's do by default), then calls onFinished.
public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;
    public List<EventDelegate> onFinished = new List<EventDelegate>();
    private float factor;
    private bool isPlaying;

    public void PlayForward()
    {
        enabled = true;
        isPlaying = true;
    }

    public void ResetToBeginning()
    {
        factor = 0f;
    }

    private void Update()
    {
        if (!isPlaying)
        {
            return;
        }
        factor += Time.unscaledDeltaTime / duration;
        if (factor >= 1f)
        {
            isPlaying = false;
            EventDelegate.Execute(onFinished);
        }
    }
}

public class TweenScale : UITweener
{
}

public class TweenAlpha : UITweener
{
}

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);
    public delegate void VectorDelegate(GameObject go, Vector2 delta);
    public delegate void ObjectDelegate(GameObject go, GameObject obj);

    public VoidDelegate onClick;
    public VoidDelegate onDoubleClick;
    public VoidDelegate onDragEnd;
    public BoolDelegate onPress;
    public VectorDelegate onDrag;
    public ObjectDelegate onDragOver;
    public ObjectDelegate onDragOut;

    private void OnClick()
    {
        if (onClick != null)
        {
            onClick(gameObject);
        }
    }

    private void OnDoubleClick()
    {
        if (onDoubleClick != null)
        {
            onDoubleClick(gameObject);
        }
    }

    private void OnPress(bool isPressed)
    {
        if (onPress != null)
        {
            onPress(gameObject, isPressed);
        }
    }

    private void OnDrag(Vector2 delta)
    {
        if (onDrag != null)
        {
            onDrag(gameObject, delta);
        }
    }
}

// NGUI's event camera. Nothing is drawn, so the start tells which widget a touch lands on: it sets the current touch
// and sends the widget NGUI's messages (OnPress, OnDrag, OnClick, OnDoubleClick) through Notify.
public class UICamera : MonoBehaviour
{
    public static MouseOrTouch currentTouch;
    public static int currentTouchID = -1;
    public static RaycastHit lastHit;

    public static bool Raycast(Vector3 inPos, out RaycastHit hit)
    {
        hit = new RaycastHit();
        return false;
    }

    // Sends the message to every component of the widget, as Unity's SendMessage does.
    public static void Notify(GameObject go, string funcName, object obj)
    {
        foreach (Component component in go.GetComponents<Component>())
        {
            if (obj == null)
            {
                Engine.Call(component, funcName);
            }
            else
            {
                Engine.Call(component, funcName, obj);
            }
        }
    }

    public class MouseOrTouch
    {
        public Vector2 pos;
    }
}
