using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Scene
{
    /// <summary>
    /// Opens a scene through the example as a fresh launch would: no stored settings, and the
    /// static settings as they start.
    /// </summary>
    public static T Open<T>(string level) where T : MonoBehaviour
    {
        File.Delete("PlayerPrefs.txt");
        GuiMethodsForMenu.SoundOn = true;
        BBHelicopterScript.start = false;
        Time.timeScale = 1;
        AudioListener.volume = 1;
        AudioListener.pause = false;
        Application.quit = false;
        Program.Load(level);
        return (T)Program.script;
    }

    public static void Run(params string[] commands)
    {
        foreach (string command in commands)
            Program.Run(command);
    }

    /// <summary>
    /// The names of the given objects that are shown.
    /// </summary>
    public static string Shown(params GameObject[] objects) => string.Join(" ", objects.Where(o => o.activeInHierarchy).Select(o => o.name));
}
