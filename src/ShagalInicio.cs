/*
 * When the "rManager" object stops touching it, it disables its box collider and retags itself
 * "PinkShade".
 */
using UnityEngine;

public class ShagalInicio : MonoBehaviour
{private void OnCollisionExit(Collision Collider)
    {
        if (Collider.gameObject.tag == "rManager")
        {
            gameObject.GetComponent<BoxCollider>().enabled = false;
            gameObject.tag = "PinkShade";
        }
    }
}
