using UnityEngine;

/// <summary>
/// The HUD panel of the gain magics (heal and armour), referenced by GameSceneController.
/// </summary>
public class UIGainMagic : MonoBehaviour
{
}
