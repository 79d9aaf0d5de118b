/// <summary>
/// Integer account kinds: codes 0–5 are consecutive, then TYPE1–TYPE10 take 11–20, leaving 6–10
/// unassigned.
/// </summary>
public enum AccountType : int
{
    ANONYMOUS,
    REGISTERED,
    SINA_WEIBO,
    QQ,
    QQ_WEIBO,
    ND91,
    TYPE1 = 11,
    TYPE2,
    TYPE3,
    TYPE4,
    TYPE5,
    TYPE6,
    TYPE7,
    TYPE8,
    TYPE9,
    TYPE10
}
