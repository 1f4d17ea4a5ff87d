/*
 * Drives the game from text: Main builds the scene numbered by the first argument and runs one
 * frame, then passes each stdin line to Do and prints what it returns. Do may change the shared
 * Input state without running a frame (mouse, press, release). It may instead call pointer
 * handlers on a named object and run one frame, run a given number of frames, or return a Screen
 * listing. Frame.Run clears Input.down at its end, so a key pressed before a frame reads as down
 * during exactly that frame.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Plays Unity's part: loads the scene named on the command line, then takes one action a line from
/// stdin. A pointer event runs a frame (0.02 s) after it; the pointer and the keys take effect at the
/// next frame, which `frame N` runs.
/// </summary>
public static class Host
{
    public static void Main(string[] args)
    {
        // args[0] must parse as an integer, and the scene is built before any input line is read.
        Start(int.Parse(args[0]));
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // As in Unity's console, an error is shown and the game goes on.
            try { Console.Write(Do(line)); }
            catch (Exception e) { Console.WriteLine(e); }
        }
    }

    public static void Start(int scene)
    {
        SceneManager.builders[0] = Scenes.Cartography;
        SceneManager.builders[1] = Scenes.Holes;
        // Clearing the object list, held keys and pointer first means a second call to Start
        // begins from an empty scene.
        GameObject.scene.Clear();
        Input.held.Clear();
        Input.mousePosition = default;
        // Each frame moves a rigidbody by its velocity times 0.02, so a velocity of 10 along z
        // moves it 0.2 units a frame.
        Time.deltaTime = 0.02f;
        SceneManager.LoadScene(scene);
        // This first frame runs Start on the enabled behaviours of active objects before the first
        // input line; for example, TexturePainter.Start loads the masks here.
        Frame.Run();
    }

    /// <summary>Carries out one line of input; returns what it shows.</summary>
    public static string Do(string line)
    {
        // rest is everything after the action word, so "click Show map" targets the object named
        // "Show map".
        string[] word = line.Trim().Split(' ');
        string rest = string.Join(" ", word.Skip(1));
        // The pointer takes the mouse position current at this line, so a "mouse" line has to come
        // first for a click to carry that point.
        var pointer = new PointerEventData { position = Input.mousePosition };
        int frames = 1;
        switch (word[0])
        {
            case "click": Send<IPointerClickHandler>(rest, h => h.OnPointerClick(pointer)); break;
            case "enter": Send<IPointerEnterHandler>(rest, h => h.OnPointerEnter(pointer)); break;
            case "exit": Send<IPointerExitHandler>(rest, h => h.OnPointerExit(pointer)); break;
            case "drag":
                // The words between the action and the last two form the name, and the last two
                // are x and y: "drag Old Mill 120 80" drops the object "Old Mill" at (120, 80).
                string name = string.Join(" ", word[1..^2]);
                pointer.position = new Vector2(Number(word[^2]), Number(word[^1]));
                Send<IDragHandler>(name, h => h.OnDrag(pointer));
                // OnEndDrag follows OnDrag at the same position, so a drag is a single move and a
                // drop.
                Send<IEndDragHandler>(name, h => h.OnEndDrag(pointer));
                break;
            case "mouse": Input.mousePosition = new Vector3(Number(word[1]), Number(word[2]), 0); return "";
            // HashSet.Add returns false for a key already held, so pressing it again without a
            // release does not make it down a second time.
            case "press": if (Input.held.Add(rest)) Input.down.Add(rest); return "";
            case "release": Input.held.Remove(rest); return "";
            // "frame 0" runs no frame, and a non-number throws, which Main prints.
            case "frame": frames = int.Parse(rest); break;
            case "screen": return Screen();
            default: return "unknown action: " + line + "\n";
        }
        for (int i = 0; i < frames; i++) Frame.Run();
        return "";
    }

    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    // Pointer events reach active objects only.
    static void Send<T>(string name, Action<T> handle)
    {
        // Only the first active object with that name, in creation order, gets the event, and each
        // of its components implementing T is called.
        GameObject target = GameObject.Find(name);
        if (target == null) Console.WriteLine($"nothing named {name} on the screen");
        else foreach (T handler in target.GetComponents<T>()) handle(handler);
    }

    static string Path(Transform t) => t.parent == null ? t.name : Path(t.parent) + "/" + t.name;

    /// <summary>
    /// Index i is read row by row: on a width of 4, i = 9 is pixel (1, 2).
    /// </summary>
    static int Count(Texture2D texture, Color color) =>
        Enumerable.Range(0, texture.width * texture.height).Count(i => texture.GetPixel(i % texture.width, i / texture.width) == color);

    /// <summary>Every active object that shows something.</summary>
    static string Screen()
    {
        var screen = new StringBuilder();
        foreach (GameObject g in GameObject.scene.Where(g => g.activeInHierarchy))
        {
            string path = Path(g.transform);
            foreach (Component c in g.GetComponents<Component>())
            {
                // Only the first matching case prints for a component, so an interactable Button
                // or an Image with no sprite adds nothing.
                switch (c)
                {
                    case Text text: screen.AppendLine($"{path}: {text.text}"); break;
                    case Button button when !button.interactable: screen.AppendLine($"{path}: locked"); break;
                    case Image image when image.sprite != null: screen.AppendLine($"{path}: {image.sprite.name}"); break;
                    case SetUI_Name or MousePos: screen.AppendLine($"{path} at {g.transform.position}"); break;
                    case LineRenderer line: screen.AppendLine($"{path}: beam from {line.positions[0]} to {line.positions[1]}"); break;
                    case Rigidbody: screen.AppendLine($"{path} at {g.transform.position}, trigger: {g.GetComponent<Collider>().isTrigger}"); break;
                    // A renderer is listed only when its material holds a Texture2D under
                    // "_SliceGuide", and then its black pixels are counted.
                    case Renderer renderer when renderer.sharedMaterial?.GetTexture("_SliceGuide") is Texture2D mask:
                        screen.AppendLine($"{path}: {Count(mask, Color.black)} painted pixels in the mask"); break;
                    case TexturePainter painter:
                        // Brush i is named by realMasks[i], which relies on both lists having the
                        // same order and at least as many masks as brushes.
                        for (int i = 0; i < painter.terrainBrushes.Count; i++)
                            screen.AppendLine($"{RealMap.Instance.realMasks[i].terrainType} brush: {Count(painter.terrainBrushes[i].texture, Color.white)} painted pixels");
                        break;
                }
            }
        }
        return screen.ToString();
    }
}
