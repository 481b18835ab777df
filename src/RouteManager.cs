/*
 * Follows the mouse while the left button is held and lays a route of shade prefabs over the grid
 * points it collides with. Touching a start point chooses the prefab (pg1 to pg5) and resets the
 * route, and the first "pgW" or "pgB" point touched then seeds the previous position and color.
 * Later points get a shade when their tag differs from the last recorded one (or is "pgMesa"),
 * they are not a table or restricted point, and they lie within dPermitida of the last recorded
 * point.
 */
using UnityEngine;


public class RouteManager : MonoBehaviour
{
    private Vector3 mousepos;

    [SerializeField] public Vector3 PrevLocation;
    [SerializeField] public Vector3 Difference;

    public GameObject prefabBlueShade;
    public GameObject prefabRedShade;
    public GameObject prefabGreenShade;
    public GameObject prefabPinkShade;
    public GameObject prefabLblueShade;
    public string tagActual;
    public bool movValido=false;
    private Vector3 pNuevo;
    private Vector3 pViejo;

    private bool boolW;
    private bool boolB;
    private bool boolR;
    private string pColor;
    public bool primerR;

    public bool proximidadValida;
    private GameObject cProx;
    float distancia;
    float dPermitida;

    // Use this for initialization
    void Start()
    {
        // The "rManager" tag is what the start-point scripts react to; deactivating the object
        // stops it following the mouse or colliding until it is activated again.
        primerR = true;
        transform.tag = "rManager";
        this.gameObject.SetActive(false);
        boolR = false;
    }

    /// <summary>
    /// Camera distance used to turn the cursor's screen position into a world point; the result's z
    /// is then set to 0.
    /// </summary>
    float distance = 10.67f;
    // Update is called once per frame
    void Update()
    {
        movimientoPuntero();





    }

    //Controla la distancia entre puntos y la compara con la distancia permitida
    void deteccionProximidad()
    {

        distancia = Vector3.Distance(pNuevo, pViejo);




        distancia = Mathf.Abs(distancia);
        Debug.Log(distancia);
        // With the 1.3 limit set when a route is seeded, a point 1.2 from the last recorded one
        // passes, while one 1.5 away gets no shade.
        if (distancia > dPermitida)
        {
            proximidadValida = false;
         
        }
        else
        {
            proximidadValida = true;
        }
    }

    void OnCollisionEnter(Collision Collider)
    {



        //Si colisiona con una mesa, deja de dibujar las rutas
        if (Collider.transform.tag == "pgRestricted" || Collider.transform.tag == "MesaT1" || Collider.transform.tag == "MesaT2")
        {
            // boolR reflects only the latest collision, so a table or restricted point blocks
            // shading for that point alone.
            boolR = true;
        }
        else
        {
            boolR = false;
        }

        //Confecciona la ruta a la que pertenezce el punto, Hink, Grold, etc

        if (Collider.transform.tag == "pIncioHink")
        {
            // Each start point picks the prefab tag and calls limpiarPuntos, so the next "pgW" or
            // "pgB" point touched seeds the new route.
            tagActual = "pg1";
            limpiarPuntos();


        }
        if (Collider.transform.tag == "pInicioGrold")
        {
            tagActual = "pg2";
            limpiarPuntos();


        }
        if (Collider.transform.tag == "pInicioHagob")
        {
            tagActual = "pg3";
            limpiarPuntos();


        }

        if (Collider.transform.tag == "pInicioShagal")
        {
            tagActual = "pg4";
            limpiarPuntos();


        }
        if (Collider.transform.tag == "pInicioImox")
        {
            tagActual = "pg5";
            limpiarPuntos();

        }

        //Calcula el color del punto y actualiza la memoria del punto anterior

        if (Collider.transform.tag == "pgW" || Collider.transform.tag == "pgB")
        {
           // The seed point gets no shade: pColor now equals its tag, so both later blocks skip
           // it.
           if(primerR == true)
            {
                Debug.Log("Primera Vuelta");
                pViejo = Collider.transform.position;
                Debug.Log(pViejo);
                pNuevo = Collider.transform.position;
                pColor = Collider.gameObject.tag;
                primerR = false;
                dPermitida = 1.3f;
                if (pColor == "pgW")
                {
                    Debug.Log("Toma Blanco");
                    boolW = true;
                    boolB = false;

                }
                if (pColor == "pgB")
                {
                    Debug.Log("Toma Negra");
                    boolB = true;
                    boolW = false;
                }


            }
            

        }

        //Comienzo de la decteccion de proximidad

        if (Collider.gameObject.transform.tag != pColor && primerR == false && boolR == false)
        {
            // Distance is taken from pViejo, the last shaded or seeded point, not from the last
            // point merely touched.
            pNuevo = Collider.transform.position;
            Debug.Log("El col viejo es distinto al nuevo");
            deteccionProximidad();
        }

        //Confeccion de la ruta

        if (Collider.gameObject.transform.tag != pColor || Collider.gameObject.transform.tag == "pgMesa")
        {
         


                // When the block above was skipped, e.g. for a "pgMesa" point whose tag equals
                // pColor, proximidadValida keeps its previous value.
                if (boolR == false &&  primerR == false && proximidadValida)
            {

                // If tagActual matches none of pg1 to pg5, no shade is created, but the point is
                // still recorded below.
                if (tagActual == "pg1")
                {

                    // Every shade is a copy of the original prefab.
                    Instantiate(prefabBlueShade, Collider.transform.position, Collider.transform.rotation);

                }
                if (tagActual == "pg2")
                {

                    Instantiate(prefabRedShade, Collider.transform.position, Collider.transform.rotation);
                }
                if (tagActual == "pg3")
                {

                    Instantiate(prefabGreenShade, Collider.transform.position, Collider.transform.rotation);
                }
                if (tagActual == "pg4")
                {

                    Instantiate(prefabPinkShade, Collider.transform.position, Collider.transform.rotation);
                }
                if (tagActual == "pg5")
                {

                    Instantiate(prefabLblueShade, Collider.transform.position, Collider.transform.rotation);
                }


                // Recording position and tag here lets the next collision compare against this
                // point; a point too far from the last one gets no shade and is not recorded.
                pViejo = Collider.transform.position;
                pColor = Collider.transform.tag;

            }


        }
    }

    void limpiarPuntos(){
         dPermitida = 3;
        // primerR true blocks shading until a "pgW" or "pgB" point seeds the route again.
        primerR = true;
        pViejo = new Vector3(0f, 0f, 0f);
        pNuevo = new Vector3(0f, 0f, 0f);
    }

    //Sistema de mouse
    void movimientoPuntero()
    {

        // Moves only while the left button is held; on release the object stays where it was.
        if (Input.GetMouseButton(0))
        {

            var mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, distance);
            var objPosition = Camera.main.ScreenToWorldPoint(mousePos);
            objPosition.z = 0;
            transform.position = objPosition;
        }
    }
}
