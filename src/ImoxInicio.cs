/*
 * When the "rManager" object stops touching it, it disables its box collider and becomes an
 * "LblueShade" point.
 */
using UnityEngine;

public class ImoxInicio : MonoBehaviour
{
    private void OnCollisionExit(Collision Collider)
    {
        if (Collider.gameObject.tag == "rManager")
        {
            gameObject.GetComponent<BoxCollider>().enabled = false;
            gameObject.tag = "LblueShade";
        }
    }
}
