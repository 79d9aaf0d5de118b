public class CompoundDrawing
{
    /// <summary>
    /// 图纸是否已经解锁
    /// </summary>
    public bool isUnlocked;

    /// <summary>
    /// 图纸金钱类型
    /// </summary>
    public MoneyType moneyType;

    /// <summary>
    /// 图纸价格
    /// </summary>
    public int price;

    /// <summary>
    /// A new drawing starts locked until SetUnlockState or Compound.UnlockDrawing sets isUnlocked.
    /// </summary>
    public CompoundDrawing(MoneyType moneyType, int price)
    {
        this.moneyType = moneyType;
        this.price = price;
    }

    /// <summary>
    /// 设置图纸状态
    /// </summary>
    public void SetUnlockState(bool isUnlocked)
    {
        this.isUnlocked = isUnlocked;
    }
}
