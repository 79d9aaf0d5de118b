/// <summary>
/// Points at the new-world button of the world list until the create-world panel is open.
/// </summary>
public class OpenNewWorld : Tutorial
{
    public OpenNewWorld(string message) : base(message)
    {
    }

    public override void Enter()
    {
        MonoInstance<S_MainMenuController>.instance.menuIntro.ShowMessage(message, UIMessage.MessagePosition.Bottom);
    }

    public override bool CheckComplete()
    {
        return MonoInstance<S_MainMenuController>.instance.pnCreateNewWorld.gameObject.activeSelf;
    }
}
