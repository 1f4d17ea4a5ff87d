using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// A location name label: the player drags it onto the map, where it stays under PlacedLocations.
/// </summary>
public class SetUI_Name : MonoBehaviour, IDragHandler, IEndDragHandler
{
    public bool dragable = true;        // fixed locations are not dragable
    public bool beenPlacedOnMap;

    public void OnDrag(PointerEventData eventData)
    {
        if (dragable) transform.position = eventData.position;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (!dragable) return;
        // Keeps the world position, so the label stays where it was dropped.
        transform.SetParent(TexturePainter.Instance.canvas.GetComponentInChildren<PlacedLocations>().transform);
        beenPlacedOnMap = true;
    }
}
