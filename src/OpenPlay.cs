/// <summary>
/// Points at the Play button until the world list is open.
/// </summary>
public class OpenPlay : Tutorial
{
    public OpenPlay(string message) : base(message)
    {
    }

    public override void Enter()
    {
        MonoInstance<S_MainMenuController>.instance.menuIntro.ShowMessage(message, UIMessage.MessagePosition.Center);
    }

    public override bool CheckComplete()
    {
        return MonoInstance<S_MainMenuController>.instance.menuSelect.gameObject.activeSelf;
    }
}
