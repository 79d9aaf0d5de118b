/// <summary>
/// Lets something happen once every period: IsReady is true once the period has passed, then the wait starts again.
/// </summary>
public class Regulator
{
    private float period;
    private float timeLeft;

    public Regulator(float period)
    {
        this.period = period;
        this.timeLeft = period;
    }

    public bool IsReady(float deltaTime)
    {
        timeLeft -= deltaTime;
        if (timeLeft > 0f)
        {
            return false;
        }
        timeLeft = period;
        return true;
    }

    public void Reset()
    {
        timeLeft = period;
    }
}
