/// <summary>
/// The timed status an entity is under (for example Sleep, cast by the hypnosis magic): which one, at what level and
/// how long it has lasted. It wears off after SECONDS_PER_LEVEL seconds for each level.
/// </summary>
public class BuffController
{
    public const float SECONDS_PER_LEVEL = 10f;

    public BuffType buffType = BuffType.None;
    public int buffLevel;
    public float buffPassedTime;

    public BuffType GetBuff()
    {
        return buffType;
    }

    public void Reset(BuffType buffType, int buffLevel, float buffPassedTime)
    {
        this.buffType = buffType;
        this.buffLevel = buffLevel;
        this.buffPassedTime = buffPassedTime;
    }

    public void ResetAllEffect()
    {
        buffType = BuffType.None;
        buffLevel = 0;
        buffPassedTime = 0f;
    }

    /// <summary>
    /// Lets the status run for deltaTime more seconds, and ends it once it has lasted its time.
    /// </summary>
    public void Update(float deltaTime)
    {
        if (buffType == BuffType.None)
        {
            return;
        }
        buffPassedTime += deltaTime;
        if (buffPassedTime >= buffLevel * SECONDS_PER_LEVEL)
        {
            ResetAllEffect();
        }
    }
}
