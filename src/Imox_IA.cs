/*
 * Steers a character through the "LblueShade" points at 4 units per second, nearest point first,
 * and consumes each one by retagging it "pg0". Touching a table pauses it for 1.5 seconds
 * ("MesaT1") or 2.5 seconds ("MesaT2") with Player's sprite hidden. Reaching a "ZonaSalida"
 * trigger plays "Idle", raises the static stopImox and disables the component.
 */
using UnityEngine;

public class Imox_IA : MonoBehaviour
{
    private float Velocidad = 4f;
    GameObject WPTarget;
    [SerializeField]  public bool mesaD2;
    [SerializeField] public Animator ImoxAnim;
    [SerializeField] public bool mesaD1;
    [SerializeField] public Vector3 PrevLocation;
    [SerializeField] public Vector3 Difference;
    [SerializeField] public GameObject Player;
    [SerializeField] public bool primeraVez = true;

    /// <summary>
    /// Static and written once, during the first Update's search, with the number of "LblueShade"
    /// objects present at that moment.
    /// </summary>
    public static int distanciaImox;
    public static float tiempoImox;
    public static bool stopImox;
    void Start()
    {


      


        ImoxAnim = gameObject.GetComponent<Animator>();
        
            ImoxAnim.Play("WalkLeft");
       
    }

   

    // Update is called once per frame
    void Update()
    {

     
        // Each step is at most 4 * deltaTime units, e.g. 0.08 at 50 frames per second.
        transform.position = Vector2.MoveTowards(transform.position, FindClosestWaypoint(), Velocidad * Time.deltaTime);
        // The invoked methods clear these flags, and Velocidad stays 0 until CallOnTouchEnd runs.
        if (mesaD1 == true)
        {
            Invoke("CallOnTouchM1", 0);
        }
        if (mesaD2 == true)
        {
            Invoke("CallOnTouchM2", 0);
        }

        
        
        // Difference is measured from this object's position in the previous frame to Player's
        // current position.
        Difference = Player.transform.position - PrevLocation;
        PrevLocation = transform.position;

        // Thresholds of ±0.05 per frame pick a direction only for near-axis movement: (0, 0.06)
        // plays WalkUp, and (0.03, 0.03) plays nothing new.
        if (Difference.x < -0.05 && (Difference.y < 0.05 && Difference.y > -0.05))
        {

            ImoxAnim.Play("WalkLeft");
        }
        if (Difference.x > 0.05 && (Difference.y < 0.05 && Difference.y > -0.05))
        {

            ImoxAnim.Play("WalkRight");
        }
        if (Difference.y < -0.05 && (Difference.x < 0.05 && Difference.x > -0.05))
        {

         
            ImoxAnim.Play("WalkDown");
        }
        if (Difference.y > 0.05 && (Difference.x < 0.05 && Difference.x > -0.05))
        {

          
            ImoxAnim.Play("WalkUp");
        }



    }



    /// <summary>
    /// When no "LblueShade" objects remain, closestWaypoint is null and it returns its own position.
    /// </summary>
    public Vector2 FindClosestWaypoint()
    {
        GameObject[] allWaypoints;
        allWaypoints = GameObject.FindGameObjectsWithTag("LblueShade");

        if (primeraVez)
        {
            distanciaImox = allWaypoints.Length;
            primeraVez = false;
        }

        GameObject closestWaypoint;
        float minDistance = Mathf.Infinity;

        Vector3 currentPos = transform.position;
        closestWaypoint = null;

        foreach (GameObject waypoint in allWaypoints)
        {

            Vector3 diff = waypoint.transform.position - currentPos;

            float curDistance = diff.sqrMagnitude;
            if (curDistance < minDistance)
            {
                closestWaypoint = waypoint;
                minDistance = curDistance;


            }


        }
        WPTarget = closestWaypoint;
        if (closestWaypoint == null) return transform.position;
        // On the frame a point is found reached, it is retagged but still returned, so the move to
        // the next point starts one frame later.
        if (closestWaypoint.transform.position == transform.position)
        {
            closestWaypoint.tag = "pg0";
        }

        return WPTarget.transform.position;
    }

    private void OnCollisionEnter(Collision Collider)

    {
        if (Collider.gameObject.tag == "MesaT1")
        {
            mesaD1 = true;
        }
        if (Collider.gameObject.tag == "MesaT2")
        {
            mesaD2 = true;
        }
    }
    /// <summary>
    /// Pauses for 1.5 seconds, and the "MesaT2" version for 2.5; both hide Player's sprite, which
    /// CallOnTouchEnd shows again along with speed 4.
    /// </summary>
    public void CallOnTouchM1()
    {
        Velocidad = 0;
        Player.GetComponent<SpriteRenderer>().enabled = false;

        mesaD1 = false;
        Invoke("CallOnTouchEnd", 1.5f);

    }
    public void CallOnTouchM2()
    {
        Velocidad = 0;
        Player.GetComponent<SpriteRenderer>().enabled = false;

        mesaD2 = false;
        Invoke("CallOnTouchEnd", 2.5f);

    }
    public void CallOnTouchEnd()
    {
        Velocidad = 4f;
        Player.GetComponent<SpriteRenderer>().enabled = true;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "ZonaSalida")
        {
            ImoxAnim.Play("Idle");
            stopImox = true;
            GetComponent<Imox_IA>().enabled = false;
        }
    }
}
