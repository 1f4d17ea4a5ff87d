using UnityEngine;

public class MousePos : MonoBehaviour
{
    public Canvas myCanvas;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        Vector2 postion;

        // Converts the screen mouse position to canvas-local space through the canvas camera, then
        // back to world space, so this object follows the cursor on the canvas.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(myCanvas.transform as RectTransform,
                                                                Input.mousePosition, myCanvas.worldCamera,
                                                                out postion);


        transform.position = myCanvas.transform.TransformPoint(postion);
    }
}
