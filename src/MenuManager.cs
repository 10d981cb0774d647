using UnityEngine;

public class MenuManager : MonoBehaviour
{
    public enum MenuState
    {
        MAIN_MENU,
        VERSUS_MENU
    }

    public enum SubMenuState
    {
        MAIN_MENU
    }

    public static MenuState state;
    public static SubMenuState subState;

    // Opens the main menu, or the versus menu when the next knockout match loads this scene.
    void Start()
    {
        if (state == MenuState.VERSUS_MENU)
        {
            Instantiate(Resources.Load("SubMenus/VersusMenu"));
        }
        else
        {
            Instantiate(Resources.Load("Menus/MainMenu"));
        }
    }
}
