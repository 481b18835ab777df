/*
 * Counts the T1 and T2 tables touching this object and shows the two counts each frame, with no
 * other effect. The static counts are shared by every instance of this class and are kept apart
 * from those of MesasTuto.
 */
using UnityEngine;
using UnityEngine.UI;

public class MesasTuto2 : MonoBehaviour
{
    public static int cantT1, cantT2;

    public GameObject[] mesasT1;
    public GameObject[] mesasT2;

    public Text mt1;
    public Text mt2;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The text is written every frame rather than on change, so it always matches the static
        // count.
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
    }
}
