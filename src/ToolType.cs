/// <summary>
/// What a tool is (Item_Basic column 8). The mining tools come first: every type up to Pickaxe speeds up digging
/// by its material's speed-up (BlockRemover.GetMaterialSpeedUp).
/// </summary>
public enum ToolType
{
    Saw = 0,
    Reversed = 1,
    Pickaxe = 2,
    Sword = 3,
    Hoe = 4
}
