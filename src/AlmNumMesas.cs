/*
 * Counts table-tagged objects touching this object through collision enter and exit, in static
 * counters that ActivateDesempñeoW uses in its score divisor. Update shows BotonRuta only when
 * both counts are zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class AlmNumMesas : MonoBehaviour
{

    public static int cantT1, cantT2;

    public GameObject[] mesasT1;
    public GameObject[] mesasT2;
    public Text mt1, mt2;

    public GameObject BotonRuta;

    void Start()
    {

    }


    void Update()
    {
        if(cantT1+cantT2==0) 
            BotonRuta.SetActive(true);

        if(cantT1+cantT2>0) 
            BotonRuta.SetActive(false);

        // Integer division halves each count for display: 5 shows as 2.
        mt1.text = (cantT1/2).ToString();
        mt2.text = (cantT2/2).ToString();

    }

    private void OnCollisionEnter(Collision colli)
    {
        if (colli.gameObject.tag == "MesaT1")
        {
            cantT1++;
        }
        if (colli.gameObject.tag == "MesaT2")
        {
            cantT2++;
        }
    }
    void OnCollisionExit(Collision collision)
    {
        if (collision.gameObject.tag == "MesaT1")
        {
            cantT1--;
        }

        if (collision.gameObject.tag == "MesaT2")
        {
            cantT2--;
        }
    }
}
