/*
 * Shows one of eight letters at a time and reveals the location labels that the open letter
 * mentions. Each ReadLetterN flips its own open flag, puts its letter into the shared Lettertext
 * and calls DisableOtherButtons. When opening, that method plays the unfold sound and the
 * "Anim_In" trigger, locks the other seven envelope buttons, swaps the envelope sprite, and
 * activates only those location label objects whose names appear in the letter. When closing, it
 * plays the fold sound and "Anim_Out", unlocks all eight buttons and hides every label. Letters
 * are opened and closed strictly in turn, because while one is open the other seven buttons cannot
 * be clicked.
 */
using UnityEngine;
using UnityEngine.UI;
using GracesGames._2DTileMapLevelEditor.Scripts.UI;

/// <summary>
/// Every public field must be assigned in the inspector. The methods below dereference all of them
/// without null checks, and each Letter1–Letter8 Text is reached through its parent's Button and
/// Image components.
/// </summary>
public class ButtonScript : MonoBehaviour
{
    /// <summary>
    /// DisableOtherButtons indexes LetterOpened directly with the letter number 1 to 8, so the
    /// array needs at least nine entries. This code never reads or writes index 0.
    /// </summary>
    public ShowMessages Showmessages;     // to know when the letters have already been opened
    public AudioClip Unfold;              // audio clip for the sound when the letter is displayed
    public AudioClip Fold;             // audio clip for the sound when the letter disappears
    /// <summary>
    /// PlayOneShot is used on this source, so an unfold and a following fold can overlap instead of
    /// cutting each other off.
    /// </summary>
    public AudioSource Audiolistener;       // audio source
    /// <summary>
    /// The animator needs trigger parameters named exactly "Anim_In" and "Anim_Out". A misspelled
    /// trigger in the controller silently does nothing.
    /// </summary>
    public Animator LetterAnimator;         // the animator system for the letters
    /// <summary>
    /// Receives the raw content string, including the &lt;color=...&gt; tags. These show as colours
    /// only when rich text is enabled on this Text component.
    /// </summary>
    public Text Lettertext;                 // to show the letters

    // reference sprite
    public Sprite OpenEnvelope;
    public Sprite ClosesEnvelope;

    // booleans to if the letters have been opened
    private bool Letter1_Open = false;               // opened letter to the cartographer
    /// <summary>
    /// Letter1 is the number label inside the first envelope; its parent carries the Button and
    /// Image. The label is "1" while closed and empty while open.
    /// </summary>
    public Text Letter1;

    /// <summary>
    /// Each LetterN_Open flag starts false, so the first press on an envelope opens it and the
    /// second closes it. Only its own ReadLetterN method changes it.
    /// </summary>
    private bool Letter2_Open = false;               // opened letter from the explorer
    public Text Letter2;

    private bool Letter3_Open = false;               // opened letter to the cartographer
    public Text Letter3;

    private bool Letter4_Open = false;               // opened letter to the cartographer
    public Text Letter4;

    private bool Letter5_Open = false;               // opened letter to the cartographer
    public Text Letter5;

    private bool Letter6_Open = false;               // opened letter to the cartographer
    public Text Letter6;

    private bool Letter7_Open = false;               // opened letter to the cartographer
    public Text Letter7;

    private bool Letter8_Open = false;               // opened letter to the cartographer
    public Text Letter8;

    /// <summary>
    /// DisableOtherButtons lower-cases this whole string, tags included, and looks for each
    /// location object's name in it. Editing the wording here changes which labels appear. For
    /// example, "Edindale" is in the text, so an object named "edindale" or "Edindale" is shown
    /// while letter 1 is open.
    /// </summary>
    string Letter1_Content = "Dear Cartographer, \n\nI, the great Frederick von Lichtenburg, have ventured far outside of our kingdom to explore the far lands. Starting from the center of our city <color=red>Noberborg</color>, my party and I reached the <color=red>Toll Road</color> after <color=#273fc6>two days</color> of travel by <color=#273fc6>carriage</color>. Behind the <color=#876464>mountains</color> we finally found ourselves in uncharted lands. Our first discovery was a mere <color=#273fc6>three days</color> of travel <color=#273fc6>northwest</color> through great <color=green>grassy fields</color>: A village called <color=red>Edindale</color>, laying at the foot of a <color=#876464>grand mountain range</color>. After a short rest, I decided to go to the <color=#273fc6>North-Easth</color> further into the mountains. <color=#273fc6>Four hard, long days</color> of slow travel through the mountains brought us to the foot of a massive mountain with a <color=red>snowy peak</color>. From the peak of the mountain one could see <color=#4a6d57>forests</color> to the <color=#273fc6>East</color>, and <color=red>ruins</color> to the <color=#273fc6>south-southeast</color> with vast <color=green>grasslands</color> all around.\n"
        + "This is the end of our journey, and I will soon be arriving back in the kingdom after this letter reaches you.\n\n"
        + "-Signed, Frederick von Lichtenburg";

    /// <summary>
    /// "Nomaddin" also occurs in letter 4, so a label with that name is shown for both letters.
    /// Shared place names make one label serve several letters.
    /// </summary>
    string Letter2_Content = "Dear Cartographer, \n\nI send this message to report on my misfortunate travels. On this leg of my expedition, my party and me aimed to explore the <color=red>ruins</color>. A <color=#273fc6>six days</color> <color=#273fc6>walk</color> to the <color=#273fc6>west</color> of the <color=yellow>desert</color> town <color=red>Nomaddin</color>. \n"
        + "Our path crossed with that of an old rival of mine, who also wanted to explore the <color=red>ruins</color>. Instead of going <color=#273fc6>west</color> to the <color=red>ruins</color>, we were brought off path by my party’s navigator. The traitor diverted our path <color=#273fc6>south</color>, stranding us in the desert. I had him executed for his betrayal. Me and my party wandered aimlessly for <color=#273fc6>two weeks</color> in the scorching <color=yellow>desert</color> sun. Dehydrated and starving, we thought we had found salvation in the form of a vague distant <color=red>lake</color>, but no matter how far we walked we never got closer to it. One by one, my party collapsed, and in the end I did too. \n"
        + "I seem to have been lucky, for I woke up in <color=red>Noberborg</color> as the sole survivor.\n\n"
        + "-Signed, the great explorer Reinholdt Reichman";

    /// <summary>
    /// The text is split across two concatenated literals. Only the combined string is searched and
    /// displayed, so a name broken across the join would not match.
    /// </summary>
    string Letter3_Content = "Dear Cartographer,\n\nI write to you about my triumphant travels in the lands of our kingdom. After my travels lead me to the <color=red>highest mountain</color> of all, I made my way to the sea in the <color=#273fc6>West</color>. After <color=#273fc6>two weeks</color> of long and strenuous <color=#273fc6>hiking</color> through the <color=#876464>mountains</color>, a wide <color=yellow>desert</color> spread out in front of me. I continued for <color=#273fc6>four days</color> into the heart of the desert, until I discovered a place bustling with activity, called <color=red>Kara Kara Bazaar</color>. Following this wonderful discovery, i continued my travels towards the <color=#273fc6>coast</color>, where a city by the name <color=red>Tortuga</color> awaited me with wide-spread arms and legs." +
        "\n\n -Signed, Lurwig the wanderer";

    /// <summary>
    /// "Noberborg", "Maple Town" and "Nomaddin" each appear here. Any location object whose
    /// lower-cased name is a substring of this text is activated, even one the letter mentions only
    /// in passing.
    /// </summary>
    string Letter4_Content = "Dear Cartographer,\n\nAfter my company’s travels <color=#273fc6>north</color> of the kingdom lead us to a <color=#4a6d57>forest</color> town by the name <color=red>Maple Town</color>, far out in the northeast of the kingdom, we decided to make our way back to <color=red>Noberborg</color>. "
        + "\nAfter spending some time in <color=red>Maple Town</color>, which we discovered on our previous travels, we decided to make our way back to <color=red>Noberborg</color>.\n"
        + "<color=#273fc6>Four days</color> of walking <color=#273fc6>southwest</color>, lead us and my company to a town called <color=red>Nomaddin</color>, where the locals told stories of <color=red>ruins</color> to the <color=#273fc6>West</color>. we decided we should explore the <color=red>ruins</color>, since they were only <color=#273fc6>three days</color> of <color=#273fc6>carriage travel</color> away and we prepared enough to take on the expedition. Coincidentally, another explorer i knew had the same mission. He and his party were competitive about reaching the <color=red>ruins</color>, but had <color=#273fc6>no carriages</color>. Because of this advantage we reached the <color=red>ruins</color> first, which were surrounded by vast <color=green>grassy plains</color>, and <color=#876464>mountains</color> with a <color=red>snowy peak</color> to the <color=#273fc6>north-western</color> horizon. I have not heard from my fellow explorer yet, I hope his mission went successful.\n" +
        "\n -Signed, the explorer Berthold Bodenstein.";

    /// <summary>
    /// Contains matches substrings, so a location named "Windy Peak" is found through the text
    /// inside the quotation marks and colour tags, since the tags surround the name rather than
    /// splitting it.
    /// </summary>
    string Letter5_Content = "Dear Cartographer,\n\nI am a person who enjoys nature immensely, so after hearing all the tales from explorers outside our lands, I decided to follow suit in exploring the far lands.\n"
        + "After <color=#273fc6>four days</color> of travel by <color=#273fc6>foot</color> I traversed the <color=red>mountain pass</color> to the <color=#273fc6>south-east</color>, which lead me into <color=#4a6d57>dense woods</color> beyond the mountains. My goal was to make my way <color=#273fc6>west</color>, but no light was able to reach the ground in these woods, so I wandered seemingly lost for god knows how long. When i finally found a way out of the <color=#4a6d57>dark forest</color>, I found myself walking through a <color=green>green meadow</color>. Finally able to navigate again I saw a <color=yellow>desert</color> spreading out to the <color=#273fc6>North</color>. However, I decided to venture <color=#273fc6>south</color>. I walked over the meadows from <color=#273fc6>9 more days</color>, until I came upon a idyllic village, named <color=red>Valleyville</color> by the villagers. It was surrounded by great <color=#876464>mountains</color> on all sides, except for the <color=green>wide valley</color> I traversed to arrive here. From here, I saw a gigantic mountain far <color=#273fc6>southeast</color>, the villagers told me they had named it “<color=red>Windy Peak</color>”.\n"
        + "\n-Signed, Sigrid the potion maker\n";

    /// <summary>
    /// This text uses the typographic apostrophe in "Fisher’s Bay". A location object named with a
    /// plain apostrophe would not be matched by the ordinal Contains check.
    /// </summary>
    string Letter6_Content = "Dear Cartographer,\n\nI was sent out on a mission down the river that lead us here to <color=red>Noberborg</color>.\n"
        + "After a long day’s <color=#273fc6>walk</color> to <color=red>Riverrun</color>, I set out on a boat down the river to the sea. To the <color=#273fc6>right</color> of the river lay a large <color=#4a6d57>forest</color>, while there were <color=green>meadows</color> to the <color=#273fc6>left</color>. <color=#273fc6>Three days</color> on the river lead me to the mouth of the river, from where I followed the <color=#273fc6>coastline north</color>.The coast was filled with trees the entire way through, but halfway I spotted a sinister looking <color=red>tower</color> reaching out from the woods. After <color=#273fc6>five days</color> of travel the trees filling the coastline were replaced by <color=#876464>mountains</color>, until <color=#273fc6>two days</color> later I found myself in a small fisher village by the name “<color=red>Fisher’s Bay</color>”.\n"
        + "\n-Signed, the sailor Bernhardt\n";

    /// <summary>
    /// Letter 7 names the same places as letters 3, 6 and 8 ("Tortuga", "Fisher’s Bay",
    /// "Riverrun"). Opening it reveals all of those labels together.
    /// </summary>
    string Letter7_Content = "Dear Cartographer,\n\nI was told you needed information about the lands surrounding your kingdom, so I am here to provide. The long travel that lead me here started in <color=red>Fisher’s Bay</color>, from where me ‘n my crew sailed <color=#273fc6>south</color> with my new ship, the Shoopdywhoopdoop, to <color=red>Pirate’s Cove</color>, hidden on a secret <color=#876464>mountainous</color> place. Because of the the pirates code, I cannot inform its located. Another <color=#273fc6>three days</color> of sailing and we arrived at <color=red>Tortuga</color>. Having heard the rumours, I decided to make my way to <color=red>Noberborg</color>. First I traversed the <color=yellow>desert</color> for <color=#273fc6>11</color> hot and <color=#273fc6>slow days</color>, until the terrain finally became <color=green>grassy</color>.. Headed towards <color=red>Riverrun</color> I came across a <color=red>lake</color> filled with swarming mosquitoes after a <color=#273fc6>three days walk</color>. For a man of my caliber this was no problem though, quite the opposite, the bites gave me strength instead of malaria! After another <color=#273fc6>5 days</color> I arrived in <color=red>Riverrun</color>, from where it was a mere short <color=#273fc6>two days</color> to <color=red>Noberborg</color>. Now, you have information, make sure I won’t have to wait for my reward.\n" +
        "\n-Signed, Captain Blackbeard";

    /// <summary>
    /// Mentions "Riverrun", "lake" and "Crystal Cave". A generic word such as "lake" matches an
    /// object with that name as well as any longer text containing it.
    /// </summary>
    string Letter8_Content = "Dear Cartographer, \n\nI am Landralf, lead mage in the Guild of Sages, I write to you about a recent travel of mine. As you may know I erected my <color=red>tower</color> <color=#273fc6>seven days northwest</color> of <color=red>Riverrun</color> in a great <color=#4a6d57>forest</color>. My recent travel started from there and lead me <color=#273fc6>five days</color> towards the <color=#273fc6>river</color>, which I crossed to continue my travels, keeping the same direction. I arrived at a <color=red>lake</color> swarming with endless amounts of mosquitos. Desperate for a solution to prevent a potential plague spreading from here, I followed an ancient scroll to a <color=red>Crystal Cave</color>, which I found <color=#273fc6>seven days</color> by foot <color=#273fc6>southwest</color> of the <color=red>lake</color>, at the base of the <color=#273fc6>southern</color> <color=#876464>mountain area</color>. Using one of the magic crystals from the cave, i enchanted the mosquitoes at the <color=red>lake</color> to give anyone they sting power, instead of pain." +
        "\n\n-Signed, Grand mage of Sages Landralf";

    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// With disable true, letterNumber is the letter 1 to 8 being opened and every other envelope is
    /// locked; with disable false, letterNumber is ignored and all envelopes are unlocked.
    /// </summary>
    void DisableOtherButtons(bool disable, int letterNumber) // disables the other letters when read one
    {
        // The labels are collected on every call, with inactive objects included (the true
        // argument). Without this, labels hidden by an earlier close could not be found and
        // reactivated. The lookup depends on TexturePainter.Instance.canvas holding a
        // UserInterface child with _prefabVillageParent set.
        SetUI_Name[] locationNames = TexturePainter.Instance.canvas.GetComponentInChildren<UserInterface>()._prefabVillageParent.GetComponentsInChildren<SetUI_Name>(true) ;
        // disable true is the open path and uses letterNumber. disable false is the close path and
        // ignores it.
        if (disable)
        {
            Audiolistener.PlayOneShot(Unfold);             // plays the audio for opening
            LetterAnimator.SetTrigger("Anim_In");     // plays the animation of the letter coming in

            // Only the first opening of each letter marks it in LetterOpened and sets counting.
            // Reopening the same letter skips this block.
            if(Showmessages.LetterOpened[letterNumber] == false) // check the hints if the messages have been opened for the first time
            {
                Showmessages.counting = true;           // letter has been opened
                Showmessages.LetterOpened[letterNumber] = true;  // chosen letter has been opened
            }

            // Locks every envelope except the chosen one. For letterNumber 3, buttons 1, 2 and 4–8
            // become non-interactable, while button 3 stays clickable so ReadLetter3 can close it.
            // A number outside 1–8 locks all eight.
            if (letterNumber != 1) { Letter1.transform.parent.GetComponent<Button>().interactable = false; }
            if (letterNumber != 2) { Letter2.transform.parent.GetComponent<Button>().interactable = false; }
            if (letterNumber != 3) { Letter3.transform.parent.GetComponent<Button>().interactable = false; }
            if (letterNumber != 4) { Letter4.transform.parent.GetComponent<Button>().interactable = false; }
            if (letterNumber != 5) { Letter5.transform.parent.GetComponent<Button>().interactable = false; }
            if (letterNumber != 6) { Letter6.transform.parent.GetComponent<Button>().interactable = false; }
            if (letterNumber != 7) { Letter7.transform.parent.GetComponent<Button>().interactable = false; }
            if (letterNumber != 8) { Letter8.transform.parent.GetComponent<Button>().interactable = false; }

            // Chooses the text to search and marks the envelope as opened. A letterNumber outside
            // 1–8 matches no case, so CurrentString keeps its previous value, which starts as the
            // empty string.
            switch (letterNumber)
            {
                case 1:
                    {
                        CurrentString = Letter1_Content;
                        Letter1.transform.parent.GetComponent<Image>().sprite = OpenEnvelope;
                        break;
                    }
                case 2:
                    {
                        CurrentString = Letter2_Content;
                        Letter2.transform.parent.GetComponent<Image>().sprite = OpenEnvelope;
                        // Unlike the first-open check above, this sets counting on every opening
                        // of letter 2 for as long as Showmessages.hint3 is false.
                        if (!Showmessages.hint3) Showmessages.counting = true;
                        break;
                    }
                case 3:
                    {
                        CurrentString = Letter3_Content;
                        Letter3.transform.parent.GetComponent<Image>().sprite = OpenEnvelope;
                        // The same rule applies to letter 3, keyed on hint4: each opening sets
                        // counting while hint4 is false.
                        if (!Showmessages.hint4) Showmessages.counting = true;
                        break;
                    }
                case 4:
                    {
                        CurrentString = Letter4_Content;
                        Letter4.transform.parent.GetComponent<Image>().sprite = OpenEnvelope;
                        break;
                    }
                case 5:
                    {
                        CurrentString = Letter5_Content;
                        Letter5.transform.parent.GetComponent<Image>().sprite = OpenEnvelope;
                        break;
                    }
                case 6:
                    {
                        CurrentString = Letter6_Content;
                        Letter6.transform.parent.GetComponent<Image>().sprite = OpenEnvelope;
                        break;
                    }
                case 7:
                    {
                        CurrentString = Letter7_Content;
                        Letter7.transform.parent.GetComponent<Image>().sprite = OpenEnvelope;
                        break;
                    }
                case 8:
                    {
                        CurrentString = Letter8_Content;
                        Letter8.transform.parent.GetComponent<Image>().sprite = OpenEnvelope;
                        break;
                    }
            }
            // Lower-cases the text once, so the comparison below, which also lower-cases each
            // name, ignores case. Contains is ordinal, so accents and apostrophes must match
            // exactly.
            CurrentString = CurrentString.ToLower();
            for (int i = 0; i < locationNames.Length; i++) //check names of locations against read letter
            {
                // Passing the Contains result straight to SetActive both shows matching labels and
                // hides the others. For example, after letter 2, a label named "Tortuga" is hidden
                // and one named "Nomaddin" is shown.
                locationNames[i].gameObject.SetActive(CurrentString.Contains(locationNames[i].gameObject.name.ToLower()));
            }
        }
        else
        {
            // The close path restores everything regardless of which letter was open, which is why
            // the callers pass 0.
            Audiolistener.PlayOneShot(Fold);             // plays the audio for closing
            LetterAnimator.SetTrigger("Anim_Out");           // plays the animation of the letter going out
            Letter1.transform.parent.GetComponent<Button>().interactable = true;
            Letter2.transform.parent.GetComponent<Button>().interactable = true;
            Letter3.transform.parent.GetComponent<Button>().interactable = true;
            Letter4.transform.parent.GetComponent<Button>().interactable = true;
            Letter5.transform.parent.GetComponent<Button>().interactable = true;
            Letter6.transform.parent.GetComponent<Button>().interactable = true;
            Letter7.transform.parent.GetComponent<Button>().interactable = true;
            Letter8.transform.parent.GetComponent<Button>().interactable = true;
            // Hides every collected label, including inactive ones, so the map has no visible
            // location names while all letters are closed.
            for (int i = 0; i < locationNames.Length; i++) //hide all location names
            {
                locationNames[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Holds the lower-cased text of the most recently opened letter. It is written in the switch
    /// and kept between calls, and it is used only on the open path.
    /// </summary>
    string CurrentString = string.Empty; //What message to display

    /// <summary>
    /// Public so it can be wired to the first envelope's click event. Lettertext is filled before
    /// DisableOtherButtons runs. Closing leaves Lettertext unchanged and only restores the label
    /// and buttons.
    /// </summary>
    public void ReadLetter1()
    {
        // Flipping before the test means the flag already holds the new state. It is true after an
        // odd number of presses and false after an even number.
        Letter1_Open = !Letter1_Open;          // letter opens and closes with an extra button
        if (Letter1_Open == true)                // open letter 1
        {
            Lettertext.text = Letter1_Content;
            // Clears the envelope number while the letter is shown. The close branch writes "1"
            // back.
            Letter1.text = string.Empty;
            DisableOtherButtons(true, 1);
        }
        else                                // closed letter 1
        {
            Letter1.text = "1";
            // The 0 is never read, because the close path ignores the letter number.
            DisableOtherButtons(false, 0);
        }
    }

    /// <summary>
    /// Works the same way as ReadLetter1, for letter 2. While letter 2 is open the other buttons
    /// are locked, so the other seven flags stay false until it is closed.
    /// </summary>
    public void ReadLetter2()
    {
        Letter2_Open = !Letter2_Open;          // letter opens and closes with an extra button
        if (Letter2_Open == true)                // open letter 2
        {
            Lettertext.text = Letter2_Content;
            Letter2.text = string.Empty;
            // Opening letter 2 also goes through the hint3 check in DisableOtherButtons, so
            // counting may be set even after the first reading.
            DisableOtherButtons(true, 2);
        }
        else                                // closed letter 2
        {
            Letter2.text = "2";
            DisableOtherButtons(false, 0);
        }
    }

    public void ReadLetter3()
    {
        Letter3_Open = !Letter3_Open;          // letter opens and closes with an extra button
        if (Letter3_Open == true)                // open letter 3
        {
            Lettertext.text = Letter3_Content;
            Letter3.text = string.Empty;
            // Opening letter 3 goes through the hint4 check in DisableOtherButtons in the same
            // way.
            DisableOtherButtons(true, 3);
        }
        else                                // closed latter 3
        {
            Letter3.text = "3";
            DisableOtherButtons(false, 0);
        }
    }

    /// <summary>
    /// Works the same way as ReadLetter1, for letter 4. The label text written back on close must
    /// match the envelope's original number for the envelopes to look consistent.
    /// </summary>
    public void ReadLetter4()
    {
        Letter4_Open = !Letter4_Open;          // letter opens and closes with an extra button
        if (Letter4_Open == true)                // open letter 4
        {
            Lettertext.text = Letter4_Content;
            Letter4.text = string.Empty;
            DisableOtherButtons(true, 4);
        }
        else                                // closed latter 4
        {
            Letter4.text = "4";
            DisableOtherButtons(false, 0);
        }
    }

    /// <summary>
    /// Works the same way as ReadLetter1, for letter 5. The content is copied into Lettertext
    /// unchanged, while the label search uses a lower-cased copy.
    /// </summary>
    public void ReadLetter5()
    {
        Letter5_Open = !Letter5_Open;          // letter opens and closes with an extra button
        if (Letter5_Open == true)                // open letter 5
        {
            Lettertext.text = Letter5_Content;
            Letter5.text = string.Empty;
            DisableOtherButtons(true, 5);
        }
        else                                // closed latter 5
        {
            Letter5.text = "5";
            DisableOtherButtons(false, 0);
        }
    }

    /// <summary>
    /// Works the same way as ReadLetter1, for letter 6. Open and close alternate on each press of
    /// the sixth envelope.
    /// </summary>
    public void ReadLetter6()
    {
        Letter6_Open = !Letter6_Open;          // letter opens and closes with an extra button
        if (Letter6_Open == true)                // open letter 6
        {
            Lettertext.text = Letter6_Content;
            Letter6.text = string.Empty;
            DisableOtherButtons(true, 6);
        }
        else                                // closed latter 6
        {
            Letter6.text = "6";
            DisableOtherButtons(false, 0);
        }
    }

    /// <summary>
    /// Works the same way as ReadLetter1, for letter 7. Its open call passes 7, which keeps only
    /// the seventh envelope clickable.
    /// </summary>
    public void ReadLetter7()
    {
        Letter7_Open = !Letter7_Open;          // letter opens and closes with an extra button
        if (Letter7_Open == true)                // open letter 7
        {
            Lettertext.text = Letter7_Content;
            Letter7.text = string.Empty;
            DisableOtherButtons(true, 7);
        }
        else                                // closed latter 7
        {
            Letter7.text = "7";
            DisableOtherButtons(false, 0);
        }
    }

    /// <summary>
    /// Works the same way as ReadLetter1, for letter 8, the highest index written into
    /// Showmessages.LetterOpened.
    /// </summary>
    public void ReadLetter8()
    {
        Letter8_Open = !Letter8_Open;          // letter opens and closes with an extra button
        if (Letter8_Open == true)                // open letter 8
        {
            Lettertext.text = Letter8_Content;
            Letter8.text = string.Empty;
            DisableOtherButtons(true, 8);
        }
        else                                // closed latter 8
        {
            Letter8.text = "8";
            // The close path restores the label "8" and unlocks all envelopes, so any letter can
            // be opened next.
            DisableOtherButtons(false, 0);
        }
    }

}
