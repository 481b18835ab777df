using UnityEngine;

/// <summary>
/// Moves the character along the red route toward the nearest "RedShade", pauses at tables and
/// chooses the walk animation from its motion.
/// </summary>
public class Grold_IA : MonoBehaviour
{

  
    GameObject WPTarget;


     public bool mesaD2;
     public Animator GroldAnim;
     public bool mesaD1; //true = mesa tipo 1; false= mesa tipo 2
     float Velocidad = 2f;
     public Vector3 PrevLocation;
     public Vector3 Difference;
     public GameObject Player;
     public static int distanciaGrold;
    public bool primeraVez=true;
    public static float tiempoGrold;
    public static bool stopGrold;

    // Start is called before the first frame update
    void Start()
    {
        GroldAnim = GetComponent<Animator>();
        GroldAnim.Play("WalkX");

    }

        // Update is called once per frame
    void Update()
    {
        // Converting to Vector2 drops z, so the object is moved to z=0.
        transform.position = Vector2.MoveTowards(transform.position, FindClosestWaypoint(), Velocidad * Time.deltaTime);


        if(mesaD1==true){
            // Invoke with a 0 delay runs on a later frame, not right away; the flag is cleared
            // only inside the called method.
            Invoke("CallOnTouchM1",0f);
        }

        if(mesaD2==true){
            Invoke("CallOnTouchM2",0f);
        }

        // Player's position is compared against this object's previous position, so the two must
        // share a position for the direction to be right.
        Difference = Player.transform.position-PrevLocation;
        PrevLocation = transform.position;
        if(Difference.x<-0.025 && Difference.y<0.025 && Difference.y>-0.025){ //gisacha se mueve a la izquierda
           GroldAnim.Play("WalkX");
       }
       if(Difference.x>0.025 && Difference.y<0.025 && Difference.y>-0.025){ //gisachase mueve a la derecha
           GroldAnim.Play("WalkX2");
       }
       if(Difference.y<-0.025 && Difference.x<0.025 && Difference.x>-0.025){ //gisacha se mueve para abajo
           GroldAnim.Play("WalkDown");
       }
       if(Difference.y>0.025 && Difference.x<0.025 && Difference.x>-0.025){ //gisacha se mueve para arriba
           GroldAnim.Play("WalkUp");
       }
    }
  


  public Vector2 FindClosestWaypoint()
{
        // Once no "RedShade" is left, closest stays null and the goblin waits where it is.
        GameObject[] gos = GameObject.FindGameObjectsWithTag("RedShade");
        if(primeraVez==true){
             // Records how many red shades existed on the first call; it is static, so every
             // Grold_IA shares it.
             distanciaGrold=gos.Length;
            primeraVez=false;
        }
        
        GameObject closest = null;
        float distance = Mathf.Infinity;
        Vector3 position = transform.position;
        foreach (GameObject go in gos)
        {
            Vector3 diff = go.transform.position - position;
            float curDistance = diff.sqrMagnitude;
            if (curDistance < distance)
            {
                closest = go;
                distance = curDistance;
            }
        }
    
                WPTarget = closest;
       if(closest==null) return transform.position;
       // A reached shade is retagged "pg0" so it drops out of the next search; this needs an exact
       // position match, which MoveTowards gives when it lands on the target.
       if(closest.transform.position==transform.position){
           closest.tag="pg0";
       }
       
        return WPTarget.transform.position;
        
}

    void OnCollisionEnter(Collision Collider){
        if(Collider.gameObject.tag=="MesaT1"){
            mesaD1=true;
        }
        if(Collider.gameObject.tag=="MesaT2"){
            mesaD2=true;
        }
    }


    /// <summary>
    /// Stops the character and hides the Player sprite for 0.5 s at a small table, or 1.5 s at a
    /// medium one.
    /// </summary>
    public void CallOnTouchM1(){
        Velocidad = 0;
                    Player.GetComponent<SpriteRenderer>().enabled=false;
        mesaD1=false;
        Invoke("CallOnTouchEnd",0.5f);
    }
        public void CallOnTouchM2(){
        Velocidad = 0;
                    Player.GetComponent<SpriteRenderer>().enabled=false;
        mesaD2=false;
        Invoke("CallOnTouchEnd",1.5f);
    }

    public void CallOnTouchEnd(){
    Velocidad = 2;
                                    Player.GetComponent<SpriteRenderer>().enabled=true;


    }



    /// <summary>
    /// Reaching "ZonaSalida" sets the static stopGrold and turns this component off, so Update and
    /// the movement stop for good.
    /// </summary>
    void OnTriggerEnter (Collider other) { //cuando el personaje va a salir, entra en el trigger (zona en el suelo de salida)
        if(other.gameObject.tag == "ZonaSalida"){
            GroldAnim.Play("Idle");
            stopGrold=true;
            GetComponent<Grold_IA>().enabled=false;
            
           

        }
    }
}
