/// <summary>
/// First launch: points at the tutorial button until the course list is open.
/// </summary>
public class OpenTutorial : Tutorial
{
    public OpenTutorial(string message) : base(message)
    {
    }

    public override void Enter()
    {
        MonoInstance<S_MainMenuController>.instance.menuIntro.ShowMessage(message, UIMessage.MessagePosition.Left);
    }

    public override bool CheckComplete()
    {
        return MonoInstance<S_MainMenuController>.instance.menuCrouseSelect.gameObject.activeSelf;
    }
}
