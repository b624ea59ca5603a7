/*
 * The GUI that lives across scenes: the loading view, scene loading and shared materials.
 */
using UnityEngine;

public class GlobalGUI : SingletonMono<GlobalGUI>
{
    public LoadUIView loadUIView;
    public LoadMainMenu loadMainMenu;
    public LoadBattle loadBattle;
    public Material GrayscaleMaterial;
}
