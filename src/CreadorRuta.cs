/*
 * Draws coloured paths by following the pointer and dropping shade prefabs on the points it
 * touches. Update moves the object to the mouse and judges whether the last frame's motion was a
 * straight horizontal or vertical step. OnCollisionEnter uses that flag, plus a distance check
 * between the last accepted point and the new one, to decide whether to spawn a shade. Touching
 * "Hink", "Grold" or "Hagob" picks blue, red or green and resets the tracked points.
 */
using UnityEngine;

public class CreadorRuta : MonoBehaviour
{
    Vector3 mousepos;
    /// <summary>
    /// Screen-to-world depth used when the mouse position is converted.
    /// </summary>
    float distance=10.67f;
    public Vector3 PrevLocation;
    public Vector3 Difference;
    public GameObject prefabBlueShade;
    public GameObject prefabRedShade;
    public GameObject prefabGreenShade;
    string tagActual;
    public bool movValido;
    Vector3 pNuevo;
    Vector3 pViejo;
    bool primerR;
    bool proximidadValida;
    GameObject cProx;
    float distancia;

    void Start()
    {
        primerR=true;
        this.transform.tag = "rManager";
        // Deactivates itself right after tagging, so it does nothing until something activates it
        // again.
        this.gameObject.SetActive(false);
    }

    void Update()
    {
       movimientoPuntero();
       // A frame without movement gives a zero difference, which matches none of the tests below
       // and leaves movValido as it was.
       Difference = transform.position-PrevLocation;
       PrevLocation = transform.position;
       // A move of more than 0.06 per frame along one axis, in either direction, with less than
       // 0.01 on the other sets movValido; more than 0.06 on both (diagonal) clears it.
       if((Difference.x<-0.06 || Difference.x>0.06) && Difference.y<0.01 && Difference.y>-0.01){
           movValido = true;
           Debug.Log("Horizontal válido");
       }
       else if((Difference.y<-0.06 || Difference.y>0.06) && Difference.x<0.01 && Difference.x>-0.01){
               movValido = true;
           Debug.Log("Vertical válido");
       }
       if((Difference.x<-0.06 || Difference.x>0.06) && (Difference.y>0.06 || Difference.y<-0.06) ){
           movValido=false;
       }
    }

    void deteccionProximidad(){
        distancia=Vector3.Distance(pNuevo, pViejo);
        distancia=Mathf.Abs(distancia);
        Debug.Log(distancia);
        // Points more than 1.1 apart fail; neighbours 1.0 apart pass, while points 2.0 apart fail.
        if(distancia>1.1){
            proximidadValida=false;
           }else{
            proximidadValida=true;
            }
    }


    void OnCollisionEnter(Collision Collider){
        if(Collider.transform.tag=="Hink"){
            tagActual = "pg1";
            limpiarPuntos();
        }
        if(Collider.transform.tag=="Grold"){
            tagActual = "pg2";
            limpiarPuntos();
        }
        if(Collider.transform.tag=="Hagob")
        {
                tagActual = "pg3";
                limpiarPuntos();
        }
        // Only the first "pgR" after a reset seeds both points, giving a distance of zero.
        if(Collider.gameObject.transform.tag=="pgR" && primerR==true){
            pViejo=Collider.transform.position;
            pNuevo=Collider.transform.position;
            primerR=false;
        }
        // Only "pg0" updates pNuevo and reruns the distance check; until one is touched,
        // proximidadValida keeps its last value, which is false at start.
        if(Collider.gameObject.transform.tag=="pg0"){
            pNuevo=Collider.transform.position;
            Debug.Log("pNuevo"+pNuevo);
            deteccionProximidad();
        }


        if(Collider.gameObject.transform.tag=="pg0" ||  Collider.gameObject.transform.tag=="pgR" || Collider.gameObject.transform.tag=="pgMesa"){

            if(movValido==true && proximidadValida==true){ //primer if, si el movimiento es valido
            
                if(tagActual=="pg1"){
                // Every shade is cloned from the original prefab.
                Instantiate(prefabBlueShade, Collider.transform.position, Collider.transform.rotation);
                }
                    if(tagActual=="pg2"){
                Instantiate(prefabRedShade, Collider.transform.position, Collider.transform.rotation);
                }
                    if(tagActual=="pg3"){
                Instantiate(prefabGreenShade, Collider.transform.position, Collider.transform.rotation);
}
            // pViejo advances only after an accepted point, so a rejected touch is measured again
            // from the last accepted one.
            pViejo=Collider.transform.position;
            Debug.Log("pViejo"+pViejo);

            }
            }

        }

    void limpiarPuntos(){
primerR=true;
// Zeroed points wait for the next "pgR" to seed them.
pViejo = new Vector3(0,0,0);
pNuevo = new Vector3(0,0,0);
    }

    void movimientoPuntero(){
        // Only while the left button is held; otherwise the object keeps its last position.
        if(Input.GetMouseButton(0)){
            Vector3 P3Mouse = new Vector3(Input.mousePosition.x, Input.mousePosition.y, distance);
            Vector3 MousePW = Camera.main.ScreenToWorldPoint(P3Mouse);
            MousePW.z=0;
            transform.position = MousePW;
        }
    }

}
