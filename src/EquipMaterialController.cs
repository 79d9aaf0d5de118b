/*
 * Reskins a character's head, body, legs or hands by equipment tier. ChangeMaterial turns an
 * ItemMaterial value into one index, and the part method applies that index to the bare-body
 * renderers and shows or hides the armour renderers by tier.
 */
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
	
	public Renderer[] head_R;
	public Renderer[] body_R;
	public Renderer[] leg_R;
	public Renderer[] foot_R;
	public Renderer[] hand_R;

	public Renderer[] helmet_R;
	public Renderer[] helmetExtra_R;

	public Renderer[] chestplate_R;
	public Renderer[] chestplateExtra_R;

	public Renderer[] leggins_R;
	public Renderer[] shoes_R;

	public Material[] main_M;
	public Material[] equip_M;
	/// <summary>
	/// main_M, equip_M, equipExtra_M and hand_M are all read at the same index, so each needs an
	/// entry for every index ChangeMaterial can produce. That includes 0 and 1 for equipExtra_M,
	/// which is assigned even while its renderers are hidden.
	/// </summary>
	public Material[] equipExtra_M;

	public Renderer[] mainHand_R;
	public Material[] hand_M;

	void ChangeBody(int index) {
		foreach(Renderer R in body_R)
		{
			R.material = main_M[index];
		}

		foreach(Renderer R in chestplate_R)
		{
			R.material = equip_M[index];
			// Index 0 hides the armour, 1 shows it, and 2 and up also shows the extra piece.
			R.enabled = (index>0);
		}

		foreach(Renderer R in chestplateExtra_R)
		{
			R.enabled = (index>1);
			R.material = equipExtra_M[index];
		}
	}

	void ChangeHand(int index) {
		foreach(Renderer R in hand_R)
		{
			R.material = main_M[index];
		}
		foreach(Renderer R in mainHand_R)
		{
			R.material = hand_M[index];
		}
	}

	void ChangeHead(int index) {
		foreach(Renderer R in head_R)
		{
			R.material = main_M[index];
		}

		foreach(Renderer R in helmet_R)
		{
			R.material = equip_M[index];
			R.enabled = (index>0);
		}

		foreach(Renderer R in helmetExtra_R)
		{
			R.enabled = (index>1);
			R.material = equipExtra_M[index];
		}
	}

	void ChangeLeg(int index) {
		foreach(Renderer R in leg_R)
		{
			R.material = main_M[index];
		}

		foreach(Renderer R in leggins_R)
		{
			R.material = equip_M[index];
			R.enabled = (index>0);
		}

		foreach(Renderer R in foot_R)
		{
			R.material = main_M[index];
		}

		foreach(Renderer R in shoes_R)
		{
			R.enabled = (index>0);
			R.material = equip_M[index];
		}
	}

	public void ChangeMaterial(int partIndex, ItemMaterial equipMaterial) {

		// Enum values at or below 5 map to index 0, and each value above steps up by one, so value
		// 7 gives index 2.
		int materialIndex = Mathf.Max(0, (int) equipMaterial - 5);

		if(partIndex == 0)
		{
			ChangeHead(materialIndex);
		}
		else if(partIndex == 1)
		{
			ChangeBody(materialIndex);
		}
		else if(partIndex == 2)
		{
			ChangeLeg(materialIndex);
		}
		else if(partIndex == 3)
		{
			 ChangeHand(materialIndex);
		}
	}
}
