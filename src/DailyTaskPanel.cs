/*
 * The daily missions panel on the menu.
 */
using System.Linq;
using UnityEngine;

public class DailyTaskPanel : MonoBehaviour
{
    /// <summary>
    /// True once any mission has progress above zero. An empty dictionary, as after a new day,
    /// gives false.
    /// </summary>
    public bool CheckDailyTask()
    {
        return SingletonMono<DataManager>.I.saveData.dailyMission.Values.Any(progress => progress > 0);
    }

    public void Open()
    {
        gameObject.SetActive(true);
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }
}
