/*
 * When an object tagged "BlueShade" enters this trigger, shows Jiff8 and hides both table idles,
 * the route button, the time frame and Mozos.
 */
using UnityEngine;

public class ActivarDialogoTUto1 : MonoBehaviour
{

    public GameObject Jiff8;

    public GameObject MesaIdle1;
    public GameObject MesaIdle2;

    public GameObject BotonRuta;
    public GameObject MarcoTiempo;

    public GameObject Mozos;


    public void OnTriggerEnter(Collider other)
    {
        // Only that exact tag reacts; any other collider is ignored.
        if (other.gameObject.tag == "BlueShade")
        {
            Jiff8.SetActive(true);
            MesaIdle1.SetActive(false);
            MesaIdle2.SetActive(false);

            BotonRuta.SetActive(false);
            MarcoTiempo.SetActive(false);
            Mozos.SetActive(false);

        }
    }
}
