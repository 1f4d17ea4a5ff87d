/*
 * Builds the objects of scene 0 (Cartography) and scene 1 (Holes) and sets the fields and click
 * listeners that link them. Each component's Awake runs as it is added, so RealMap and
 * TexturePainter set their Instance during construction, before any field set afterwards. Start
 * methods run on the first Frame.Run, once the whole scene is wired. In Cartography the Game
 * object carries the shared state next to the brush buttons, the envelopes and the location labels
 * read from RealMapLocations. Holes sets up a wall, a bullet template and a shooter.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using GracesGames._2DTileMapLevelEditor.Scripts.UI;

/// <summary>
/// Builds the two scenes as the Unity scenes held them: the objects, their inspector fields and the
/// buttons' onClick, nothing else.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The parent is set after the components are added, so their Awake runs while the object still
    /// has no parent.
    /// </summary>
    static GameObject Make(string name, GameObject parent, params Type[] types)
    {
        var made = new GameObject(name, types);
        if (parent != null) made.transform.SetParent(parent.transform);
        return made;
    }

    /// <summary>
    /// Every label is named "Text", and Find by that name reaches only the first active one.
    /// </summary>
    static Text Label(GameObject parent, string text)
    {
        Text label = Make("Text", parent, typeof(Text)).GetComponent<Text>();
        label.text = text;
        return label;
    }

    static GameObject Button(string name, GameObject parent, Action onClick, params Type[] more)
    {
        GameObject button = Make(name, parent, typeof(Image), typeof(Button));
        foreach (Type type in more) button.AddComponent(type);
        if (onClick != null) button.GetComponent<Button>().onClick.AddListener(onClick);
        return button;
    }

    /// <summary>Scene 0: a 640 x 480 screen; the canvas and PlacedLocations sit at the origin, so screen points are their local points.</summary>
    public static void Cartography()
    {
        GameObject camera = Make("Main Camera", null, typeof(Camera));
        camera.transform.position = new Vector3(0, 0, -10);
        // A unit quad scaled to 640 x 480 around (320, 240) spans screen points 0 to 640 and 0 to
        // 480: a mouse at (160, 120) casts a ray that hits it at texture coordinate (0.25, 0.25).
        GameObject map = Make("Map", null, typeof(MeshCollider), typeof(Renderer));
        map.transform.position = new Vector3(320, 240, 0);
        map.transform.localScale = new Vector3(640, 480, 1);
        // Skipped when an active object of this name already exists, so loading the scene again
        // while the menu object survives does not build a second one.
        if (GameObject.Find("UI permanent") == null)
        {
            GameObject permanent = Make("UI permanent", null);
            GameObject menu = Make("Menu", permanent, typeof(Image));
            menu.GetComponent<Image>().sprite = new Sprite { name = "menu" };
            menu.SetActive(false);
            // menuPanel is set after AddComponent, whose Awake has already run, and ShowMenu reads
            // it later.
            permanent.AddComponent<StartOptions>().menuPanel = menu;
        }
        GameObject canvas = Make("Canvas", null, typeof(RectTransform), typeof(Canvas));
        canvas.GetComponent<Canvas>().worldCamera = camera.GetComponent<Camera>();
        GameObject villages = Make("Villages", Make("UI", canvas, typeof(UserInterface)));
        // Villages is the object the location labels hang under.
        villages.transform.parent.GetComponent<UserInterface>()._prefabVillageParent = villages;
        GameObject placed = Make("PlacedLocations", canvas, typeof(PlacedLocations));

        GameObject game = Make("Game", null, typeof(ShowMessages), typeof(RealMap), typeof(TexturePainter), typeof(AudioSource), typeof(ButtonScript));
        ShowMessages messages = game.GetComponent<ShowMessages>();
        RealMap realMap = game.GetComponent<RealMap>();
        TexturePainter painter = game.GetComponent<TexturePainter>();
        AudioSource audio = game.GetComponent<AudioSource>();
        painter.canvas = canvas;
        // Each name must be a GridCell.TerrainType member, or Enum.Parse throws. Brush i and mask
        // i are added together so the two lists stay in step. The masks are filled on the first
        // frame by TexturePainter.Start.
        string[] brushes = { "Grass", "Forest", "Desert", "Mountains", "Forbidden" };
        for (int i = 0; i < brushes.Length; i++)
        {
            // Copied once per pass: otherwise every lambda would capture the loop's single i,
            // which is 5 once the loop ends, and every button would select brush 5.
            int brush = i;
            painter.terrainBrushes.Add(new TerrainBrush());
            realMap.realMasks.Add(new RealMap.RealMask { terrainType = Enum.Parse<GridCell.TerrainType>(brushes[i]) });
            Button(brushes[i], canvas, () => painter.SelectBrush(brush));
        }

        GameObject letter = Make("Letter", canvas, typeof(Text), typeof(Animator));
        ButtonScript letters = game.GetComponent<ButtonScript>();
        letters.Showmessages = messages;
        letters.Audiolistener = audio;
        letters.LetterAnimator = letter.GetComponent<Animator>();
        letters.Lettertext = letter.GetComponent<Text>();
        letters.Unfold = new AudioClip { name = "Unfold" };
        letters.Fold = new AudioClip { name = "Fold" };
        letters.OpenEnvelope = new Sprite { name = "open envelope" };
        letters.ClosesEnvelope = new Sprite { name = "closed envelope" };
        Action[] readLetters = { letters.ReadLetter1, letters.ReadLetter2, letters.ReadLetter3, letters.ReadLetter4,
                                 letters.ReadLetter5, letters.ReadLetter6, letters.ReadLetter7, letters.ReadLetter8 };
        // Envelope i calls readLetters[i - 1], so envelope 1 reads letter 1.
        for (int i = 1; i <= 8; i++)
        {
            GameObject envelope = Button("Envelope" + i, canvas, readLetters[i - 1]);
            envelope.GetComponent<Image>().sprite = letters.ClosesEnvelope;
            // Reflection sets the public fields Letter1 to Letter8 to each envelope's number
            // label; a name with no such field throws.
            typeof(ButtonScript).GetField("Letter" + i).SetValue(letters, Label(envelope, i.ToString()));
        }

        // onClick is null here because the listener is added below, once FinishButton exists on
        // the button.
        GameObject submit = Button("Submit", canvas, null, typeof(FinishButton));
        FinishButton finish = submit.GetComponent<FinishButton>();
        submit.GetComponent<Button>().onClick.AddListener(finish.CheckAccuracy);
        Label(submit, "Submit Map");
        finish.thisshowmessages = messages;
        finish.FinishScreen = Make("Finish screen", canvas, typeof(Image));
        // The game-over text hangs under the finish screen, so it is hidden along with it until
        // the screen is shown.
        finish.GameOverText = Label(finish.FinishScreen, "");
        finish.FinishScreen.SetActive(false);
        finish.WinCondition = new AudioClip { name = "win" };
        finish.Losecondition = new AudioClip { name = "lose" };
        finish.Audiosource = audio;
        finish.ActualMap = Make("Actual map", canvas, typeof(Image));
        finish.ActualMap.GetComponent<Image>().sprite = new Sprite { name = "real map" };
        finish.ActualMap.SetActive(false);
        // showmapbutton holds the Text label of the Show map button, not the button itself.
        finish.showmapbutton = Label(Button("Show map", canvas, finish.ShowMap), "Show map");
        Button("Restart", canvas, finish.RestartGame);
        Make("Cursor", canvas, typeof(MousePos)).GetComponent<MousePos>().myCanvas = canvas.GetComponent<Canvas>();

        // One label a real location, hidden until a letter names it; Noberborg is fixed on the map.
        foreach (string line in realMap.GetRealMapLocations().Trim().Split('\n'))
        {
            // Each line is name|x|y; only Noberborg's line needs the coordinates, and the other
            // lines are read for the name alone.
            string[] field = line.Split('|');
            GameObject label = Make(field[0], villages, typeof(SetUI_Name));
            if (field[0] != "Noberborg")
            {
                // Inactive labels are hidden from GameObject.Find, so Host cannot click or drag
                // them and Screen does not list them.
                label.SetActive(false);
                continue;
            }
            label.GetComponent<SetUI_Name>().dragable = false;
            label.transform.SetParent(placed.transform);
            // Set after SetParent, which kept the label at the world origin; because
            // PlacedLocations sits at the origin, this local point is also the screen point.
            label.transform.localPosition = new Vector3(float.Parse(field[1]), float.Parse(field[2]), 0);
        }
    }

    /// <summary>Scene 1: the camera at the origin looks along +Z at the wall; a wall pixel is 0.1 units.</summary>
    public static void Holes()
    {
        Make("Main Camera", null, typeof(Camera));
        // The wall quad at z = 5 spans -1.6 to 1.6 in x and y, 32 wall pixels at 0.1 units each; a
        // screen point (0.8, 0) hits it at texture coordinate (0.75, 0.5).
        GameObject wall = Make("Wall", null, typeof(MeshCollider), typeof(Renderer), typeof(LineRenderer), typeof(mHolePainter2));
        wall.transform.position = new Vector3(0, 0, 5);
        wall.transform.localScale = new Vector3(3.2f, 3.2f, 1);
        var bullet = new GameObject("Bullet", typeof(Rigidbody), typeof(Collider), typeof(BulletHitCheck));
        // The GameObject constructor already listed it and ran its components' Awake; removing it
        // keeps Frame.Run from starting, updating or moving it and keeps Find from seeing it.
        GameObject.scene.Remove(bullet);    // a prefab, not in the scene
        Make("Shooter", null, typeof(Shooter)).GetComponent<Shooter>().bullet = bullet.transform;
    }
}
