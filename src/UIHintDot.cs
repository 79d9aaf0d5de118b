/*
 * Moves a sprite along a quadratic Bézier curve in local space, and scales it from startScale to
 * endScale on the way. StartBezier arms the dot, and Update moves it each frame using the
 * TimeManager real-time clock. On arrival the dot hides its sprite and asks the playing UI to show
 * the mission hint. IsEnabled also acts as the busy flag that UIMessage uses to find an idle dot.
 * Start caches the transform, so StartBezier must not run before Start.
 */
using UnityEngine;

public class UIHintDot : MonoBehaviour
{
    private Vector3 startPos;
    private Vector3 endPos;
    private Vector3 controlPos;
    private Vector3 endScale = Vector3.one;
    public UISprite sprite;
    private float startTime;
    private Transform tr;
    public Vector3 startScale;

    private Vector3 curvePos;

    public bool IsEnabled { get; private set; }

    private void Start()
    {
        this.tr = base.transform;
        this.IsEnabled = false;
    }

    public void StartBezier(Vector3 startPos, Vector3 endPos)
    {
        this.IsEnabled = true;
        this.startPos = startPos;
        this.endPos = endPos;
        this.tr.localPosition = startPos;
        this.tr.localScale = this.startScale;
        this.sprite.enabled = true;
        // The control point sits at the horizontal midpoint and at the vertical midpoint shifted
        // by a random amount between -50% and +70% of the vertical gap. For example, start y 0 and
        // end y 100 give a control y between 0 and 120, so the arc bends either way but leans
        // toward larger y.
        this.controlPos.x = (startPos.x + endPos.x) / 2f;
        float height = Mathf.Abs(endPos.y - startPos.y);
        this.controlPos.y = (startPos.y + endPos.y) / 2f + Random.Range(-height * 0.5f, height * 0.7f);
        this.startTime = MonoInstance<TimeManager>.instance.realtime;
    }

    private void Update()
    {
        if (this.IsEnabled)
        {
            float elapsed = MonoInstance<TimeManager>.instance.realtime - this.startTime;
            // Progress is elapsed seconds squared, so motion starts slowly and speeds up, reaching
            // the end point at 1 s; at 0.5 s progress is 0.25.
            float progress = elapsed * elapsed;
            // Quadratic Bézier, (1-t)²·start + 2t(1-t)·control + t²·end; the z of curvePos is
            // never assigned and stays 0.
            this.curvePos.x = (1f - progress) * (1f - progress) * this.startPos.x + 2f * progress * (1f - progress) * this.controlPos.x + progress * progress * this.endPos.x;
            this.curvePos.y = (1f - progress) * (1f - progress) * this.startPos.y + 2f * progress * (1f - progress) * this.controlPos.y + progress * progress * this.endPos.y;
            this.tr.localPosition = this.curvePos;
            this.tr.localScale = Vector3.Lerp(this.startScale, this.endScale, progress);
            if (progress > 1f)
            {
                this.IsEnabled = false;
                this.sprite.enabled = false;
                MonoInstance<GameSceneController>.instance.uiPlaying.ShowMissionHint();
            }
        }
    }
}
