/*
 * Shows or hides one converter queue slot. The button sprite always toggles, while the count
 * label, background and progress circle toggle only when assigned. Percentage calls go straight to
 * the circle and need it to be set.
 */
using UnityEngine;

public class NewUIItemConverterEntry : MonoBehaviour
{
	public void Hide()
	{
		this.imgBt.enabled = false;
		if (this.txtNum != null)
		{
			this.txtNum.enabled = false;
		}
		if (this.imgBack != null)
		{
			this.imgBack.enabled = false;
		}
		if (this.circlePercentage != null)
		{
			this.circlePercentage.Hide();
		}
	}

	public void ResetPercentage()
	{
		this.circlePercentage.Reset();
	}

	public void SetPercentage(int percentage)
	{
		this.circlePercentage.SetPercentage(percentage);
	}

	public void Show()
	{
		this.imgBt.enabled = true;
		if (this.txtNum != null)
		{
			this.txtNum.enabled = true;
		}
		if (this.imgBack != null)
		{
			this.imgBack.enabled = true;
		}
		if (this.circlePercentage != null)
		{
			this.circlePercentage.Show();
		}
	}

	public UISprite imgBt;

	public UILabel txtNum;

	public UISprite imgBack;

	public NewUICirclePercentage circlePercentage;
}
