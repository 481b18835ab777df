/*
 * Character selection screen that lets the player pick up to three of five characters, each pick
 * spawning that character's route and door objects at the slot for that pick. The shared counter
 * contadorButPress picks the slot: the first accepted pick uses gPunto1 and gP_1, the second
 * gPunto2 and gP_2, and the third gPunto3 and gP_3. A handler acts only while its button is tagged
 * Unlock, then retags it Lock, so no character can be picked twice. OnRoutePress turns all five
 * Button components back on.
 */
using UnityEngine;
using UnityEngine.UI; 
using UnityEngine.SceneManagement;

public class SeleccionPJ : MonoBehaviour
{
    /// <summary>
    /// Spawn points for the route objects, one per pick slot, in pick order.
    /// </summary>
    public Transform gPunto1;
    public Transform gPunto2;
    public Transform gPunto3;
    
    /// <summary>
    /// Character button objects. The click handlers read and write their tag (Unlock or Lock), and
    /// OnRoutePress enables their Button component.
    /// </summary>
    public GameObject HinkBut;
    public GameObject GroldBut;
    public GameObject HagobBut;
    public GameObject ShagalBut;
    public GameObject ImoxBut;

    public GameObject prefab_RutaHink;
    public GameObject prefab_RutaGrold;
    public GameObject prefab_RutaHagob;
    public GameObject prefab_RutaShagal;
    public GameObject prefab_RutaImox;

    /// <summary>
    /// Door prefabs, one per character. Each pick places three copies of the chosen character's
    /// door.
    /// </summary>
    public GameObject puertaHink;
    public GameObject puertaGrold;
    public GameObject puertaHagob;
    public GameObject puertaShagal;
    public GameObject puertaImox;

    /// <summary>
    /// Door positions. Every pick puts one door copy at gP_PuertaSalida and one more at gP_1, gP_2
    /// or gP_3, according to the pick slot.
    /// </summary>
    public Transform gP_PuertaSalida;
    public Transform gP_1;
    public Transform gP_2;
    public Transform gP_3;

    /// <summary>
    /// Number of accepted picks so far, shared by all five handlers. It starts at 0, each accepted
    /// press adds one, and nothing in this class resets it.
    /// </summary>
    private int contadorButPress;

    void Start()
    {
        
    }

    void Update()
    {
        
    }

    /// <summary>
    /// Worked case: with no picks yet and Hink tagged Unlock, the count goes from 0 to 1. A door
    /// copy then appears at the prefab's own position, the route at gPunto1, and door copies at
    /// gP_PuertaSalida and gP_1, after which the Hink tag becomes Lock. The other four handlers
    /// work the same way with their own button, route and door.
    /// </summary>
    public void OnClickHink()
    {
        // The count check admits a press while the count is 0 to 3. A fourth accepted pick raises
        // it to 4, matches no branch below, spawns nothing and still locks the button. After that,
        // every handler fails this check.
        if (HinkBut.tag == "Unlock" && contadorButPress < 4 )
        {
            contadorButPress += 1;
            if (contadorButPress == 1)
            {
                // Instantiate without a position places the clone at the door prefab's own
                // position, in addition to the two placed copies below.
                Instantiate(puertaHink);
                 Instantiate(prefab_RutaHink, gPunto1.position, Quaternion.identity);
                 
                 Instantiate(puertaHink,  gP_PuertaSalida.position, Quaternion.identity);
                 Instantiate(puertaHink,  gP_1.position, Quaternion.identity);
            }
            if (contadorButPress == 2)
            {
                Instantiate(puertaHink);
                Instantiate(prefab_RutaHink, gPunto2.position, Quaternion.identity);
                
                Instantiate(puertaHink,  gP_PuertaSalida.position, Quaternion.identity);
                 Instantiate(puertaHink,  gP_2.position, Quaternion.identity);
            }
             if (contadorButPress == 3)
            {
                Instantiate(puertaHink);
                Instantiate(prefab_RutaHink, gPunto3.position, Quaternion.identity);
                
                Instantiate(puertaHink,  gP_PuertaSalida.position, Quaternion.identity);
                 Instantiate(puertaHink,  gP_3.position, Quaternion.identity);
            }
        
            // Setting the tag requires Lock to be defined in the project's tag list, or Unity
            // throws. Once the tag is set, later clicks on this button skip the whole block.
            HinkBut.tag = "Lock";
        }      
        
    }

    public void OnClickGrold()
    {
        if (GroldBut.tag == "Unlock" && contadorButPress < 4)
        {
            contadorButPress += 1;
            if (contadorButPress == 1)
            {
                Instantiate(puertaGrold);
                Instantiate(prefab_RutaGrold, gPunto1.position, Quaternion.identity);
                
                Instantiate(puertaGrold,  gP_PuertaSalida.position, Quaternion.identity);
                 Instantiate(puertaGrold,  gP_1.position, Quaternion.identity);
            }
            // This branch and the next create the same four objects as the other handlers, only in
            // a different order.
            if(contadorButPress == 2)
            {
                Instantiate(puertaGrold,  gP_PuertaSalida.position, Quaternion.identity);
                 Instantiate(puertaGrold,  gP_2.position, Quaternion.identity);
                Instantiate(puertaGrold);
                Instantiate(prefab_RutaGrold, gPunto2.position, Quaternion.identity);               
            }
            if (contadorButPress == 3)
            {
                Instantiate(puertaGrold,  gP_PuertaSalida.position, Quaternion.identity);
                 Instantiate(puertaGrold,  gP_3.position, Quaternion.identity);
                Instantiate(puertaGrold);
                Instantiate(prefab_RutaGrold, gPunto3.position, Quaternion.identity);                
            }
            GroldBut.tag = "Lock";
        }
    }

    public void OnClickHagob()
    {
        if (HagobBut.tag == "Unlock" && contadorButPress < 4)
        {
            contadorButPress += 1;
            if (contadorButPress == 1)
            {
                Instantiate(puertaHagob);
                Instantiate(prefab_RutaHagob, gPunto1.position, Quaternion.identity);
                
                Instantiate(puertaHagob,  gP_PuertaSalida.position, Quaternion.identity);
                 Instantiate(puertaHagob,  gP_1.position, Quaternion.identity);
            }
            if (contadorButPress == 2)
            {
                Instantiate(puertaHagob);
                Instantiate(prefab_RutaHagob, gPunto2.position, Quaternion.identity);
                
                Instantiate(puertaHagob,  gP_PuertaSalida.position, Quaternion.identity);
                 Instantiate(puertaHagob,  gP_2.position, Quaternion.identity);
            }
            if(contadorButPress == 3)
            {
                Instantiate(puertaHagob);
                Instantiate(prefab_RutaHagob, gPunto3.position, Quaternion.identity);
                
                Instantiate(puertaHagob,  gP_PuertaSalida.position, Quaternion.identity);
                 Instantiate(puertaHagob,  gP_3.position, Quaternion.identity);
            }
        
            HagobBut.tag = "Lock";
        }
    }

    public void OnClickShagal()
    {
        if (ShagalBut.tag == "Unlock" && contadorButPress < 4)
        {
            contadorButPress += 1;
            if (contadorButPress == 1)
            {
                Instantiate(puertaShagal);
                Instantiate(prefab_RutaShagal, gPunto1.position, Quaternion.identity);
                
                Instantiate(puertaShagal,  gP_PuertaSalida.position, Quaternion.identity);
                 Instantiate(puertaShagal,  gP_1.position, Quaternion.identity);
            }
            if(contadorButPress == 2)
            {
                Instantiate(puertaShagal);
                Instantiate(prefab_RutaShagal, gPunto2.position, Quaternion.identity);
                
                Instantiate(puertaShagal,  gP_PuertaSalida.position, Quaternion.identity);
                 Instantiate(puertaShagal,  gP_2.position, Quaternion.identity);
            }
            if (contadorButPress == 3)
            {
                Instantiate(puertaShagal); 
                Instantiate(prefab_RutaShagal, gPunto3.position, Quaternion.identity);
                
                Instantiate(puertaShagal,  gP_PuertaSalida.position, Quaternion.identity);
                 Instantiate(puertaShagal,  gP_3.position, Quaternion.identity);
            }
        
            ShagalBut.tag = "Lock";
        }
    }

    public void OnClickImox()
    {
        if (ImoxBut.tag == "Unlock" && contadorButPress < 4)
        {
            contadorButPress += 1;
            if (contadorButPress == 1)
            {
                 Instantiate(puertaImox);
                 Instantiate(prefab_RutaImox, gPunto1.position, Quaternion.identity);
                
                 Instantiate(puertaImox,  gP_PuertaSalida.position, Quaternion.identity);
                 Instantiate(puertaImox,  gP_1.position, Quaternion.identity);
            }
            if(contadorButPress == 2)
            {
                 Instantiate(puertaImox);
                 Instantiate(prefab_RutaImox, gPunto2.position, Quaternion.identity);
                
                 Instantiate(puertaImox,  gP_PuertaSalida.position, Quaternion.identity);
                 Instantiate(puertaImox,  gP_2.position, Quaternion.identity);
            }
            if(contadorButPress == 3)
            {
                Instantiate(puertaImox);
                Instantiate(prefab_RutaImox, gPunto3.position, Quaternion.identity);

                Instantiate(puertaImox,  gP_PuertaSalida.position, Quaternion.identity);
                 Instantiate(puertaImox,  gP_3.position, Quaternion.identity);                
            }
        
            ImoxBut.tag = "Lock";
        }
    }

    /// <summary>
    /// Enables only the Button components and changes neither the tags nor contadorButPress. A
    /// button already tagged Lock therefore still ignores clicks afterwards.
    /// </summary>
    public void OnRoutePress()
    {
        HinkBut.GetComponent<Button>().enabled = true;
        GroldBut.GetComponent<Button>().enabled = true;
        HagobBut.GetComponent<Button>().enabled = true;
        ShagalBut.GetComponent<Button>().enabled = true;
        ImoxBut.GetComponent<Button>().enabled = true;

    }
}
