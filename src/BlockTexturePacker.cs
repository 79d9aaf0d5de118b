using UnityEngine;

/// <summary>
/// The scene object whose block textures were packed into the atlases of BlockMaterialHolder (its
/// obleTro_Texture_Packer); the game reads the packed atlases, not this object.
/// </summary>
public class BlockTexturePacker : MonoBehaviour
{
}
