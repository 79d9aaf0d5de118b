using UnityEngine;

/// <summary>
/// 옷 자유도.
///
/// 옷 인덱스 => 0 기본제복, 1 왜구 1티어, 2 노예주 1티어..
/// </summary>
public class EquipMaterialController : MonoBehaviour {
	//head material skin array
	//body material skin array
	//leg material skin array
	//foot material skin array
	//hand material skin array..

	//ref to item Material enum.
	
	public Renderer[] obleTro_Head_R;
	public Renderer[] obleTro_Body_R;
	public Renderer[] obleTro_Leg_R;
	public Renderer[] obleTro_Foot_R;
	public Renderer[] obleTro_Hand_R;

	public Renderer[] obleTro_Helmet_R;
	public Renderer[] obleTro_HelmeExtra_R;

	public Renderer[] obleTro_Chestplate_R;
	public Renderer[] obleTro_ChestplateExtra_R;

	public Renderer[] obleTro_Leggins_R;
	public Renderer[] obleTro_Shoes_R;

	public Material[] obleTro_Main_M;
	public Material[] obleTro_Equip_M;
	public Material[] obleTro_EquipExtra_M;

	public Renderer[] obleTro_MainHand_R;
	public Material[] obleTro_Hand_M;

	void ChangeBody(int index) {
		foreach(Renderer R in obleTro_Body_R)
		{
			R.material = obleTro_Main_M[index];
		}

		foreach(Renderer R in obleTro_Chestplate_R)
		{
			R.material = obleTro_Equip_M[index];
			R.enabled = (index>0);
		}

		foreach(Renderer R in obleTro_ChestplateExtra_R)
		{
			R.enabled = (index>1);
			R.material = obleTro_EquipExtra_M[index];
		}
	}

	void ChangeHand(int index) {
		foreach(Renderer R in obleTro_Hand_R)
		{
			R.material = obleTro_Main_M[index];
		}
		foreach(Renderer R in obleTro_MainHand_R)
		{
			R.material = obleTro_Hand_M[index];
		}
	}

	void ChangeHead(int index) {
		foreach(Renderer R in obleTro_Head_R)
		{
			R.material = obleTro_Main_M[index];
		}

		foreach(Renderer R in obleTro_Helmet_R)
		{
			R.material = obleTro_Equip_M[index];
			R.enabled = (index>0);
		}

		foreach(Renderer R in obleTro_HelmeExtra_R)
		{
			R.enabled = (index>1);
			R.material = obleTro_EquipExtra_M[index];
		}
	}

	void ChangeLeg(int index) {
		foreach(Renderer R in obleTro_Leg_R)
		{
			R.material = obleTro_Main_M[index];
		}

		foreach(Renderer R in obleTro_Leggins_R)
		{
			R.material = obleTro_Equip_M[index];
			R.enabled = (index>0);
		}

		foreach(Renderer R in obleTro_Foot_R)
		{
			R.material = obleTro_Main_M[index];
		}

		foreach(Renderer R in obleTro_Shoes_R)
		{
			R.enabled = (index>0);
			R.material = obleTro_Equip_M[index];
		}
	}

	public void ChangeMaterial(int index, ItemMaterial equipMaterial) {

		int ind = Mathf.Max(0, (int) equipMaterial - 5);

		if(index == 0)
		{
			ChangeHead(ind);
		}
		else if(index == 1)
		{
			ChangeBody(ind);
		}
		else if(index == 2)
		{
			ChangeLeg(ind);
		}
		else if(index == 3)
		{
			 ChangeHand(ind);
		}
	}
}
