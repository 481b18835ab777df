/*
 * Decides a win or a loss once every goblin still tagged in the scene has entered this trigger.
 * Each frame, Update recounts the objects tagged "MesaT1"/"MesaT2" and the five goblin tags, while
 * OnTriggerEnter raises GoblinsOnTrigger for each goblin entry. When the two goblin counts match,
 * zero tables left shows the results popup, with the same scoring, texts and helmets as
 * DesempeñoTuto; otherwise it shows the defeat screen. Either way, time is frozen and Paso fixes
 * the outcome.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DesenpenoTuto3 : MonoBehaviour
{

    public GameObject desempeño_PopUp;

    public Text goblinTime;
    public Text goblinDistance;
    public Text space;
    public Text totalTime;

    public float espacio;

    public GameObject casco1;
    public GameObject casco2;
    public GameObject casco3;

    public GameObject SFX_victory;
    public GameObject SFX_derrota;

    public GameObject MusicLVL;

    /// <summary>
    /// Refilled every frame from tags, which overwrites any inspector contents. Only the lengths
    /// are used, as the count of objects still tagged as tables.
    /// </summary>
    public GameObject[] CantT1_Sucias;
    public GameObject[] CantT2_Sucias;
    private int MesasSucias;

    public GameObject Derrota;
    public GameObject condicion;

    private GameObject[] HinkDet;
    private GameObject[] GroldDet;
    private GameObject[] HagobDet;
    private GameObject[] ShagalDet;
    private GameObject[] ImoxDet;

    /// <summary>
    /// Counts trigger entries and is never lowered, so a goblin that enters twice is counted twice.
    /// </summary>
    private int GoblinsOnTrigger;
    private int GoblinsActivos;

    // Set once the result is shown, so the win or loss is decided only once.
    private bool Paso;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // FindGameObjectsWithTag returns only active objects, so deactivated tables or goblins
        // drop out of these counts.
        CantT1_Sucias = GameObject.FindGameObjectsWithTag("MesaT1");
        CantT2_Sucias = GameObject.FindGameObjectsWithTag("MesaT2");
        MesasSucias = CantT1_Sucias.Length + CantT2_Sucias.Length;
       
        HinkDet = GameObject.FindGameObjectsWithTag("Hink");
        GroldDet = GameObject.FindGameObjectsWithTag("Grold");
        HagobDet = GameObject.FindGameObjectsWithTag("Hagob");
        ShagalDet = GameObject.FindGameObjectsWithTag("Shagal");
        ImoxDet = GameObject.FindGameObjectsWithTag("Imox");

        // For example, one Hink and one Grold present gives 2, so the check below waits until two
        // entries have been counted.
        GoblinsActivos = HinkDet.Length + GroldDet.Length + ShagalDet.Length + HagobDet.Length + ImoxDet.Length;

        if(GoblinsActivos == GoblinsOnTrigger)
		{
            // Both branches read MesasSucias from the same frame, so at most one of them can fire.
            if (MesasSucias == 0 && !Paso)
            {
                SFX_victory.GetComponent<AudioSource>().Play();
                MusicLVL.GetComponent<AudioSource>().Stop();

                desempeño_PopUp.SetActive(true);

                DescontarTuto3.activarCronometroGoblinRuta = false;
                DescontarTuto3.activarCronometroGoblinPlay = false;
                DescontarTuto3.tiempoEnPartida = DescontarTuto3.tiempoNivel - DescontarTuto3.tiempo;

                espacio = 100 - Hink_IA.distanciaHink * 100 / (144 - (AlmNumMesas.cantT1 + AlmNumMesas.cantT2 * 2 + 10));

                goblinTime.text = DescontarTuto3.tiempoDesdePlay.ToString("f0") + " segs";

                goblinDistance.text = (Hink_IA.distanciaHink * 1.2f).ToString("f2") + " m";

                space.text = espacio.ToString("f0") + "%";

                // Shows the magnitude, so a negative difference still prints as a positive number
                // of seconds.
                totalTime.text = Mathf.Abs(DescontarTuto3.tiempoEnPartida).ToString("f0") + " segs";

                //CASCOS
                if (DescontarTuto3.tiempoEnPartida <= 30 && espacio > 88)
                {
                    casco3.SetActive(true);
                }
                else if (DescontarTuto3.tiempoEnPartida <= 40 && espacio > 78)
                {
                    casco2.SetActive(true);

                }
                else
                {
                    casco1.SetActive(true);
                }

                Debug.Log("activarCronometroGoblinPlay tiempo:  " + DescontarTuto3.tiempoDesdePlay);
                Debug.Log("activarCronometroGoblins tiempo: " + DescontarTuto3.tiempoDesdeRuta);
                Debug.Log("tiempoEnPartida " + DescontarTuto3.tiempoEnPartida);
                Debug.Log("tiempoNivel " + DescontarTuto3.tiempoNivel);
                Debug.Log("tiempo " + DescontarTuto3.tiempo);
                // Stopping time does not stop Update; Paso keeps the sound, popup and helmets from
                // running again.
                Time.timeScale = 0f;
                Paso = true;
            }

            // Loss case: every goblin has arrived but at least one table object is still tagged.
            // It shows Derrota and condicion, swaps the music for the defeat sound and freezes
            // time.
            if (MesasSucias > 0 && !Paso)
            {
                Derrota.SetActive(true);
                condicion.SetActive(true);
                MusicLVL.GetComponent<AudioSource>().Stop();
                SFX_derrota.GetComponent<AudioSource>().Play();
                Time.timeScale = 0f;
                Paso = true;

            }
        }

    }

    /// <summary>
    /// Each of the five goblin tags adds one per entry; other colliders, tables included, are
    /// ignored.
    /// </summary>
    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Hink")
        {
            GoblinsOnTrigger++;
            Debug.Log(GoblinsOnTrigger);
        }
        if (other.gameObject.tag == "Grold")
        {
            GoblinsOnTrigger++;
        }
        if (other.gameObject.tag == "Shagal")
        {
            GoblinsOnTrigger++;
        }
        if (other.gameObject.tag == "Hagob")
        {
            GoblinsOnTrigger++;
        }
        if (other.gameObject.tag == "Imox")
        {
            GoblinsOnTrigger++;
        }

    }

}
