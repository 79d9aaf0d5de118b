/*
 * One pooled toast. Show sets the text and hint flag, activates the object and restarts the
 * zoom-in. Update runs the zoom-in, holds for 2 s of TimeManager real time, zooms out and then
 * calls Hide. Being inactive marks the entry as free for UIMessage, and hiding an entry flagged
 * for a hint launches a hint dot from its local position.
 */
using UnityEngine;

public class UIMessageEntry : MonoBehaviour
{
    public UILabel description;
    private bool zoomInFlag;
    private bool zoomOutFlag;
    private const float DURATION_TIME = 2f;
    private bool moveFlag;
    public UIAnimationZoom zoomAnimation;
    public UIAnimationTranslate translateAnimation;
    private float timeFlag;

    private bool showHint;

    public void Hide()
    {
        NGUITools.SetActive(base.gameObject, false);
        if (this.showHint)
        {
            MonoInstance<GameSceneController>.instance.uiMessage.ShowMessageHint(base.transform.localPosition);
        }
    }

    public bool IsShowedUp()
    {
        // Also true before the first Show, since zoomInFlag starts out false.
        return !zoomInFlag;
    }

    public bool IsValid()
    {
        // Free means inactive; an active entry is still on display.
        return !base.gameObject.active;
    }

    public void RiseUp(float offset)
    {
        // moveFlag keeps Update stepping the translate animation until that animation reports
        // completion.
        this.moveFlag = true;
        Vector3 targetOffset = new Vector3(0f, offset, 0f);
        this.translateAnimation.AddTargetOffset(targetOffset);
    }

    public void Show(MessageUnion message)
    {
        this.description.text = message.message;
        this.showHint = message.showHint;
        NGUITools.SetActive(base.gameObject, true);
        this.zoomInFlag = true;
        this.zoomOutFlag = false;
        this.zoomAnimation.direction = UIAnimationZoom.ZoomDirection.In;
        this.zoomAnimation.Reset();
        this.translateAnimation.Reset(Vector3.zero, Vector3.zero);
    }
    private void Update()
    {
        if (this.moveFlag && this.translateAnimation.Update())
        {
            this.moveFlag = false;
        }
        if (this.zoomInFlag)
        {
            if (this.zoomAnimation.Update())
            {
                this.zoomInFlag = false;
                // Marks the start of the 2-second hold after the zoom-in completes.
                this.timeFlag = MonoInstance<TimeManager>.instance.realtime;
            }
        }
        else
        {
            // zoomOutFlag stops the zoom-out from restarting on later frames.
            if (!this.zoomInFlag && !this.zoomOutFlag && ((MonoInstance<TimeManager>.instance.realtime - this.timeFlag) > DURATION_TIME))
            {
                this.zoomOutFlag = true;
                this.zoomAnimation.direction = UIAnimationZoom.ZoomDirection.Out;
                this.zoomAnimation.Reset();
            }
            if (this.zoomOutFlag && this.zoomAnimation.Update())
            {
                this.zoomOutFlag = false;
                this.Hide();
            }
        }
    }
}
