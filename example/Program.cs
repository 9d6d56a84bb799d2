using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Does the host's part that Unity would do: registers the two scenes, starts in the menu and
/// reads one command a line until the input ends or the game quits.
/// click NAME (a tap), press NAME (OnMouseDown), key NAME (a key down in the next frame),
/// axis NAME VALUE (hold Horizontal or Vertical), wait SECONDS (run frames), show (the screen).
/// </summary>
public static class Program
{
    public static void Main()
    {
        start();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            try
            {
                command(line);
            }
            catch (Exception e)
            {
                // As Unity's console: the error is logged and the game goes on.
                Console.WriteLine("error: " + (e.InnerException ?? e).Message);
            }
        }
    }

    public static void start()
    {
        Engine.scenes["menu"] = Scenes.menu;
        Engine.scenes["main"] = Scenes.main;
        Engine.layers[8] = "trafficCars";
        Engine.quit = false;
        Engine.load("menu");
        Engine.frame();
    }

    public static void command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        switch (words[0])
        {
            case "click": tap(words[1], "OnClick"); break;
            case "press": tap(words[1], "OnMouseDown"); break;
            case "key":
                Input.keysDown.Add(Enum.Parse<KeyCode>(words[1]));
                Engine.frame();
                Input.keysDown.Clear();
                break;
            case "axis":
                Input.axes[words[1]] = float.Parse(words[2], CultureInfo.InvariantCulture);
                Engine.frame();
                break;
            case "wait": Engine.run(float.Parse(words[1], CultureInfo.InvariantCulture)); break;
            case "show": show(); break;
            default: Console.WriteLine("commands: click NAME, press NAME, key NAME, axis NAME VALUE, wait SECONDS, show"); break;
        }
    }

    static void tap(string name, string message)
    {
        GameObject o = GameObject.Find(name);
        if (o == null)
        {
            Console.WriteLine("nothing named " + name + " on the screen");
            return;
        }
        o.SendMessage(message);
        Engine.frame();
    }

    static void show()
    {
        Console.WriteLine("scene " + Engine.scene);
        foreach (GameObject o in Engine.objects)
            if (o.transform.parent == null) show(o.transform, "  ");
        Console.WriteLine("PlayerPrefs: " + string.Join(", ", PlayerPrefs.values.Select(p => p.Key + "=" + p.Value)));
    }

    static void show(Transform t, string indent)
    {
        GameObject o = t.gameObject;
        if (!o.activeSelf) return;
        string line = indent + o.name;
        Vector3 p = t.localPosition;
        if (p.x != 0 || p.y != 0 || p.z != 0) line += " at " + p;
        UILabel label = o.GetComponent<UILabel>();
        if (label != null) line += " \"" + label.text.Replace("\n", " ") + "\"";
        UIToggle toggle = o.GetComponent<UIToggle>();
        if (toggle != null) line += toggle.value ? " [x]" : " [ ]";
        UISlider slider = o.GetComponent<UISlider>();
        if (slider != null) line += " bar " + slider.value.ToString(CultureInfo.InvariantCulture);
        AudioSource music = o.GetComponent<AudioSource>();
        if (music != null) line += music.isPlaying ? " (music playing)" : " (music stopped)";
        Console.WriteLine(line);
        foreach (Transform child in t.children) show(child, indent + "  ");
    }
}
