using GracesGames._2DTileMapLevelEditor.Scripts.UI;
using UnityEngine;

/// <summary>
/// Holds the terrain type of one map cell and the village it belongs to, if any.
/// </summary>
public class GridCell : MonoBehaviour
{
    public enum LocationType
    {
        None,
        City,
        Village,
        Castle,
        Oasis,
        Tower
    }
    public enum TerrainType
    {
        Unexplored,
        Grass,
        Forest,
        Plains,
        Desert,
        Mountains,
        Forbidden
    }

    public TerrainType terrainType;
    public Village partOfVillage;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
