/// <summary>
/// The big panel beside the world list showing the world picked in it.
/// </summary>
public class BigSelect : MonoInstance<BigSelect>
{
    public UISelectWorldEntry uISelectWorldEntry;
    public UILabel txtName;
    public UILabel txtTime;
    public UILabel txtMode;

    /// <summary>
    /// Copies the three strings straight into the labels. Nothing is formatted or checked here.
    /// </summary>
    public void setWorldInfo(string name, string time, string mode)
    {
        txtName.text = name;
        txtTime.text = time;
        txtMode.text = mode;
    }
}
