using UnityEngine;

/// <summary>
/// A touch that the tutorial plays instead of the player's: while IsEnabled, InputHandler reads it in place of
/// the device. Down starts the touch at TouchPosition (InputHandler then turns it into Stay), Stay holds it there,
/// None lets go.
/// </summary>
public class MockInput
{
    public enum InputType
    {
        None,
        Down,
        Stay
    }

    public bool IsEnabled;
    public Vector2 TouchPosition;
    public InputType TouchType;
}
