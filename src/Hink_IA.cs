/*
 * Drives a character along the "BlueShade" points, stepping toward the nearest one and retagging
 * it "pg0" on arrival. Table collisions set mesaD1 or mesaD2, which Update turns into a pause of 1
 * or 2 seconds with Player's sprite hidden. A "ZonaSalida" trigger plays "Idle", sets the shared
 * stopHink flag and disables this component.
 */
using UnityEngine;

public class Hink_IA : MonoBehaviour
{
    private float Velocidad = 3.0f;
    GameObject WPTarget;
    [SerializeField] public bool mesaD2;
    [SerializeField] public Animator HinkAnim;
    [SerializeField] public bool mesaD1;
    [SerializeField] public Vector3 PrevLocation;
    [SerializeField] public Vector3 Difference;
    [SerializeField] public GameObject Player;
    [SerializeField] public bool primeraVez = true;

    /// <summary>
    /// Static count of the "BlueShade" objects found on the first waypoint search; later searches
    /// do not update it.
    /// </summary>
    public static int distanciaHink;
    public static float tiempoHink;
    public static bool stopHink;
    void Start()
    {


     


        HinkAnim = gameObject.GetComponent<Animator>();
        
        HinkAnim.Play("WalkX");
       
    }

    

    // Update is called once per frame
    void Update()
    {

       
        // At speed 3 and a 0.02 second frame the step is 0.06 units; the position lands exactly on
        // the target once it is closer than that.
        transform.position = Vector2.MoveTowards(transform.position, FindClosestWaypoint(), Velocidad * Time.deltaTime);
        if (mesaD1 == true)
        {
            Invoke("CallOnTouchM1", 0);
        }
        if (mesaD2 == true)
        {
            Invoke("CallOnTouchM2", 0);
        }
      
        // PrevLocation holds this object's last position, while Difference uses Player's current
        // one; both are updated every frame before the checks below.
        Difference = Player.transform.position - PrevLocation;
        PrevLocation = transform.position;

        // With the ±0.05 band, (0.07, 0.02) plays WalkX2 and (0.02, -0.07) plays WalkDown; a
        // diagonal change such as (0.07, 0.07) leaves the animation unchanged.
        if (Difference.x < -0.05 && (Difference.y < 0.05 && Difference.y > -0.05))
        {

            HinkAnim.Play("WalkX");
        }
        if (Difference.x > 0.05 && (Difference.y < 0.05 && Difference.y > -0.05))
        {

            HinkAnim.Play("WalkX2");
        }
        if (Difference.y < -0.05 && (Difference.x < 0.05 && Difference.x > -0.05))
        {

            HinkAnim.Play("WalkDown");
        }
        if (Difference.y > 0.05 && (Difference.x < 0.05 && Difference.x > -0.05))
        {

            HinkAnim.Play("WalkUp");
        }
    }



    /// <summary>
    /// With no "BlueShade" object left, or none yet, it returns its own position and the goblin waits.
    /// </summary>
    public Vector2 FindClosestWaypoint()
    {
        GameObject[] allWaypoints;
        allWaypoints = GameObject.FindGameObjectsWithTag("BlueShade");

        if (primeraVez)
        {
            distanciaHink = allWaypoints.Length;
            primeraVez = false;
        }

        GameObject closestWaypoint;
        float minDistance = Mathf.Infinity;

        Vector3 currentPos = transform.position;
        closestWaypoint = null;

        foreach (GameObject waypoint in allWaypoints)
        {

            Vector3 diff = waypoint.transform.position - currentPos;

            // sqrMagnitude keeps the nearest-point ordering without a square root; on a tie the
            // earlier object in the array wins, because the test is strictly less.
            float curDistance = diff.sqrMagnitude;
            if (curDistance < minDistance)
            {
                closestWaypoint = waypoint;
                minDistance = curDistance;


            }


        }
        WPTarget = closestWaypoint;
        if (closestWaypoint == null) return transform.position;
        // Vector3 equality is approximate, so the point counts as reached once MoveTowards has
        // landed on it.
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
    /// Velocidad 0 freezes MoveTowards; the scheduled CallOnTouchEnd puts back speed 3 and Player's
    /// sprite.
    /// </summary>
    public void CallOnTouchM1()
    {
        Velocidad = 0;
        Player.GetComponent<SpriteRenderer>().enabled = false;

        mesaD1 = false;
        Invoke("CallOnTouchEnd", 1f);

    }
    public void CallOnTouchM2()
    {
        Velocidad = 0;
        Player.GetComponent<SpriteRenderer>().enabled = false;

        mesaD2 = false;
        Invoke("CallOnTouchEnd", 2f);

    }
    public void CallOnTouchEnd()
    {
        Velocidad = 3f;
        Player.GetComponent<SpriteRenderer>().enabled = true;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "ZonaSalida")
        {
            HinkAnim.Play("Idle");
            stopHink = true;
            GetComponent<Hink_IA>().enabled = false;
        }
    }
}
