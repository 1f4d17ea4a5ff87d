using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The real map the player's map is scored against, read from Resources/RealMap.txt and
/// Resources/RealMapLocations.txt.
/// </summary>
public class RealMap : MonoBehaviour
{
    [Serializable]
    public class RealMask
    {
        public GridCell.TerrainType terrainType;
        public Texture2D mask;                  // white where the real map has this terrain
    }

    public static RealMap Instance;
    public List<RealMask> realMasks = new List<RealMask>();    // one a terrain brush, same order

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// RealMap.txt has one line a map row, top row first, one digit a cell: the TerrainType number.
    /// </summary>
    public void LoadMasks(bool reload)
    {
        string[] rows = Resources.Load<TextAsset>("RealMap").text.Trim().Split('\n');
        int width = rows[0].Trim().Length;
        foreach (RealMask realMask in realMasks)
        {
            if (realMask.mask != null && !reload) continue;
            realMask.mask = new Texture2D(width, rows.Length);
            for (int row = 0; row < rows.Length; row++)
            {
                for (int x = 0; x < width; x++)
                {
                    bool match = rows[row][x] - '0' == (int)realMask.terrainType;
                    realMask.mask.SetPixel(x, rows.Length - 1 - row, match ? Color.white : Color.black);
                }
            }
            realMask.mask.Apply();
        }
    }

    /// <summary>
    /// One line a location, "name|x|y", in the PlacedLocations object's local space.
    /// </summary>
    public string GetRealMapLocations()
    {
        return Resources.Load<TextAsset>("RealMapLocations").text;
    }
}
