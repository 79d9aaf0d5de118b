using UnityEngine;

/// <summary>
/// Drives the interlude (loading) scene: goes on to the game or back to the main menu, as GlobalData.interludeType says.
/// </summary>
public class S_InterludeController : MonoBehaviour
{
    public const string MAIN_MENU_SCENE = "MainMenu";
    public const string GAME_SCENE = "Game";

    private void Start()
    {
        Application.LoadLevel(GlobalData.interludeType == GlobalData.InterludeType.ToGame ? GAME_SCENE : MAIN_MENU_SCENE);
    }
}
