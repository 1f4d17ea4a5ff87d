using UnityEngine;

/// <summary>
/// Hint state of the letters: which letters have been read and whether the hint timer runs.
/// </summary>
public class ShowMessages : MonoBehaviour
{
    public bool[] LetterOpened = new bool[9];   // index is the letter number 1 to 8
    public bool counting;                       // the hint timer runs
    public bool hint3;
    public bool hint4;
}
