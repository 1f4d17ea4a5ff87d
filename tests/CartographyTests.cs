/*
 * Drives the scene that Host.Start(0) sets up, using Host.Do text commands for clicks, pointer
 * moves, key presses, frames, drags, hovers and screen dumps, and checks results by finding
 * objects by name and reading their components. Envelopes open letters that show place labels, and
 * brushes paint masks that a Submit click scores against RealMap's masks. The finish screen text
 * and the captured console lines carry the outcome. Scene objects, input, TexturePainter.Instance
 * and RealMap.Instance are statics, so each test relies on the constructor's Host.Start(0) call
 * running first.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's scene and input are shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class CartographyTests
{
    /// <summary>
    /// Collects everything written to the console, so tests can look for logged lines such as "Game
    /// plays Unfold".
    /// </summary>
    readonly StringWriter output = new StringWriter();

    public CartographyTests()
    {
        // xUnit builds a new instance for each test, so the output holds only the lines of the
        // current test.
        Console.SetOut(output);
        Host.Start(0);
    }

    static T Get<T>(string name) => GameObject.Find(name).GetComponentInChildren<T>();
    /// <summary>
    /// The names of the SetUI_Name labels under "Villages", which the tests treat as the places
    /// currently shown.
    /// </summary>
    static string[] ShownLabels() => Get<Transform>("Villages").GetComponentsInChildren<SetUI_Name>().Select(l => l.name).ToArray();
    static string FinishText() => Get<Text>("Finish screen").text;
    static TexturePainter Painter => TexturePainter.Instance;

    /// <summary>
    /// Builds a texture with one row, pixels.Length wide: 'W' gives white and any other character
    /// black, so "WBBW" is white only at x 0 and 3.
    /// </summary>
    static Texture2D Mask(string pixels)
    {
        var mask = new Texture2D(pixels.Length, 1);
        for (int x = 0; x < pixels.Length; x++) mask.SetPixel(x, 0, pixels[x] == 'W' ? Color.white : Color.black);
        return mask;
    }

    /// <summary>Scores the player's masks against the real ones, one a brush, W white and B black.</summary>
    static string Submit(string[] player, string[] real)
    {
        // Brush order matters: index 0 is grass and index 2 is the desert brush, as the other
        // tests use them.
        for (int i = 0; i < 5; i++)
        {
            Painter.terrainBrushes[i].texture = Mask(player[i]);
            RealMap.Instance.realMasks[i].mask = Mask(real[i]);
        }
        Host.Do("click Submit");
        return FinishText();
    }

    [Fact]
    public void AnEnvelopeOpensItsLetterShowingThePlacesItNamesAndClosesAgain()
    {
        Host.Do("click Envelope2");
        Assert.StartsWith("Dear Cartographer, \n\nI send this message", Get<Text>("Letter").text);
        Assert.Equal("", Get<Text>("Envelope2").text);
        Assert.Equal("open envelope", Get<Image>("Envelope2").sprite.name);
        // Opening letter 2 disables every other envelope.
        Assert.Equal(new[] { 1, 3, 4, 5, 6, 7, 8 }, Enumerable.Range(1, 8).Where(i => !Get<Button>("Envelope" + i).interactable));
        Assert.Contains("Game plays Unfold\nLetter animates Anim_In", output.ToString());
        ShowMessages messages = Get<ShowMessages>("Game");
        Assert.True(messages.LetterOpened[2] && messages.counting);
        Assert.Equal(new[] { "ruins", "Nomaddin", "lake" }, ShownLabels());

        // Envelope3 is not interactable now, so this click leaves letter 2 open and its text in
        // place.
        Host.Do("click Envelope3");
        Assert.StartsWith("Dear Cartographer, \n\nI send this message", Get<Text>("Letter").text);

        // Clicking the open envelope again closes it, restores its number as its label and
        // re-enables all eight envelopes.
        Host.Do("click Envelope2");
        Assert.Equal("2", Get<Text>("Envelope2").text);
        Assert.All(Enumerable.Range(1, 8), i => Assert.True(Get<Button>("Envelope" + i).interactable));
        Assert.Contains("Game plays Fold\nLetter animates Anim_Out", output.ToString());
        Assert.Empty(ShownLabels());
    }

    [Fact]
    public void EveryPlaceOfTheRealMapIsNamedByALetter()
    {
        // SelectMany is lazy, so these clicks run only when Distinct().Count() enumerates the
        // sequence. Each envelope is closed again before the next is clicked, because an open
        // letter blocks the others.
        var named = Enumerable.Range(1, 8).SelectMany(i =>
        {
            Host.Do("click Envelope" + i);
            string[] shown = ShownLabels();
            Host.Do("click Envelope" + i);
            return shown;
        });
        // Names that several letters share count once, so the eight letters together name 18
        // different places.
        Assert.Equal(18, named.Distinct().Count());
    }

    [Fact]
    public void TheSelectedBrushPaintsUnderThePointerAndLabelsArePlacedOnTheMap()
    {
        Host.Do("click Desert");
        Host.Do("mouse 170 230");
        Host.Do("press mouse0");
        Host.Do("frame 2");
        Host.Do("release mouse0");
        Assert.Equal(Color.white, Painter.terrainBrushes[2].texture.GetPixel(8, 11));
        string screen = Host.Do("screen");
        Assert.Contains("Desert brush: 1 painted pixels", screen);
        // Only the desert brush was painted, so the other four brushes still report zero.
        Assert.Equal(4, screen.Split('\n').Count(line => line.EndsWith("brush: 0 painted pixels")));

        Host.Do("click Envelope3");
        Host.Do("drag Tortuga 60 200");
        SetUI_Name tortuga = Get<SetUI_Name>("Tortuga");
        Assert.Equal("PlacedLocations", tortuga.transform.parent.name);
        Assert.Equal((60f, 200f), (tortuga.transform.localPosition.x, tortuga.transform.localPosition.y));
        Assert.True(tortuga.beenPlacedOnMap);

        Host.Do("drag Noberborg 10 10");
        // The drop at (10, 10) does not take effect for Noberborg, whose x reads 490 afterward;
        // the location scoring test also leaves Noberborg out.
        Assert.Equal(490f, Get<Transform>("Noberborg").localPosition.x);
    }

    [Fact]
    public void SubmittingScoresTheMapAgainstTheRealOne()
    {
        Host.Do("enter Submit");
        Assert.Equal("Are you sure?", Get<Text>("Submit").text);
        Host.Do("exit Submit");
        Assert.Equal("Submit Map", Get<Text>("Submit").text);

        Host.Do("click Submit");
        // With nothing painted and no label placed, both scores are 0 and the game logs a loss.
        Assert.Equal("Your terrain matches 0 % with the actual map, locations match 0 %, Nice try!", FinishText());
        Assert.Contains("Game stops\nGame plays lose", output.ToString());

        // The player's map is the real one, but for one grass pixel.
        for (int i = 0; i < 5; i++) Painter.terrainBrushes[i].texture = RealMap.Instance.realMasks[i].mask;
        // The brushes now hold the same Texture2D objects as the real masks, not copies.
        // LoadMasks(true) runs before the single-pixel edit below, and that one pixel still rounds
        // to 100 %.
        RealMap.Instance.LoadMasks(true);
        Painter.terrainBrushes[0].texture.SetPixel(16, 12, Color.black);
        Host.Do("click Submit");
        Assert.Equal("Your terrain matches 100 % with the actual map, locations match 0 %, Good job!", FinishText());
        Assert.Contains("Game stops\nGame plays win", output.ToString());
    }

    [Fact]
    public void OnlyBlackRealPixelsScoreOnTheForbiddenLayerAndBlackMatchesNothing()
    {
        // Each string is one brush of four pixels, grass first.
        string text = Submit(new[] { "WBBW", "BBBB", "BBBB", "BBBB", "BWBB" }, new[] { "WWBB", "BBBB", "BBBB", "BBBB", "WBBB" });
        Assert.StartsWith("Your terrain matches 25 %", text);
    }

    [Fact]
    public void AMaskOfAnotherSizeIsLeftOutButCountsAsADifference()
    {
        string[] same = { "W", "W", "W", "W", "W" };
        // When every mask equals its real one, the finish text is this sentence instead of a
        // score.
        Assert.Equal("images are the same", Submit(same, same));
        // The 2×1 grass mask does not match its 1×1 real mask, so a score sentence appears instead
        // of "images are the same".
        Assert.EndsWith("Good job!", Submit(new[] { "WW", "W", "W", "W", "W" }, same));
    }

    [Theory]
    [InlineData("WWWWWWWWWWWBBBBBBBBBBBBBB", "Nice try!")]
    [InlineData("WWWWWWWWWWWWBBBBBBBBBBBBB", "Good job!")]
    public void OnlyATerrainMatchAboveFortyFivePercentWins(string grass, string ending)
    {
        // Only grass has white real pixels: 11 of 25 is 44 % and 12 of 25 is 48 %, on either side
        // of 45 %.
        string all = new string('W', 25), none = new string('B', 25);
        Assert.EndsWith(ending, Submit(new[] { grass, none, none, none, none }, new[] { all, none, none, none, none }));
    }

    [Fact]
    public void LocationsScoreByDistanceCappedAt300AndFixedOnesLeftOut()
    {
        foreach (string line in RealMap.Instance.GetRealMapLocations().Trim().Split('\n'))
        {
            // Each location line reads name|x|y.
            string[] field = line.Split('|');
            float x = float.Parse(field[1]), y = float.Parse(field[2]);
            // Within 50 counts as exact, 150 off costs 150, 1000 off is capped at 300, Riverrun stays missing.
            x += field[0] switch { "Tortuga" => 40, "Edindale" => 150, "Maple Town" => -1000, _ => 0 };
            if (field[0] == "Noberborg" || field[0] == "Riverrun") continue;
            SetUI_Name label = Get<Transform>("Villages").Find(field[0]).GetComponent<SetUI_Name>();
            label.gameObject.SetActive(true);
            var drop = new UnityEngine.EventSystems.PointerEventData { position = new Vector2(x, y) };
            // Calls the label's drag handlers directly with the target point instead of going
            // through a Host drag command.
            label.OnDrag(drop);
            label.OnEndDrag(drop);
        }
        Host.Do("click Submit");
        // 100 - (0 + 150 + 300 + 300) / 18 / 3
        Assert.Contains("locations match 86 %", FinishText());
    }

    [Fact]
    public void ShowMapTogglesTheActualMap()
    {
        Host.Do("click Show map");
        Assert.Equal("Hide map", Get<Text>("Show map").text);
        Assert.NotNull(GameObject.Find("Actual map"));
        Host.Do("click Show map");
        Assert.Equal("Show map", Get<Text>("Show map").text);
        // Hiding the map removes "Actual map" from the scene, so Find no longer returns it.
        Assert.Null(GameObject.Find("Actual map"));
    }

    [Fact]
    public void RestartShowsTheMenuAndBuildsTheSceneAnew()
    {
        GameObject permanent = GameObject.Find("UI permanent");
        Host.Do("click Envelope1");
        Host.Do("click Restart");
        // The same object survives, because LoadScene keeps roots marked by DontDestroyOnLoad.
        Assert.Same(permanent, GameObject.Find("UI permanent"));
        Assert.NotNull(GameObject.Find("Menu"));
        // Envelope1 was opened before the restart, yet the rebuilt scene shows it closed.
        Assert.Equal("1", Get<Text>("Envelope1").text);
        Assert.Empty(ShownLabels());
        // Exactly one "Game" object remains, so the old scene's objects were dropped, not
        // duplicated.
        Assert.Single(GameObject.scene, g => g.name == "Game");
    }

    [Fact]
    public void TheCursorFollowsThePointer()
    {
        Host.Do("mouse 123 45");
        Host.Do("frame 1");
        // After one frame, the cursor's world position equals the pointer position.
        Assert.Equal((123f, 45f), (Get<Transform>("Cursor").position.x, Get<Transform>("Cursor").position.y));
    }
}
