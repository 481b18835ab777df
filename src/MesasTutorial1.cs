/*
 * Lets a table be cleaned by a character that stays in contact with it. Hink or Grold plays its
 * cleaning animation and the clean sound, and the table's dirty overlay is hidden. An Invoke later
 * sends that animator back to Idle and stops the sound. The table's own tag picks the wait: 1
 * second for T1, 2 seconds for T2.
 */
using UnityEngine;

public class MesasTutorial1 : MonoBehaviour
{
    public Animator Mesa_Child_Hink;
    public Animator Mesa_Child_Grold;

    public GameObject LimpiezaMesa;
    public AudioSource CleanSFX;

    public GameObject MesaPequeñasSucia;
    public GameObject MesaMedianaSucia;

    public GameObject Jiff3;
    public GameObject Jiff4;
    public GameObject Mozos;
    // Start is called before the first frame update
    void Start()
    {
        Jiff3.SetActive(false);
        Jiff4.SetActive(true);
        Mozos.SetActive(true);
        Mesa_Child_Hink.GetComponent<Animator>();
        Mesa_Child_Grold.GetComponent<Animator>();
        // The object is looked up by name at start, replacing whatever was set in the inspector.
        // If no object has that name, Find returns null and the GetComponent call after it throws.
        LimpiezaMesa = GameObject.Find("LimpiezaMesa");
        CleanSFX = LimpiezaMesa.GetComponent <AudioSource>();    
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    
    void OnCollisionStay(Collision colli)
    {
        if(colli.gameObject.tag == "Hink")
        {
            if (this.gameObject.tag == "MesaT1")
            {
                CleanSFX.Play();
                Mesa_Child_Hink.Play("LimpiezaHink");
                // Turning off this table's BoxCollider ends the contact, so OnCollisionStay stops
                // firing and the clean does not restart on every physics step.
                this.GetComponent<BoxCollider>().enabled = false;
                // Invoke runs on scaled time, so while Time.timeScale is 0 the return to Idle
                // waits until time resumes.
                Invoke("OnCleanOff_Hink", 1);

                MesaPequeñasSucia.SetActive(false);

            }

            // A table whose tag is neither MesaT1 nor MesaT2 gets no clean, and its collider stays
            // on.
            if (this.gameObject.tag == "MesaT2")
            {
                CleanSFX.Play();
                Mesa_Child_Hink.Play("LimpiezaHink");
                this.GetComponent<BoxCollider>().enabled = false;
                Invoke("OnCleanOff_Hink", 2);

                MesaMedianaSucia.SetActive(false);
            }
        }
    
        if(colli.gameObject.tag == "Grold")
        {
            if (this.gameObject.tag == "MesaT1")
            {
                Mesa_Child_Grold.Play("LimpiezaGrold");
                // These are the same steps as for Hink, using Grold's animator and its own Idle
                // callback.
                this.GetComponent<BoxCollider>().enabled = false;
                CleanSFX.Play();
                Invoke("OnCleanOff_Grold", 1);

                MesaPequeñasSucia.SetActive(false);
            }
            
            if (this.gameObject.tag == "MesaT2")
            {
                Mesa_Child_Grold.Play("LimpiezaGrold");
                this.GetComponent<BoxCollider>().enabled = false;
                CleanSFX.Play();
                Invoke("OnCleanOff_Grold", 2);

                MesaMedianaSucia.SetActive(false);

            }
        }
    }
    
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
