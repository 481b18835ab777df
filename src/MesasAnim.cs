/*
 * Plays a cleaning animation and sound on a table while a "Hink" or "Grold" object is in contact
 * with it. After one second ("MesaT1") or two ("MesaT2") it returns that animator to "Idle" and
 * stops the sound.
 */
using UnityEngine;

public class MesasAnim : MonoBehaviour
{
    public Animator Mesa_Child_Hink;
    public Animator Mesa_Child_Grold;

    public AudioSource CleanSFX;

    void Start()
    {
        Mesa_Child_Hink.GetComponent<Animator>();
        Mesa_Child_Grold.GetComponent<Animator>();

        CleanSFX.GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnCollisionStay(Collision colli)
    {
        if (colli.gameObject.tag == "Hink")
        {
            if (gameObject.tag == "MesaT1")
            {
                Mesa_Child_Hink.Play("LimpiezaHink");
                // Turning off the box collider ends this contact, so the block is not rerun every
                // physics step while the character stays.
                GetComponent<BoxCollider>().enabled = false;

                CleanSFX.Play();
                // These 1 and 2 second delays equal the pauses Hink_IA makes at "MesaT1" and
                // "MesaT2".
                Invoke("OnCleanOff_Hink", 1f);

            }
            if (gameObject.tag == "MesaT2")
            {
                Mesa_Child_Hink.Play("LimpiezaHink");
                GetComponent<BoxCollider>().enabled = false;

                CleanSFX.Play();
                Invoke("OnCleanOff_Hink", 2f);
            }


        }
        if (colli.gameObject.tag == "Grold")
        {
            if (gameObject.tag == "MesaT1")
            {
                Mesa_Child_Grold.Play("LimpiezaGrold");
                GetComponent<BoxCollider>().enabled = false;

                CleanSFX.Play();

                Invoke("OnCleanOff_Grold", 1f);
            }
            if (gameObject.tag == "MesaT2")
            {
                Mesa_Child_Grold.Play("LimpiezaGrold");
                GetComponent<BoxCollider>().enabled = false;

                CleanSFX.Play();

                Invoke("OnCleanOff_Grold", 2f);
            }
        }
    }


    private void OnCleanOff_Hink()
    {
        Mesa_Child_Hink.Play("Idle");

        CleanSFX.Stop();
    }
    private void OnCleanOff_Grold()
    {
        Mesa_Child_Grold.Play("Idle");

        CleanSFX.Stop();
    }
}
