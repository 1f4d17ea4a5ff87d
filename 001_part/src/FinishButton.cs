using UnityEngine;
using UnityEngine.UI;

using UnityEngine.SceneManagement;

/// <summary>
/// Submit button: the label changes on hover as a confirmation, and CheckAccuracy scores the
/// player's map against the real one.
/// </summary>
public class FinishButton : MonoBehaviour, UnityEngine.EventSystems.IPointerEnterHandler, UnityEngine.EventSystems.IPointerExitHandler
{
    Text myText;
    public ShowMessages thisshowmessages;
    public GameObject FinishScreen;
    public Text GameOverText;
    public AudioClip WinCondition;
    public AudioClip Losecondition; 
    public AudioSource Audiosource;
    public Texture2D[] imgs;               //images for the KING AND THE CARTOGRAPHER
    public double Rightpixels;
    public double totalpixels;
    private double Percentage;
    private StartOptions UIpermanent;
    public string path1;                    //path for picture of cartographer
    public string path2;                    //path for picture of KING

    private int i;
    private int x;
    private int y;
    private bool nomatch;

    public GameObject ActualMap;
    public Text showmapbutton;

    // Start is called before the first frame update
    void Start()
    {
        // UI permanent may be absent when this scene is started directly, so UIpermanent stays
        // null and RestartGame skips the menu call.
        if (GameObject.Find("UI permanent") != null) { UIpermanent = GameObject.Find("UI permanent").GetComponent<StartOptions>(); }
        myText = GetComponentInChildren<Text>();
    }

    public void OnPointerEnter(UnityEngine.EventSystems.PointerEventData eventData)
    {
        myText.text = "Are you sure?";
    }

    public void OnPointerExit(UnityEngine.EventSystems.PointerEventData eventData)
    {
        myText.text = "Submit Map";
    }

    public void RestartGame()
    {
        if (UIpermanent != null) { UIpermanent.ShowMenu(); }
        // Scene index 0 is loaded, so the first scene in the build list must be the start scene.
        SceneManager.LoadScene(0);
    }

    public void ShowMap()
    {
        ActualMap.SetActive(!ActualMap.activeSelf);
        if (!ActualMap.activeSelf) showmapbutton.text = "Show map";
        else showmapbutton.text = "Hide map";
    }

    public void CheckAccuracy()
    {
        // Stopping the counter first freezes the time for the result screen.
        thisshowmessages.counting = false; //stop timer
        FinishScreen.SetActive(true); //Show Game Over Screen

        Rightpixels = 0; //counts amount of right colored pixels
        totalpixels = 0; //counts amount pixels that should be counted (This number is smaller than all the pixels because we don't want to count black pixels)
        nomatch = false;
        // Counters are reset before each check because CheckOneMask only adds to them.
        RealMap.Instance.LoadMasks(false);

        // Brush i is compared with real mask i, so both lists must share the same order and
        // length; brush index 4 is treated as the forbidden layer.
        for (int i = 0; i < TexturePainter.Instance.terrainBrushes.Count; i++)
        {
            CheckOneMask(TexturePainter.Instance.terrainBrushes[i].texture, RealMap.Instance.realMasks[i].mask, i == 4);
        }

        //When all data is checked
        double terrainSuccesRate = Rightpixels / totalpixels * 100;
        double locationSuccesRate = CheckLocations();
        Debug.Log("Terrain Succes " + terrainSuccesRate);
        Debug.Log("Location Succes " + locationSuccesRate);
        // Above 45 percent terrain match passes; the location score is only reported and never
        // decides the outcome.
        if (terrainSuccesRate > 45f)
        {
            if (nomatch) //If the images differ somewhere, show winning screen.
            {
                GameOverText.text = "Your terrain matches " + Mathf.RoundToInt((float)terrainSuccesRate) + " % with the actual map, locations match " + Mathf.RoundToInt((float)locationSuccesRate) + " %, Good job!";
                Audiosource.Stop();
                Audiosource.PlayOneShot(WinCondition);
            }
            else //If in all images there is not a single difference, don't show winning screen.
            {
                GameOverText.text = "images are the same";
            }

        }
        else //Give fail feedback on success of the users map
        {
            GameOverText.text = "Your terrain matches " + Mathf.RoundToInt((float)terrainSuccesRate) + " % with the actual map, locations match " + Mathf.RoundToInt((float)locationSuccesRate) + " %, Nice try!";
            Audiosource.Stop();
            Audiosource.PlayOneShot(Losecondition);
        }
    }

    /// <summary>
    /// Returns 100 minus the average clamped distance divided by 3, so each location's penalty runs
    /// from 0 to 100. Example: two locations off by 300 and 0 give 100 - 300/2/3 = 50.
    /// </summary>
    private float CheckLocations() //checks the accuracy of locations between the created map and onto the original.
    {
        SetUI_Name[] LocationObject = TexturePainter.Instance.canvas.GetComponentInChildren<PlacedLocations>().gameObject.GetComponentsInChildren<SetUI_Name>();
        string locations = RealMap.Instance.GetRealMapLocations();

        float distance = 0;
        float totalDistance = 0;
        int count = 0;
        // Each line of the real map data is expected as "name|x|y"; an empty line ends the loop,
        // so nothing after it is read.
        string[] SplitString = locations.Split('\n');
        Vector3 location1;
        for (int i = 0; i < SplitString.Length; i++)
        {
            if (SplitString[i].Length <= 0) break;
            string[] TempSplit = SplitString[i].Split('|');

            // LocationObject[0] is used to find the parent, so at least one placed location must
            // exist or this throws.
            Transform placedLocation = LocationObject[0].transform.parent.Find(TempSplit[0]);

            // Locations that are not draggable are fixed on the map and are left out of both sum
            // and count.
            if (placedLocation != null && !placedLocation.GetComponent<SetUI_Name>().dragable) continue;
            count++;

            // A missing location counts as the largest penalty, 300.
            if (placedLocation == null) totalDistance += 300; //if no menu item found, then no object is in position yet --> distance to position must be big

            else //find the right object see what it's coordinates are.
            {
                // A value that fails to parse becomes 0 rather than throwing.
                float.TryParse(TempSplit[1], out float x);
                float.TryParse(TempSplit[2], out float y);
                location1 = new Vector3(x, y, 0);
                for (int x1 = 0; x1 < LocationObject.Length; x1++)
                {
                    if (LocationObject[x1].name == placedLocation.name)
                    {
                        if (LocationObject[x1].beenPlacedOnMap) distance = Vector3.Distance(location1, LocationObject[x1].transform.localPosition);
                        else distance = 300;
                        // Within 50 units counts as exact; beyond 300 is capped so one lost
                        // location cannot go past a penalty of 100.
                        if (distance < 50) distance = 0; //if the objects lay within a range of 50, stop negatively effecting total success.
                        else if (distance > 300) distance = 300; //clamp to 300
                        totalDistance += distance;
                        break;
                    }
                }
            }
        }
        // Also covers count being 0, avoiding a division by zero.
        if (totalDistance == 0) return 100;
        else return 100 - (totalDistance / count /3);
    }

    //Check readed mask with his own to find out how much he did good
    void CheckOneMask(Texture2D playerMask, Texture2D realMask, bool forbiddenMask)
    {
        y = playerMask.height;
        x = playerMask.width;
        // Masks of different sizes are not compared at all and add nothing to either count.
        if (x != realMask.width || y != realMask.height) nomatch = true; //if images are not the same size, count it as a difference
        else //do the check
        {
            while (x > 0)
            {
                x--;
                y = playerMask.height;
                while (y > 0)
                {
                    totalpixels++;
                    y--;
                    // On the forbidden mask only real-black pixels are scored; non-black real
                    // pixels are dropped from the total whatever the player painted.
                    if (realMask.GetPixel(x, y) != Color.black && forbiddenMask) totalpixels--; // forbidden has more colors but only needs total amount 
                    else if (playerMask.GetPixel(x, y) == realMask.GetPixel(x, y))
                    {
                        if (playerMask.GetPixel(x, y) != Color.black) Rightpixels++; //if colors match, add it to correct pixels
                        else totalpixels--; //if it's black don't count it
                    }
                    else nomatch = true;

                }
            }
        }
    }
}
