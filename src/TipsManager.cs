/// <summary>
/// The loading tips, shown one after another.
/// </summary>
public class TipsManager
{
    private string[] tips;
    private int index;

    public TipsManager(string[] tips)
    {
        this.tips = tips;
    }

    public string Current
    {
        get { return tips[index].Trim(); }
    }

    public string Next
    {
        get
        {
            index = (index + 1) % tips.Length;
            return Current;
        }
    }
}
