/// <summary>
/// A tree generator that can grow one tree at a given world position (a sapling growing up).
/// </summary>
public interface ITreeGenerator
{
    /// <summary>
    /// Grows a tree whose trunk starts at the given block; returns false when there is no room for it.
    /// </summary>
    bool Generate(int worldX, int worldY, int worldZ);
}
