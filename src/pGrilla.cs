/*
 * A grid point that switches child indicators on and off as tables touch it and as route state
 * changes. It keeps its starting tag and restores it from "pgMesa" when no table trigger is
 * flagged, or from "pgRestricted" when no table collision is. A table's sphere collider shows
 * child 0 or 2 for restricted or table-tagged points and child 1 or 3 otherwise; while the static
 * tocoRutaa is set, contact hides those and shows child 4 or 5. An "Obstaculo" trigger deactivates
 * the point.
 */
using UnityEngine;

public class pGrilla : MonoBehaviour
{
    public GameObject prefabBlueShade;
    private GameObject BlueShade;
    public GameObject UI_Ingame_Manager;
    private bool presionado;
    private bool clickeado;
    private bool draggeado;
    private bool proximo;
    public string tags;
    public int encima = 0;
    public int encimaT = 0;
    private GameObject mesaColision;
    public bool cualquieraQuametor = false;
    /// <summary>
    /// Static, so one value is shared by every grid point; OnCollisionStay reads it to switch to
    /// the route indicators.
    /// </summary>
    public static bool tocoRutaa = false;
    int colT = 0;
    int col = 0;

    GameObject negarDrag;
    int b;

    void Start()
    {
      
        negarDrag = GameObject.Find("NegarDrag");
     

        // The start tag is kept so Update can put it back whenever the point is tagged "pgMesa" or
        // "pgRestricted".
        tags = transform.tag;
        encima = 0;
        encimaT = 0;
        col = 0;
        colT = 0;

    }

    // Update is called once per frame
    void Update()
    {
        //Soluciona la colision despues de sacar una ruta
        if (transform.tag == "pgMesa" && colT == 0)
        {
            transform.tag = tags;
        }
        if (transform.tag == "pgRestricted" && col == 0)
        {
            transform.tag = tags;
        }

    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Obstaculo")
        {
            this.gameObject.SetActive(false);
        }

    }

    void OnCollisionEnter(Collision collision)
    {
 
        //Muestra los sprites relacionados a las colisiones
        if (collision.gameObject.tag == "MesaT1")
            {
                // Only the table's sphere collider turns on indicators; contact with its other
                // colliders shows nothing here.
                if (collision.collider is SphereCollider)
            {
                if (transform.tag == "pgRestricted" || transform.tag == "pgMesa")
                {
                    transform.GetChild(0).gameObject.SetActive(true);
                }
                else
                {
                    transform.GetChild(1).gameObject.SetActive(true);
                }
            }
           
            }
        if (collision.gameObject.tag == "MesaT2")
        {
            if (collision.collider is SphereCollider)
            {
                if (transform.tag == "pgRestricted" || transform.tag == "pgMesa")
                {
                    transform.GetChild(2).gameObject.SetActive(true);
                }
                else
                {
                    transform.GetChild(3).gameObject.SetActive(true);
                }
            }
        }

    
      
    }

    void OnCollisionExit(Collision other)
    {
        //Cambio de la variable de dectección de mesas para actualizar la matriz del juego

        if (other.transform.tag == "MesaT1" || other.transform.tag == "MesaT2")
            {
                // col clears on leaving any table, and OnCollisionStay sets it again on the next
                // physics step if another table still touches the point.
                col = 0;
            }
      

        // Leaving any collider, table or not, hides all four table indicators.
        transform.GetChild(0).gameObject.SetActive(false);
        transform.GetChild(1).gameObject.SetActive(false);
        transform.GetChild(2).gameObject.SetActive(false);
        transform.GetChild(3).gameObject.SetActive(false);

        // Este if controla la borrada visual del punto cuando se quita una ruta

        if (dragNdrop.borraVisual == true)
        {

            transform.GetChild(0).gameObject.SetActive(false);
            transform.GetChild(1).gameObject.SetActive(false);
            transform.GetChild(2).gameObject.SetActive(false);
            transform.GetChild(3).gameObject.SetActive(false);

        }

          
     
        }

    void OnCollisionStay(Collision other)
    {

        // Set on each physics step of table contact, so col stays 1 while a table touches the
        // point and Update keeps a "pgRestricted" tag.
        if (other.transform.tag == "MesaT1" || other.transform.tag == "MesaT2")
        {
            col = 1;
        }
    
        //Controla la colision de la ruta con las mesas para volverlos vacios
        if (tocoRutaa)
        {
           
            transform.GetChild(0).gameObject.SetActive(false);
            transform.GetChild(1).gameObject.SetActive(false);
            transform.GetChild(2).gameObject.SetActive(false);
            transform.GetChild(3).gameObject.SetActive(false);

            if (other.gameObject.tag == "MesaT2")
            {
                if (other.collider is SphereCollider)
                {

                    // Child 5 is for "MesaT2" and child 4 for "MesaT1", again only for the table's
                    // sphere collider.
                    transform.GetChild(5).gameObject.SetActive(true);

                }
                
            }
            if (other.gameObject.tag == "MesaT1")
            {
                if (other.collider is SphereCollider)
                {

                    transform.GetChild(4).gameObject.SetActive(true);

                }
               


            }
           
        }





    }

    void OnTriggerStay(Collider other)
    {
        // colT is a flag, not a count: leaving one table trigger sets it to 0 even if another
        // still overlaps, until the next OnTriggerStay sets it again.
        if (other.transform.tag == "MesaT1" || other.transform.tag == "MesaT2")
        {
            colT = 1;
        }

  
        }

    void OnTriggerExit(Collider other)
    {
        if (other.transform.tag == "MesaT1" || other.transform.tag == "MesaT2")
        {
            colT = 0;
        }
    }
        


    

    }
