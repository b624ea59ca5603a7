/*
 * The 2D layer behind the screens: the menu's or the arcade's.
 */
using UnityEngine;

public class UI2DManager : SingletonMono<UI2DManager>
{
    public enum UI2D { MENU, ARCADE }

    public GameObject OBJ_MENU;
    public GameObject OBJ_ARCADE;

    public void ShowUI(UI2D ui)
    {
        OBJ_MENU.SetActive(ui == UI2D.MENU);
        OBJ_ARCADE.SetActive(ui == UI2D.ARCADE);
    }
}
