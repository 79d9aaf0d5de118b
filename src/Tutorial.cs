/// <summary>
/// One hint of the main menu's intro: shown on Enter, taken away on OnComplete once CheckComplete holds.
/// </summary>
public abstract class Tutorial
{
    protected string message;

    public Tutorial(string message)
    {
        this.message = message;
    }

    public abstract void Enter();

    public abstract bool CheckComplete();

    public void OnComplete()
    {
        MonoInstance<S_MainMenuController>.instance.menuIntro.HideMessage();
    }
}
