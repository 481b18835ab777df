/*
 * Holds the nested component AlmNumMesas, which counts the T1 and T2 tables touching its object
 * and shows the counts. It keeps the route button visible only while no tables are counted, and
 * shows the medium tables once no T1 table remains. Its static counts are shared by all instances,
 * and the tutorials' replay handlers reset them to 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class MesasTutorialUlti : MonoBehaviour
{
    public class AlmNumMesas : MonoBehaviour
    {
        public static int cantT1, cantT2;

        public GameObject[] mesasT1;
        public GameObject[] mesasT2;
        
        public Text mt1;
        public Text mt2;
        
        public GameObject BotonRuta;

        public GameObject MesaMediana;
        public GameObject MesaMediana2;
        // Start is called before the first frame update
        void Start()
        {
            
        }

        // Update is called once per frame
        void Update()
        {
            // The button shows when the sum is 0 and hides when it is above 0. A negative sum
            // matches neither branch and leaves the button as it was.
            if (cantT1+cantT2 == 0)
            {
                BotonRuta.SetActive(true);
            }
            if (cantT1+cantT2 > 0)
            {
                BotonRuta.SetActive(false);
            }
            mt1.text = cantT1.ToString();
            mt2.text = cantT2.ToString();
        }

        void OnCollisionEnter(Collision colli)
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

        void OnCollisionExit (Collision collision)
        {
            if (collision.gameObject.tag == "MesaT1")
            {
                cantT1--;
            }
            if (collision.gameObject.tag == "MesaT2")
            {
                cantT2--;
            }

            // This check runs on every exit, whatever the tag, so any exit while cantT1 is 0 shows
            // the medium tables.
            if (cantT1 == 0)
            {
                MesaMediana.SetActive(true);
                MesaMediana2.SetActive(true);
            }
        }
    }
}
