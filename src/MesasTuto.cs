/*
 * Counts how many tables of each kind are touching this object, shows both counts on screen, and
 * moves the tutorial on when the counts reach zero. The counts are static, so every instance of
 * this class adds to and reads the same pair.
 */
using UnityEngine;
using UnityEngine.UI;

public class MesasTuto : MonoBehaviour
{
    public static int cantT1, cantT2;

    public GameObject[] mesasT1;
    public GameObject[] mesasT2;

    public Text mt1;
    public Text mt2;

    public GameObject Jiff3;
    public GameObject Jiff4;
    public GameObject MesaMediana;
    public GameObject MesaMediana2;
    public GameObject Mozos;
    public GameObject BotonRuta;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        mt1.text = cantT1.ToString();
        mt2.text = cantT2.ToString();
    }

    void OnCollisionEnter(Collision colli)
    {
        if (colli.gameObject.tag == "MesaT1")
        {
            // Each T1 table that enters adds one, and OnCollisionExit takes it back off. Two T1
            // tables touching gives cantT1 = 2.
            cantT1++;
        }

        if (colli.gameObject.tag == "MesaT2")
        {
            cantT2++;
        }

    }

    void OnCollisionExit (Collision collision)
    {
        if (collision.gameObject.tag == "MesaT1")
        {
            cantT1--;
        }
        if (collision.gameObject.tag == "MesaT2")
        {
            cantT2--;
            // When cantT2 reaches zero, guide panel Jiff3 is swapped for Jiff4 and the route
            // button appears.
            if (cantT2 == 0)
            {
                Jiff3.SetActive(false);
                Jiff4.SetActive(true);
                BotonRuta.SetActive(true);

            }
        }
        // This runs on every exit, whatever the tag, so any exit while cantT1 is 0 shows the
        // medium tables again.
        if (cantT1 == 0)
        {
            MesaMediana.SetActive(true);
            MesaMediana2.SetActive(true);
        }
    }
}
