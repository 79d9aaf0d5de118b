/*
 * Plus or minus button for the shop's sell amount, with press-and-hold repeat. A press records the
 * time and starts repeat mode; once the button has been held longer than PRESS_TIME_DURATION,
 * Update changes the amount every frame until release or drag-out. A release within that time
 * counts as a click and changes the amount once.
 */
using UnityEngine;

public class UIShopChangeSellAmountButtonEvent : MonoBehaviour 
{
	public enum ChangeType 
	{
		Plus,
		Minus
	}
	
	private const float PRESS_TIME_DURATION = 0.5f;
	
	public UIShop uiShop;
	
	public ChangeType changeType;
	
	private bool isContinousChange;
	
	private float timeFlag;
	
	void  ButtonClick (GameObject go)
	{
		// A hold longer than 0.5 s has already repeated, so its click adds nothing more.
		if(!isContinousChange && MonoInstance<TimeManager>.instance.time-timeFlag<=PRESS_TIME_DURATION) SendEvent();
	}
	
	private void  ButtonPress (GameObject go,bool isPressed)
	{
		if(isPressed)
		{
			isContinousChange = true;
			timeFlag = MonoInstance<TimeManager>.instance.time;
		}
		else 
		{
			isContinousChange = false;
		}
	}
	
	private void  DragOut (GameObject go1, GameObject go2)
	{
		isContinousChange = false;
	}
	
	void OnEnable()
	{
		isContinousChange = false;
	}
	
	private void SendEvent()
	{
		if(changeType == ChangeType.Plus)
		{
			uiShop.PlusSellAmount();
		}
		else if(changeType == ChangeType.Minus)
		{
			uiShop.MinusSellAmount();
		}
	}
	
	void Start()
	{
		UIEventListener listener = GetComponent<UIEventListener>();
		listener.onClick = ButtonClick;
		listener.onDragOut = DragOut;
		listener.onPress = ButtonPress;
		isContinousChange = false;
	}
	
	void Update()
	{
		if(isContinousChange && MonoInstance<TimeManager>.instance.time-timeFlag>PRESS_TIME_DURATION)
		{
			SendEvent();
		}
	}
}
