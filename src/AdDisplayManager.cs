/// <summary>
/// Decides when a full-screen ad may show and stops game time while one is up. Outside the
/// tutorial, the first two requests only count and restart the timer. The third request shows an ad
/// if one is ready, and later ones need 60 real seconds since the timer or force.
/// </summary>
public class AdDisplayManager
{
	private const float AD_COOL_TIME = 60f;

    public bool isShowFullScreen;

	private int count;

	private float timeFlag;

	public void ForceResetTime()
	{
		this.timeFlag = MonoInstance<TimeManager>.instance.realtime;
	}

	public void HideFullScreenAd()
	{
		if (this.isShowFullScreen)
		{
			Platform.CloseFullScreen();
			this.ResumeFromFullScreenAd();
		}
	}

	public void ResumeFromFullScreenAd()
	{
		if (this.isShowFullScreen)
		{
			// The cooldown counts from when the ad closes; time resumes only if the pause UI is
			// hidden.
			this.timeFlag = MonoInstance<TimeManager>.instance.realtime;
			if (!MonoInstance<GameSceneController>.instance.uiPause.gameObject.active)
			{
				MonoInstance<TimeManager>.instance.Resume();
			}
			this.isShowFullScreen = false;
		}
	}

	public void ShowFullScreenAd(bool force = false)
	{
		if (!MonoInstance<World>.instance.isTutorial && !this.isShowFullScreen)
		{
			if (this.count == 0 || this.count == 1)
			{
				this.count++;
				this.timeFlag = MonoInstance<TimeManager>.instance.realtime;
			}
			else if ((MonoInstance<TimeManager>.instance.realtime - this.timeFlag >= AD_COOL_TIME) || this.count == 2 || force)
			{
				if (Platform.IsFullScreenReady())
				{
					Platform.ShowFullScreen();
					MonoInstance<TimeManager>.instance.Stop();
					this.isShowFullScreen = true;
				}
				this.count++;
			}
		}
	}
}
