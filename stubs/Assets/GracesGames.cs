// Stand-in for the Asset Store 2D tile map level editor: the members this game uses, nothing more.
using UnityEngine;

namespace GracesGames._2DTileMapLevelEditor.Scripts.UI
{
    public class UserInterface : MonoBehaviour
    {
        // The object under which the location name labels hang.
        public GameObject _prefabVillageParent;
    }

    public class Village : MonoBehaviour { }
}
