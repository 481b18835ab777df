/*
 * When the "rManager" object stops touching it, it disables its box collider and retags itself
 * "RedShade".
 */
using UnityEngine;

public class GroldIncio : MonoBehaviour

{  private void OnCollisionExit(Collision Collider)
    {
        if (Collider.gameObject.tag == "rManager")
        {
            gameObject.GetComponent<BoxCollider>().enabled = false;
            gameObject.tag = "RedShade";
        }
    }
}
