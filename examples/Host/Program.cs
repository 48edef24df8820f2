// The start: a short example that plays Unity's part for the game's two scenes. It builds them as
// their scene files would, runs frames of 0.1 s, and takes one typed command a line:
// Escape, wait N, kill TAG, or a button's function name.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Program
{
    public const string Menu = "DesertHeli 2(For Menu)";
    public const string Game = "DesertHeli 1";
    /// <summary>
    /// The current scene's script: GuiMethodsForMenu or GuiMethods.
    /// </summary>
    public static MonoBehaviour script;

    public static void Main()
    {
        Load(Menu);
        Console.WriteLine(ScreenText());
        string line;
        while (Application.quit == false && (line = Console.ReadLine()) != null)
        {
            Run(line);
            Console.WriteLine(ScreenText());
        }
    }

    /// <summary>
    /// Loads a scene, as the game does at launch, and runs its first frame.
    /// </summary>
    public static void Load(string level)
    {
        Application.buildScene = Build;
        Application.LoadLevel(level);
        Engine.Frame();
    }

    /// <summary>
    /// Runs one typed command, and at least one frame.
    /// </summary>
    public static void Run(string command)
    {
        string[] words = command.Trim().Split(' ');
        int frames = 1;
        if (words[0] == "Escape")
            Input.pressed = KeyCode.Escape;
        else if (words[0] == "wait")
            frames = Math.Max(1, (int)Math.Round(float.Parse(words[1]) * 10));
        else if (words[0] == "kill")
            foreach (GameObject target in GameObject.FindGameObjectsWithTag(words[1]).Take(1))
                Object.Destroy(target);
        else
            script.gameObject.SendMessage(words[0], SendMessageOptions.DontRequireReceiver);
        for (int i = 0; i < frames; i++)
            Engine.Frame();
    }

    /// <summary>
    /// Builds a scene: an object named after each GameObject, UILabel and UISlider field of its
    /// script, a blank skin for each GUISkin field, and what the scene's objects hold.
    /// </summary>
    static void Build(string level)
    {
        script = (MonoBehaviour)new GameObject(level).AddComponent(level == Menu ? "GuiMethodsForMenu" : "GuiMethods");
        foreach (FieldInfo field in Fields())
        {
            if (field.FieldType == typeof(GameObject))
                field.SetValue(script, new GameObject(field.Name));
            else if (field.FieldType == typeof(UILabel) || field.FieldType == typeof(UISlider))
                field.SetValue(script, new GameObject(field.Name).AddComponent(field.FieldType.Name));
            else if (field.FieldType == typeof(GUISkin))
                field.SetValue(script, new GUISkin { customStyles = Enumerable.Range(0, 13).Select(i => new GUIStyle()).ToArray() });
        }
        if (level == Menu)
        {
            Get("heli").AddComponent<BBHelicopterScript>();
            Get("heli").AddComponent<AudioSource>().enabled = false;
            Hide("btnSoundOff", "HelpDialog", "QuitMenu");
            return;
        }
        GameObject heli = Get("BBHeli");
        heli.name = "BBHelicopterApache";
        heli.AddComponent<BBHelicopterScript>();
        heli.AddComponent<AudioSource>().enabled = false;
        heli.AddComponent<zoom_and_target>().CameraCabin = Get("cabinCamera");
        Get("followCamera").AddComponent<RadarSystem>();
        Get("followCamera").AddComponent<NewSmoothFollow>();
        Get("cabinCamera").AddComponent<RadarSystem>();
        Get("cabinCamera").AddComponent<aimTargetTexture>();
        Hide("cabinCamera", "downCamera", "grenade", "gunFire", "pauseGroup", "gameOverGroup", "levelCompleteGroup", "Loading", "Wave2", "MoreLevelsText");
        foreach (string tag in new[] { "destructible", "destructible", "Tents", "Tents", "tankdestructible" })
            new GameObject(tag) { tag = tag };
        GuiMethods hud = (GuiMethods)script;
        hud.wave2Enemies = new GameObject[2];
        for (int i = 0; i < 2; i++)
        {
            hud.wave2Enemies[i] = new GameObject("wave2Tank") { tag = "tankdestructible" };
            GameObject weapon = new GameObject("weapon");
            weapon.transform.parent = hud.wave2Enemies[i].transform;
            weapon.AddComponent<enemyWeapon>().enabled = false;
            hud.wave2Enemies[i].SetActive(false);
        }
    }

    /// <summary>
    /// The public fields the scene's script declares itself, not those of MonoBehaviour.
    /// </summary>
    static FieldInfo[] Fields() => script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);

    static GameObject Get(string field) => (GameObject)script.GetType().GetField(field).GetValue(script);

    static void Hide(params string[] fields)
    {
        foreach (string field in fields)
            Get(field).SetActive(false);
    }

    /// <summary>
    /// What the screen shows: the script's objects that are shown, its labels and slider, the
    /// audio and time settings, and the GUI labels drawn.
    /// </summary>
    public static string ScreenText()
    {
        string shown = "\nshown:", values = "";
        foreach (FieldInfo field in Fields())
        {
            object value = field.GetValue(script);
            if (value is GameObject shownObject && shownObject.activeInHierarchy)
                shown += " " + field.Name;
            if (value is UILabel label)
                values += "\n" + field.Name + ": " + label.text;
            if (value is UISlider slider)
                values += "\n" + field.Name + ": " + slider.sliderValue;
        }
        return "scene: " + script.gameObject.name + shown + values
            + "\nvolume: " + AudioListener.volume + ", pause: " + AudioListener.pause + ", timeScale: " + Time.timeScale
            + string.Concat(GUI.drawn.Select(drawn => "\nlabel: " + drawn));
    }
}
