/*
 * Plays a cleaning animation and sound, and hides a dirty-table marker, while a goblin tagged
 * "Hink" or "Grold" stays in contact with this table. The table's own tag sets how long it lasts:
 * "MesaT1" runs one second and "MesaT2" two. Turning off the BoxCollider ends the contact, so
 * OnCollisionStay stops firing after the first hit. The delayed Invoke then returns that goblin's
 * child animator to "Idle" and stops the sound.
 */
using UnityEngine;

public class AnimMesasTu : MonoBehaviour
{
    public Animator Mesa_Child_Hink; //Variable tipo animator
    public Animator Mesa_Child_Grold;


    public GameObject LimpiezaMesa;
    public AudioSource CleanSFX;

    public GameObject MesaPequeñasSucia;
    public GameObject MesaMedianaSucia;

    // Start is called before the first frame update
    void Start()
    {
        Mesa_Child_Hink.GetComponent<Animator>();
        Mesa_Child_Grold.GetComponent<Animator>();
        // Overwrites any inspector value with the scene object named "LimpiezaMesa". If that
        // object is missing, the next line throws, because its AudioSource is read from it.
        LimpiezaMesa = GameObject.Find("LimpiezaMesa");
        CleanSFX = LimpiezaMesa.GetComponent<AudioSource>();

    }

    // Update is called once per frame
    void Update()
    {


    }

    private void OnCollisionStay(Collision colli)
    {
        // Each goblin tag drives its own child Animator and its own end-of-cleaning method.
        if (colli.gameObject.tag == "Hink")
        {
            
           

            if (gameObject.tag == "MesaT1")
            {
              
                CleanSFX.Play();
                Mesa_Child_Hink.Play("LimpiezaHink");
                GetComponent<BoxCollider>().enabled = false;
                // Invoke looks the method up by its string name, so renaming OnCleanOff_Hink stops
                // the timer from firing.
                Invoke("OnCleanOff_Hink", 1);
                MesaPequeñasSucia.SetActive(false);
            }
            if (gameObject.tag == "MesaT2")
            {
                CleanSFX.Play();
                Mesa_Child_Hink.Play("LimpiezaHink");
                GetComponent<BoxCollider>().enabled = false;
                Invoke("OnCleanOff_Hink", 2);
                MesaMedianaSucia.SetActive(false);
            }
        }

        if (colli.gameObject.tag == "Grold")
        {
            if (gameObject.tag == "MesaT1")
            {
                Mesa_Child_Grold.Play("LimpiezaGrold");
                GetComponent<BoxCollider>().enabled = false;
                CleanSFX.Play();
                Invoke("OnCleanOff_Grold", 1);
                MesaPequeñasSucia.SetActive(false);

            }
            if (gameObject.tag == "MesaT2")
            {
                Mesa_Child_Grold.Play("LimpiezaGrold");
                GetComponent<BoxCollider>().enabled = false;
                CleanSFX.Play();
                Invoke("OnCleanOff_Grold", 2);
                MesaMedianaSucia.SetActive(false);
            }


        }


    }
    /// <summary>
    /// Runs once per scheduled Invoke, either 1 or 2 seconds after the cleaning began.
    /// </summary>
    void OnCleanOff_Hink()
    {
        Mesa_Child_Hink.Play("Idle");
        CleanSFX.Stop();

    }
    void OnCleanOff_Grold()
    {
        Mesa_Child_Grold.Play("Idle");
        CleanSFX.Stop();
    }
}
