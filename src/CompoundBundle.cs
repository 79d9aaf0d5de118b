public class CompoundBundle
{
    public const int MAX_BUNDLE_COUNT = 16;

    /// <summary>
    /// 配方对象
    /// </summary>
    public Compound compound;

    /// <summary>
    /// 次数
    /// </summary>
    public int count;

    /// <summary>
    /// 制作完成的件数
    /// </summary>
    public int finished;

    /// <summary>
    /// 制作进度
    /// </summary>
    public int percentage;

    /// <summary>
    /// Only the recipe is set; count, finished and percentage start at zero.
    /// </summary>
    public CompoundBundle(Compound c)
    {
        compound = c;
    }
}
