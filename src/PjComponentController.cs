/*
 * At scene start, enables each goblin whose shade-tagged objects are present. It counts the
 * objects under each of five shade tags, keeps the counts in static fields, and for every non-zero
 * count gives that goblin its name tag and enables its BoxCollider and its _IA component.
 * ActivateDesempñeoW searches for those name tags each frame, so a goblin left untagged here is
 * neither counted nor rated there.
 */
using UnityEngine;

public class PjComponentController : MonoBehaviour
{

    public GameObject Hink, Grold, Hagob, Shagal, Imox;

    private GameObject[] actHink, actGrold, actHagob, actShagal, actImox;

    /// <summary>
    /// Static, so other classes can read them without a reference; they hold the counts from the
    /// most recent Start.
    /// </summary>
    public static int celdaHink, celdaGrold, celdaHagob, celdaShagal, celdaImox;

    void Start()
    {
        actHink = GameObject.FindGameObjectsWithTag("BlueShade");

        celdaHink = actHink.Length; // Cantidad de celdas ya limpiadas por Hink

        actGrold = GameObject.FindGameObjectsWithTag("RedShade");

        celdaGrold = actGrold.Length;


        actHagob = GameObject.FindGameObjectsWithTag("GreenShade");

        celdaHagob = actHagob.Length;


        actShagal = GameObject.FindGameObjectsWithTag("PinkShade");

        celdaShagal = actShagal.Length;

        actImox = GameObject.FindGameObjectsWithTag("LblueShade");

        celdaImox = actImox.Length;


        if (actHink.Length != 0)
        {
            Hink.tag = "Hink";
            Hink.GetComponent<BoxCollider>().enabled = true;
            Hink.GetComponent<Hink_IA>().enabled = true;

        }

        if (actGrold.Length != 0)
        {
            Grold.tag = "Grold";
            Grold.GetComponent<BoxCollider>().enabled = true;
            Grold.GetComponent<Grold_IA>().enabled = true;

        }

        if (actHagob.Length != 0)
        {
            Hagob.tag = "Hagob";
            Hagob.GetComponent<BoxCollider>().enabled = true;
            Hagob.GetComponent<Hagob_IA>().enabled = true;

        }

        if (actShagal.Length != 0)
        {
            Shagal.tag = "Shagal";
            Shagal.GetComponent<BoxCollider>().enabled = true;
            Shagal.GetComponent<Shagal_IA>().enabled = true;

        }

        if (actImox.Length != 0)
        {
            Imox.tag = "Imox";
            Imox.GetComponent<BoxCollider>().enabled = true;
            Imox.GetComponent<Imox_IA>().enabled = true;

        }

    }
}
