using UnityEngine;

/// <summary>
/// Lets the player drag a table with the mouse from the tray onto the board; borraVisual is true while
/// a table is held, so pGrilla clears its markers when the table leaves a point.
/// </summary>
public class dragNdrop : MonoBehaviour
{
    public static bool borraVisual;

    float distance = 10.67f;

    void OnMouseDown()
    {
        borraVisual = true;
    }

    void OnMouseDrag()
    {
        // Igual que RouteManager.movimientoPuntero: la mesa sigue al puntero sobre el plano z = 0.
        Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, distance);
        Vector3 objPosition = Camera.main.ScreenToWorldPoint(mousePos);
        objPosition.z = 0;
        transform.position = objPosition;
    }

    void OnMouseUp()
    {
        borraVisual = false;
    }
}
