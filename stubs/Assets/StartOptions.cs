// Stand-in for the Asset Store menu template's StartOptions: it outlives scene loads and shows the menu.
using UnityEngine;

public class StartOptions : MonoBehaviour
{
    public GameObject menuPanel;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

    public void ShowMenu()
    {
        menuPanel.SetActive(true);
    }
}
