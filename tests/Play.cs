using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Utility;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game as a new install does: the engine's and the scripts' statics as a new
// process has them, then the start's first scene.
public abstract class Play
{
    protected Play()
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        AudioListener.volume = 1;
        AndroidJavaObject.Calls.Clear();
        MenuManager.CheckCarSelection = 1;
        MenuManager.CheckStage = 0;
        GameManager.CheckNext = 0;
        GameManager.CheckPause = 0;
        StageClear.CheckComplete = 0;
        Game.Begin();
    }

    protected static void Run(params string[] commands)
    {
        foreach (var command in commands) Game.Run(command);
    }

    protected static GameObject Find(string name) => Game.Find(name);
    protected static T Get<T>(string name) => Find(name).GetComponent<T>();
    protected static bool Shown(string name) => Find(name).activeSelf;
    protected static string Scene => SceneManager.GetActiveScene().name;
    protected static string LastCall => AndroidJavaObject.Calls.LastOrDefault();

    // Into the race with the car and stage that the menu picked, past the first frame.
    protected static void Race(int car, int stage)
    {
        MenuManager.CheckCarSelection = car;
        MenuManager.CheckStage = stage;
        Engine.Load(2);
        Run("wait 0.1");
    }
}
