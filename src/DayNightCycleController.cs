/*
 * Drives the day-night cycle from a tick count that wraps every totalTicksPerDay. The tick time
 * becomes a dayTime in [0, 2), which sets the fog colour, the skybox blend and the sun and moon
 * positions. It also sets a stepped SkyLightReduce value, and a change in that value flags World
 * for a sky light update. Initialize must run first, because it derives the dawn and twilight tick
 * marks that SetSkyLightReduce relies on.
 */
using UnityEngine;

public class DayNightCycleController : MonoInstance<DayNightCycleController>
{
    public Color dayColor;

    public Color nightColor;

    public byte SkyLightReduce
    {
        get;
        private set;
    }

    public UnityEngine.Color NewColor;

    public CelestialBody sun;

    public CelestialBody moon;

    public int totalTicksPerDay = 900;

    private const float DAWN_START_RATIO = 0.43f;

    private const float DAWN_DURATION = 7.5f;

    private const int SKY_LIGHT_REDUCE_STEP = 20;

    private const int NIGHT_SKY_LIGHT = 8;

    private float lastDayTime;

    private float targetDayTime;

    private int dawnStartTicks;

    private int twilightStartTicks;

    public void ForceSetTime(int timeTicks)
    {
        timeTicks %= totalTicksPerDay;
        float dayTime = (float)timeTicks * 2f / (float)totalTicksPerDay;
        targetDayTime = dayTime;
        lastDayTime = targetDayTime;
        SetFogColor(lastDayTime);
        SetSkyColor(lastDayTime);
        sun.SetTime(lastDayTime);
        moon.SetTime(lastDayTime);
        SetSkyLightReduce(timeTicks);
    }

    public void Initialize(int timeTicks)
    {
        timeTicks %= totalTicksPerDay;
        // With 900 ticks per day, this is 450 * 0.43 truncated to 193, and twilight then starts at
        // 900 - 193 - 60 = 647.
        dawnStartTicks = (int)((float)(totalTicksPerDay / 2) * 0.43f);
        twilightStartTicks = totalTicksPerDay - dawnStartTicks - 60;
        ForceSetTime(timeTicks);
    }

    public bool IsAtNight()
    {
        return SkyLightReduce >= 8;
    }

    public bool IsSkyDark()
    {
        return SkyLightReduce != 0;
    }

    private void LateUpdate()
    {
        sun.SetTime(lastDayTime);
        moon.SetTime(lastDayTime);
    }

    /// <summary>
    /// A dayTime above 1 is folded back, so the two halves of the cycle mirror each other.
    /// Color.Lerp clamps t, so the fog reaches the day colour once the folded value passes about
    /// 0.563 (0.43 + 1/7.5).
    /// </summary>
    private void SetFogColor(float dayTime)
    {
        if (dayTime > 1f)
        {
            dayTime = 2f - dayTime;
        }
        float t = Mathf.Clamp01(dayTime - 0.43f) * 7.5f;
        RenderSettings.fogColor = Color.Lerp(nightColor, dayColor, t);
    }

    private void SetSkyColor(float dayTime)
    {
        float blend = dayTime;
        if (dayTime > 1f)
        {
            blend = 2f - blend;
        }
        blend = Mathf.Clamp01((blend - 0.43f) * 7.5f);
        RenderSettings.skybox.SetFloat("_Blend", blend);
    }

    private void SetSkyLightReduce(int timeTicks)
    {
        if (timeTicks < dawnStartTicks)
        {
            SkyLightReduce = 8;
        }
        else if (timeTicks >= dawnStartTicks && timeTicks < dawnStartTicks + 60)
        {
            // Dawn lowers the value in three 20-tick steps: with the default day, ticks 193, 213
            // and 233 give 6, 4 and 2, and tick 253 reaches 0.
            SkyLightReduce = (byte)(8 - ((timeTicks - dawnStartTicks) / 20 + 1) * 2);
        }
        else if (timeTicks < twilightStartTicks)
        {
            SkyLightReduce = 0;
        }
        else if (timeTicks < twilightStartTicks + 60)
        {
            // Twilight raises the value the same way: ticks 647, 667 and 687 give 2, 4 and 6, and
            // from tick 707 it is 8.
            SkyLightReduce = (byte)(((timeTicks - twilightStartTicks) / 20 + 1) * 2);
        }
        else
        {
            SkyLightReduce = 8;
        }
    }

    public void SetTime(int timeTicks)
    {
        timeTicks %= totalTicksPerDay;
        byte skyLightReduce = SkyLightReduce;
        SetSkyLightReduce(timeTicks);
        if (SkyLightReduce != skyLightReduce)
        {
            World.instance.NeedUpdateSkyLight = true;
        }
        float dayTime = (float)timeTicks * 2f / (float)totalTicksPerDay;
        targetDayTime = dayTime;
        // The displayed time snaps only when the target wraps past midnight, for example last 1.95
        // and target 0.01; otherwise Update eases toward it.
        if (lastDayTime - targetDayTime > 1f)
        {
            lastDayTime = targetDayTime;
        }
    }

    public int SetToDayTime(int timeTicks)
    {
        int result = timeTicks;
        timeTicks %= totalTicksPerDay;
        if (timeTicks < dawnStartTicks + 60)
        {
            // Returns an unwrapped tick count advanced to the end of the next dawn ramp, when sky
            // light is full. With 900 ticks, 1000 becomes 1153 and 1500 becomes 2053.
            return result + (dawnStartTicks + 60 - timeTicks);
        }
        return result + (totalTicksPerDay - timeTicks + dawnStartTicks + 60);
    }

    private void Update()
    {
        // Each frame moves a Time.deltaTime fraction of the remaining gap, so the colours ease
        // toward the target instead of jumping.
        lastDayTime = Mathf.Lerp(lastDayTime, targetDayTime, Time.deltaTime);
        SetFogColor(lastDayTime);
        SetSkyColor(lastDayTime);
    }
}
