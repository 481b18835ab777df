/*
 * Shows Jiff7 when an object tagged "BlueShade" collides with this object.
 */
using UnityEngine;

public class LLegadaDialogo : MonoBehaviour
{

    public GameObject Jiff7;
    public void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "BlueShade")
        {
            Jiff7.SetActive(true);
        }
    }
}
