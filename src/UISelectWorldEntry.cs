/*
 * One world slot in the world selection menu. SetInfo binds a WorldInfo and uses the menu mode to
 * show the delete icon and to enable the buttons or the name field; it also fills in the date and
 * game mode from saved data. Clicks and deletes are passed back to the menu along with this entry,
 * and edits to the name field are written to the WorldInfo and PlayerPrefs.
 */
using UnityEngine;

public class UISelectWorldEntry : MonoBehaviour {
	

	public UILabel nameLabel;

	
	public MenuSelect uiSelect;
	
	public UISprite imgDelete;
	
	public UILabel txtTime;
	
	public UILabel txtSize;
	
	public UIInput inputField;
	
	public BoxCollider inputBoxCollider;
	
	public UISprite outBoundary;

	public UIButton[] buttonArray;
	
	private WorldInfo worldInfo;

	// Use this for initialization
	void Start () 
	{
		buttonArray = GetComponents<UIButton>();
		inputField.onChange.Add(new EventDelegate(OnInputFinished));
	}
	
	void  ButtonClick (GameObject go)
	{
		uiSelect.SelectWorld(this);
	}
	
	public void Delete()
	{
		uiSelect.DeleteWorld(this);
	}
	
	public void Hide()
	{
		NGUITools.SetActive(gameObject, false);
	}
	
	public void OnInputFinished() 
	{
		// Before SetInfo binds a world, edits are ignored; afterwards each change rewrites the
		// name and saves both the per-world key and the world data.
		if (worldInfo != null) 
		{
			worldInfo.name.Length = 0;
			worldInfo.name.Append(inputField.value);
			PlayerPrefs.SetString("VILLAGE_G" + worldInfo.id, inputField.value);
			WorldInfoManager.SaveWorldData();
		}
	}
	
	public void SetInfo(WorldInfo worldInfo, MenuSelect.SelectMode mode)
	{
		Debug.Log("info name is ========" + worldInfo.name.ToString());
		this.worldInfo = worldInfo;
		inputField.value = PlayerPrefs.GetString("VILLAGE_G" + worldInfo.id, "Your Village Name.");
		
		// The delete icon shows in any mode but Normal, the buttons work only in Normal, and the
		// name field only in Edit.
		bool showDeleteImg = !(mode == MenuSelect.SelectMode.Normal);
		imgDelete.transform.gameObject.SetActive(showDeleteImg);
		
		foreach(UIButton button in buttonArray)
		{
			button.isEnabled = (mode == MenuSelect.SelectMode.Normal);
		}
		bool active = (mode == MenuSelect.SelectMode.Edit);
		
		inputBoxCollider.enabled = inputField.isEnabled = active;
		
		string date = SaveHelper.GetWorldDate(worldInfo.id);
		if(string.IsNullOrEmpty(date))
		{
			txtTime.text = "NOT CREATED";
			txtSize.text = string.Empty;
		}
		else
		{
			txtTime.text = date;
			int difficulty = PlayerPrefs.GetInt("gamedifficulty" + worldInfo.id, 0);
			if(PlayerPrefs.GetInt("gamemode" + worldInfo.id, 0) == 0)
			{
				txtSize.text = "Creative";
			}
			else
			{
				txtSize.text = "Survival";
			}
		}
	}
	
	public void Show()
	{
		NGUITools.SetActive(gameObject, true);
	}
}
