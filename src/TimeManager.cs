using UnityEngine;

/// <summary>
/// The game scene's clocks and its pause. Stop pauses the game (Time.timeScale 0) while a screen such as the pause
/// menu, the store or an ad is up; Resume lets it run again.
/// </summary>
public class TimeManager : MonoInstance<TimeManager>
{
    public bool IsPause;

    /// <summary>
    /// Seconds since the scene started, counting paused time too: for the screens that keep moving while the
    /// game stands (messages, hint dots, the ad cool-down).
    /// </summary>
    public float realtime;

    /// <summary>
    /// Seconds of play since the scene started; it stands still while the game is paused.
    /// </summary>
    public float sceneTime;

    /// <summary>
    /// The engine's play clock (Time.time), for cool-downs; it stands still while the game is paused.
    /// </summary>
    public float time;

    public void Stop()
    {
        IsPause = true;
        Time.timeScale = 0f;
    }

    public void Resume()
    {
        IsPause = false;
        Time.timeScale = 1f;
    }

    private void Update()
    {
        realtime += Time.unscaledDeltaTime;
        sceneTime += Time.deltaTime;
        time = Time.time;
    }
}
