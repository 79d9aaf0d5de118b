using UnityEngine;

/// <summary>
/// One day of the daily reward: what it gives, and whether it is claimed, to claim today, or still to come.
/// </summary>
public class UIDailyBonusEntry : MonoBehaviour
{
    public enum BonusType
    {
        Coin,
        Gem,
        Mount,
        Mix
    }

    public BonusType bonusType;
    public int bonusAmount;
    public int extraCoinAmount;
    public int extraGemAmount;
    public GameObject imgClaimed;
    public GameObject imgNeedClaim;

    public void Check()
    {
        SetClaimed();
    }

    public void SetClaimed()
    {
        NGUITools.SetActive(imgClaimed, true);
        NGUITools.SetActive(imgNeedClaim, false);
    }

    public void SetNeedClaim()
    {
        NGUITools.SetActive(imgClaimed, false);
        NGUITools.SetActive(imgNeedClaim, true);
    }

    public void SetUnclaimed()
    {
        NGUITools.SetActive(imgClaimed, false);
        NGUITools.SetActive(imgNeedClaim, false);
    }
}
