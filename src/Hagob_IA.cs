/*
 * Moves the character each frame toward the nearest "GreenShade" object, retagging each one "pg0"
 * once reached so the route is used up point by point. A "MesaT1" or "MesaT2" collision only sets
 * a flag, and Update then schedules a timed stop that also hides Player's sprite. Entering a
 * "ZonaSalida" trigger sets the static stopHagob and disables this component, which ends movement.
 */
using UnityEngine;

public class Hagob_IA : MonoBehaviour
{
    private float Velocidad = 2.5f;
    GameObject WPTarget;
    [SerializeField] public bool mesaD2;
    [SerializeField] public Animator HagobAnim;
    [SerializeField] public bool mesaD1;
    [SerializeField] public Vector3 PrevLocation;
    [SerializeField] public Vector3 Difference;
    [SerializeField] public GameObject Player;
    [SerializeField] public bool primeraVez = true;

    /// <summary>
    /// Filled once, on the first FindClosestWaypoint call, with how many "GreenShade" objects exist
    /// then; it is static, so all instances share it.
    /// </summary>
    public static int distanciaHagob;
    public static float tiempoHagob;
    public static bool stopHagob;



    void Start()
    {

       
        HagobAnim = gameObject.GetComponent<Animator>();

        HagobAnim.Play("WalkLeft");
        
    }

    

    // Update is called once per frame
    void Update()
    {

        
        // MoveTowards moves at most Velocidad * deltaTime, e.g. 2.5 * 0.02 = 0.05 units, and lands
        // exactly on the target once it is within that step; converting back from Vector2 sets z
        // to 0.
        transform.position = Vector2.MoveTowards(transform.position, FindClosestWaypoint(), Velocidad * Time.deltaTime);

        if (mesaD1 == true)
        {
            Invoke("CallOnTouchM1", 0);
        }
        if(mesaD2 == true)
        {
            Invoke("CallOnTouchM2", 0);
        }

        
        
        // Difference is Player's position minus this object's position from the previous frame,
        // since PrevLocation is overwritten right after.
        Difference = Player.transform.position - PrevLocation;
        PrevLocation = transform.position;

        // An animation plays only for movement mostly along one axis, with the other within
        // ±0.025: (-0.04, 0.01) gives WalkLeft, while (-0.04, 0.03) matches no branch and the
        // current animation continues.
        if (Difference.x < -0.025 && (Difference.y < 0.025 && Difference.y > -0.025))
        {

            HagobAnim.Play("WalkLeft");
        }
        if (Difference.x > 0.025 && (Difference.y < 0.025 && Difference.y > -0.025))
        {

            HagobAnim.Play("WalkRight");
        }
        if (Difference.y < -0.025 && (Difference.x < 0.025 && Difference.x > -0.025))
        {

           
            HagobAnim.Play("WalkDown");
        }
        if (Difference.y > 0.025 && (Difference.x < 0.025 && Difference.x > -0.025))
        {

           
            HagobAnim.Play("WalkUp");
        }

    }



    /// <summary>
    /// With no "GreenShade" object left, closestWaypoint stays null and it returns its own position,
    /// so the goblin waits.
    /// </summary>
    public Vector2 FindClosestWaypoint()
    {
        GameObject[] allWaypoints;
        allWaypoints = GameObject.FindGameObjectsWithTag("GreenShade");

        if(primeraVez) {
            distanciaHagob = allWaypoints.Length;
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
        // Retagging the reached point "pg0" drops it from the next search, so a later frame heads
        // for the nearest remaining one.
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
    /// Stops for 0.75 seconds (1.75 at "MesaT2") with Player's sprite hidden; CallOnTouchEnd then
    /// restores speed 2.5 and the sprite.
    /// </summary>
    public void CallOnTouchM1()
    {
        Velocidad = 0;
       Player.GetComponent<SpriteRenderer>().enabled = false;
        
        mesaD1 = false;
        Invoke("CallOnTouchEnd", 0.75f);

    }
    public void CallOnTouchM2()
    {
        Velocidad = 0;
        Player.GetComponent<SpriteRenderer>().enabled = false;

        mesaD2 = false;
        Invoke("CallOnTouchEnd", 1.75f);

    }
    public void CallOnTouchEnd()
    {
        Velocidad = 2.5f;
        Player.GetComponent<SpriteRenderer>().enabled = true;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "ZonaSalida")
        {
            HagobAnim.Play("Idle");
            stopHagob = true;
            GetComponent<Hagob_IA>().enabled = false;
        }
    }
}
