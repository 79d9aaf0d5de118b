/// <summary>
/// A queued in-game message: its text and whether a hint dot flies to the quest button once it is gone.
/// </summary>
public class MessageUnion
{
    public string message;
    public bool showHint;

    public MessageUnion(string message, bool showHint)
    {
        this.message = message;
        this.showHint = showHint;
    }
}
