using UnityEngine;

public class contadorProximos : MonoBehaviour
{
    bool proxima;
    public GameObject hink;
    float distancia;
    bool proximidadValida;
    Vector3 pNuevo;
    Vector3 pViejo;
        // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
       
    }


     /// <summary>
     /// Sets proximidadValida when the two points are at most 1.1 units apart; e.g. (0,0,0) and
     /// (1,0,0) gives 1, which is valid. Distance is never negative, so Abs changes nothing.
     /// </summary>
     void deteccionProximidad(){
        distancia=Vector3.Distance(pNuevo, pViejo);
        distancia=Mathf.Abs(distancia);
        Debug.Log(distancia);
        if(distancia>1.1){
            proximidadValida=false;
           }else{
            proximidadValida=true;
            }
    }    
}
