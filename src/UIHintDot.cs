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
        this.controlPos.x = (startPos.x + endPos.x) / 2f;
        float num = Mathf.Abs(endPos.y - startPos.y);
        this.controlPos.y = (startPos.y + endPos.y) / 2f + Random.Range(-num * 0.5f, num * 0.7f);
        this.startTime = MonoInstance<TimeManager>.instance.realtime;
    }

    private void Update()
    {
        if (this.IsEnabled)
        {
            float d = MonoInstance<TimeManager>.instance.realtime - this.startTime;
            float num = d * d;
            this.curvePos.x = (1f - num) * (1f - num) * this.startPos.x + 2f * num * (1f - num) * this.controlPos.x + num * num * this.endPos.x;
            this.curvePos.y = (1f - num) * (1f - num) * this.startPos.y + 2f * num * (1f - num) * this.controlPos.y + num * num * this.endPos.y;
            this.tr.localPosition = this.curvePos;
            this.tr.localScale = Vector3.Lerp(this.startScale, this.endScale, num);
            if (num > 1f)
            {
                this.IsEnabled = false;
                this.sprite.enabled = false;
                MonoInstance<GameSceneController>.instance.uiPlaying.ShowMissionHint();
            }
        }
    }
}
