// The host: does Unity's part. Starts "MainMenu", runs one second, then each command in order, then saves the
// PlayerPrefs and prints the screen: the scene's name and the texts within the camera's view.
using System.Globalization;
using System.Text;
using CnControls;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        System.Console.Write(Run(args));
    }

    public static string Run(params string[] args)
    {
        Scenes.Register();
        int i = 0;
        // A save file is recognised only as the first two arguments; its prefs are read before the
        // menu is built, and the commands start after it.
        if (args.Length > 1 && args[0] == "--save")
        {
            PlayerPrefs.Open(args[1]);
            i = 2;
        }
        Host.Load("MainMenu");
        Host.Wait(1);
        for (; i < args.Length; i++)
        {
            // Each command takes its operands with ++i, so "move 1 -0.5" uses three arguments and
            // the loop goes on after them.
            if (args[i] == "wait") Host.Wait(Number(args[++i]));
            else if (args[i] == "move")
            {
                CnInputManager.SetAxis("Horizontal", Number(args[++i]));
                CnInputManager.SetAxis("Vertical", Number(args[++i]));
            }
            else if (args[i] == "release")
            {
                // Holds mouse button 1 for exactly one frame, then lets it go.
                Input.buttonsHeld[1] = true;
                Host.Frame();
                Input.buttonsHeld[1] = false;
            }
            else if (args[i] == "hit")
            {
                // A frame runs before and after each hit. The collision message is sent only when
                // both names are found and timeScale is above zero, so a paused game ignores hits.
                Host.Frame();
                GameObject a = Named(args[++i]), b = Named(args[++i]);
                if (a && b && Time.timeScale > 0) a.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = b });
                Host.Frame();
            }
            else if (args[i] == "send")
            {
                Host.Frame();
                GameObject receiver = Named(args[++i]);
                string method = args[++i];
                if (receiver) receiver.SendMessage(method);
                Host.Frame();
            }
            else if (!Host.Tap(args[i])) System.Console.WriteLine("no object named " + args[i]);
        }
        // One last frame runs, then the prefs are written, which the stub does only when --save
        // named a file.
        Host.Frame();
        PlayerPrefs.Save();
        return Screen();
    }

    static GameObject Named(string name)
    {
        GameObject found = GameObject.Find(name);
        if (found == null) System.Console.WriteLine("no object named " + name);
        return found;
    }

    /// <summary>
    /// The invariant culture makes "0.5" parse with a dot whatever the machine's locale.
    /// </summary>
    static float Number(string text)
    {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    static string Screen()
    {
        Vector3 eye = Camera.main.transform.position;
        var screen = new StringBuilder("scene: " + Application.loadedLevelName + "\n");
        foreach (InputField field in Object.FindObjectsOfType<InputField>()) screen.Append(field.name + ": " + field.text + "\n");
        foreach (TextMesh t in Object.FindObjectsOfType<TextMesh>())
        {
            Vector3 at = t.transform.position;
            // Only non-empty texts less than 9 units across and 5 up or down from the camera are
            // printed. With the camera at x 0, a text on the online panel at x -100 is left out.
            // Input fields are printed wherever they are.
            if (t.text != "" && System.Math.Abs(at.x - eye.x) < 9 && System.Math.Abs(at.y - eye.y) < 5) screen.Append(t.name + ": " + t.text + "\n");
        }
        return screen.ToString();
    }
}
