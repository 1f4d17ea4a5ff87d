using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Paints the player's terrain: one texture a brush, white where painted, the size of the real map.
/// </summary>
public class TexturePainter : MonoBehaviour
{
    public static TexturePainter Instance;
    public GameObject canvas;                                       // holds UserInterface and PlacedLocations
    public List<TerrainBrush> terrainBrushes = new List<TerrainBrush>();  // same order as RealMap.realMasks
    private int selectedBrush;

    void Awake()
    {
        Instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        RealMap.Instance.LoadMasks(false);
        Texture2D realMask = RealMap.Instance.realMasks[0].mask;
        foreach (TerrainBrush brush in terrainBrushes)
        {
            brush.texture = new Texture2D(realMask.width, realMask.height);
            for (int y = 0; y < realMask.height; y++)
            {
                for (int x = 0; x < realMask.width; x++) brush.texture.SetPixel(x, y, Color.black);
            }
            brush.texture.Apply();
        }
    }

    public void SelectBrush(int brush)
    {
        selectedBrush = brush;
    }

    // Update is called once per frame
    void Update()
    {
        if (!Input.GetMouseButton(0)) return;
        RaycastHit hit;
        if (!Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit)) return;
        Texture2D tex = terrainBrushes[selectedBrush].texture;
        tex.SetPixel((int)(hit.textureCoord.x * tex.width), (int)(hit.textureCoord.y * tex.height), Color.white);
        tex.Apply();
    }
}

[Serializable]
public class TerrainBrush
{
    public Texture2D texture;
}
