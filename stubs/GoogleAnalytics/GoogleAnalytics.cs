// Stand-in for the Google Analytics plug-in: the instance is set when it starts, and a logged
// screen is printed.
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour
{
    public static GoogleAnalytics instance;

    void Start()
    {
        instance = this;
    }

    public void LogScreen(string title)
    {
        print("[analytics] screen " + title);
    }
}
