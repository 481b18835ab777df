/*
 * Once the "rManager" object leaves it, it disables its box collider and becomes a "GreenShade"
 * point that Hagob_IA seeks.
 */
using UnityEngine;

public class HagobInicio : MonoBehaviour
{
    private void OnCollisionExit(Collision Collider)
    {
        if (Collider.gameObject.tag == "rManager")
        {
            gameObject.GetComponent<BoxCollider>().enabled = false;
            gameObject.tag = "GreenShade";
        }
    }
}
