/*
 * Walks this goblin from waypoint to waypoint, always heading for the nearest object tagged
 * "PinkShade" and retagging each one once it is reached. Touching a table sets a flag that Update
 * turns into a pause. Speed drops to zero and the Player sprite hides for 1.25 or 2.25 seconds,
 * then CallOnTouchEnd restores both. Entering "ZonaSalida" sets the static stopShagal and disables
 * this component, which ends movement.
 */
using UnityEngine;
using UnityEngine.UI;

public class Shagal_IA : MonoBehaviour
{

    GameObject WPTarget;
    public bool mesaD2 = false;
    public Animator ShagalAnim;
    public bool mesaD1 = false;


    public Vector3 PrevLocation;
    public Vector3 Difference;

    public GameObject Player;
    private float Velocidad = 3.5f;

    /// <summary>
    /// Set once, on the first waypoint search, to the number of "PinkShade" objects in the scene at
    /// that moment.
    /// </summary>
    public static int distanciaShagal = 0;

    public bool primeraVez = true;

    public static float tiempoShagal = 0;
    public static bool stopShagal = false;

    void Start()
    {
        ShagalAnim = GetComponent<Animator>();
        ShagalAnim.Play("WalkLeft");
    }

    // Update is called once per frame
    void Update()
    {
        // The Vector2 result is converted back with z set to 0, so movement stays in the XY plane.
        transform.position = Vector2.MoveTowards(transform.position, FindClosestWaypoint(), Velocidad * Time.deltaTime);

        if (mesaD1)
        {
            Invoke("CallOnTouchM1", 0);

        }
        if (mesaD2)
        {
            Invoke("CallOnTouchM2", 0);
        }

        Difference = Player.transform.position - PrevLocation;
        PrevLocation = transform.position;

        // An animation is chosen only when one axis moves more than 0.05 while the other stays
        // within ±0.05. Diagonal or tiny moves keep the current clip.
        if (Difference.x < -0.05 && (Difference.y < 0.05 && Difference.y > -0.05))
        {
            ShagalAnim.Play("WalkLeft");
        }

        if (Difference.x > 0.05 && (Difference.y < 0.05 && Difference.y > -0.05))
        {
            ShagalAnim.Play("WalkRight");
        }

        if (Difference.y < -0.05 && (Difference.x < 0.05 && Difference.x > -0.05))
        {
            ShagalAnim.Play("WalkDown");
        }

        if (Difference.y > 0.05 && (Difference.x < 0.05 && Difference.x > -0.05))
        {
            ShagalAnim.Play("WalkUp");
        }
    }

    public Vector2 FindClosestWaypoint()
    {


        GameObject[] gos = GameObject.FindGameObjectsWithTag("PinkShade");

        if (primeraVez)
        {
            distanciaShagal = gos.Length;
            primeraVez = false;
        }

        GameObject closest = null;
        float distance = Mathf.Infinity;
        Vector3 position = transform.position;
        foreach (GameObject go in gos)
        {
            Vector3 diff = go.transform.position - position;
            float curDistance = diff.sqrMagnitude;
            // Squared distance keeps the same ordering as true distance without taking a square
            // root.
            if (curDistance < distance)
            {
                closest = go;
                distance = curDistance;

            }
        }
        // If no "PinkShade" object is left, closest stays null and the goblin waits where it is.
        WPTarget = closest;
        if (closest == null) return transform.position;

        // MoveTowards lands exactly on the target once it is within one frame's step, so this
        // equality can hold. The new tag removes the point from the next search.
        if (closest.transform.position == transform.position)
        {
            closest.tag = "pg0";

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

    public void CallOnTouchM1()
    {
        Velocidad = 0f;
        Player.GetComponent<SpriteRenderer>().enabled = false;
        mesaD1 = false;
        Invoke("CallOnTouchEnd", 1.25f);
    }

    public void CallOnTouchM2()
    {
        Velocidad = 0f;
        Player.GetComponent<SpriteRenderer>().enabled = false;
        mesaD2 = false;
        Invoke("CallOnTouchEnd", 2.25f);
    }

    public void CallOnTouchEnd()
    {
        Velocidad = 3.5f;
        Player.GetComponent<SpriteRenderer>().enabled = true;
    }

    /// <summary>
    /// Disabling the component stops Update, so the goblin stays where it reached the exit.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "ZonaSalida")
        {
            ShagalAnim.Play("Idle");
            stopShagal = true;
           GetComponent<Shagal_IA>().enabled = false;
        }
    }

}
