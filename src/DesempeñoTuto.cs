/*
 * Shows the end-of-level results when a goblin tagged "Grold" enters this trigger. It plays the
 * victory sound, stops the level music, freezes time and stops DescontarTuto3's goblin timers. It
 * then fills four texts from those shared statics and Hink_IA.distanciaHink, and switches on one
 * of three helmets as the rating.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DesempeñoTuto : MonoBehaviour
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

    public GameObject MusicLVL;

    public GameObject Jiff4;
    public GameObject Jiff3;
    public GameObject Jiff2;


    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Grold")
        {
            SFX_victory.GetComponent<AudioSource>().Play();
            MusicLVL.GetComponent<AudioSource>().Stop();

            desempeño_PopUp.SetActive(true);
            // With timeScale at 0, deltaTime is 0, so DescontarTuto3's countdown holds its value
            // while the popup is shown.
            Time.timeScale = 0f;

            DescontarTuto3.activarCronometroGoblinRuta = false;
            DescontarTuto3.activarCronometroGoblinPlay = false;
            // Time used is the starting time minus what is left. For example, 60 at the start with
            // 18 remaining gives 42 seconds.
            DescontarTuto3.tiempoEnPartida = DescontarTuto3.tiempoNivel - DescontarTuto3.tiempo;

            // Percentage score from Hink's distance against the table layout. With cantT1 = 4 and
            // cantT2 = 2 the divisor is 144 - (4 + 4 + 10) = 126, so a distance of 63 gives 100 -
            // 50 = 50.
            espacio = 100 - Hink_IA.distanciaHink * 100 / (144 - (AlmNumMesas.cantT1 + AlmNumMesas.cantT2 * 2 + 10));

            goblinTime.text = DescontarTuto3.tiempoDesdePlay.ToString("f0") + " segs";

            // Each distance unit is shown as 1.2 m, with two decimals.
            goblinDistance.text = (Hink_IA.distanciaHink * 1.2f).ToString("f2") + " m";

            space.text = espacio.ToString("f0") + "%";

            totalTime.text = DescontarTuto3.tiempoEnPartida.ToString("f0") + " segs";

            //CASCOS
            if (DescontarTuto3.tiempoEnPartida <= 30 && espacio > 88)
            {
                // The top helmet needs both 30 s or less and over 88%. For example, 25 s at 90%
                // lands here, while 35 s at 90% or 25 s at 80% falls to casco2.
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

            Debug.Log("activarCronometroGoblinPlay tiempo:  " + Tutorial3.tiempoDesdePlay);
            Debug.Log("activarCronometroGoblins tiempo: " + Tutorial3.tiempoDesdeRuta);
            Debug.Log("tiempoEnPartida " + Tutorial3.tiempoEnPartida);
            Debug.Log("tiempoNivel " + Tutorial3.tiempoNivel);
            Debug.Log("tiempo " + Tutorial3.tiempo);
        }
    }
}
