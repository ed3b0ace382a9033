// Does the host's part of what Unity does for this game, on the engine stand-in: loads the title
// scene, runs the player loop, and passes the player's clicks and keys on.
using System;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Player
{
    /// <summary>
    /// Opens the title scene and runs its first frame; android plays as on an Android phone.
    /// </summary>
    public static void Start(bool android)
    {
        Application.hasQuit = false;
        Application.platform = android ? RuntimePlatform.Android : RuntimePlatform.LinuxPlayer;
        SceneManager.buildScene = Scenes.Build;
        SceneManager.LoadScene("Title");
        PlayerLoop.Frame();
    }

    /// <summary>
    /// One typed line: "wait SECONDS", "key KEYCODE" or a button's path such as "Stall 1/Feed".
    /// Returns what the player should be told beside the screen, or null.
    /// </summary>
    public static string Do(string line)
    {
        string[] words = line.Trim().Split(' ', 2);
        if (words[0] == "wait" && words.Length == 2)
        {
            if (!double.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double seconds))
            {
                return "wait takes a number of seconds.";
            }
            PlayerLoop.Run(seconds);
            return null;
        }
        if (words[0] == "key" && words.Length == 2)
        {
            if (!Enum.TryParse(words[1], out KeyCode key))
            {
                return "There is no key " + words[1] + ".";
            }
            Input.held.Add(key);
            PlayerLoop.Frame();
            Input.held.Remove(key);
            return null;
        }
        return Click(line.Trim());
    }

    /// <summary>
    /// Clicks the button at path as Unity's OnClick would, then runs a frame.
    /// </summary>
    static string Click(string path)
    {
        GameObject target = Find(path);
        Button button = target?.GetComponent<Button>();
        if (button == null)
        {
            return "There is no button " + path + ".";
        }
        if (!target.activeInHierarchy)
        {
            return path + " is hidden and takes no click.";
        }
        if (Locked(target))
        {
            return path + " is locked and takes no click.";
        }
        button.onClick();
        PlayerLoop.Frame();
        return null;
    }

    static GameObject Find(string path)
    {
        string[] names = path.Split('/');
        GameObject found = SceneManager.roots.Find(root => root.name == names[0]);
        for (int i = 1; i < names.Length && found != null; i++)
        {
            Transform parent = found.transform;
            found = null;
            for (int c = 0; c < parent.childCount; c++)
            {
                if (parent.GetChild(c).gameObject.name == names[i])
                {
                    found = parent.GetChild(c).gameObject;
                }
            }
        }
        return found;
    }

    /// <summary>
    /// A button under its shown lock overlay takes no click.
    /// </summary>
    static bool Locked(GameObject button)
    {
        for (int c = 0; c < button.transform.childCount; c++)
        {
            GameObject child = button.transform.GetChild(c).gameObject;
            if (child.name == "Lock" && child.activeSelf)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Every shown object by its path, with its text, its button state or its bar's fill.
    /// </summary>
    public static string Screen()
    {
        StringBuilder screen = new StringBuilder();
        foreach (GameObject root in SceneManager.roots)
        {
            Draw(root.transform, "", screen);
        }
        return screen.ToString();
    }

    static void Draw(Transform shown, string parentPath, StringBuilder screen)
    {
        GameObject item = shown.gameObject;
        if (!item.activeSelf)
        {
            return;
        }
        string path = parentPath + item.name;
        screen.Append(path);
        Text text = item.GetComponent<Text>();
        if (text != null)
        {
            screen.Append("  \"" + text.text.Replace("\n", " ") + "\"");
        }
        if (item.GetComponent<Button>() != null)
        {
            screen.Append(Locked(item) ? "  [locked]" : "  [button]");
        }
        Image image = item.GetComponent<Image>();
        if (Scenes.bars.Contains(image))
        {
            screen.Append("  fill " + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture));
        }
        screen.AppendLine();
        for (int c = 0; c < shown.childCount; c++)
        {
            Draw(shown.GetChild(c), path + "/", screen);
        }
    }
}
