/*
 * Runs the first tutorial level. UI button handlers step through guide panels Jiff1 to Jiff8, open
 * the route builder, start play, and leave or reload the scene. Update copies the static countdown
 * tiempo into the clock text and adds time to the route and play timers. The timers and flags are
 * static, so they outlive a scene load and the exit and replay handlers reset them by hand.
 * OnRouteButton must run before OnPlayButton, since only it sets canPressPlay, which
 * PjComponentController needs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Tutorial1 : MonoBehaviour
{
    /// <summary>
    /// This is the starting value of the countdown shown in Relojito. This class never lowers it,
    /// and Update pauses the game once it is 0 or less.
    /// </summary>
    public static float tiempo = 60f;

    public static bool activarCronometroGoblinRuta = false;
    public static bool activarCronometroGoblinPlay = false;

    public int z;

    public GameObject Grilla;
    public GameObject Hink;
    public GameObject Mesa1;
    public GameObject Mesa2;

    public GameObject routeManager;

    public static float tiempoNivel;
    public static float tiempoEnPartida;
    public static float tiempoDesdeRuta;
    public static float tiempoDesdePlay;
    public GameObject desempeño_PopUp;

    public GameObject result_PopUp;

    public Text Relojito;

    public bool canPressPlay;

    public int contFlechaT;
    public GameObject tiempoTotal;
    public GameObject tiempoCrearRuta;
    public GameObject tiempoUbicarDrag;

    public GameObject CapaST;

    public GameObject ButtonSFX;
    public GameObject MusicMenu;
    public GameObject MusicET1;

    public GameObject Jiff1;
    public GameObject Jiff2;
    public GameObject Jiff3;
    public GameObject Jiff4;
    public GameObject Jiff5;
    public GameObject Jiff6;
    public GameObject Jiff7;
    public GameObject Jiff8;
    public GameObject Jiff9;
    public GameObject Jiff10;
    public GameObject Jiff11;
    public GameObject Jiff12;
    public GameObject play;

    public GameObject MarcoTimer;
    public GameObject SeccionBotones;

    public GameObject negarDrag;
    public GameObject BotonSiguiente;
    public GameObject Hick;
    public GameObject BotonRuta;
    public GameObject Mesas;
    public GameObject MesaIdle1;
    public GameObject MesaIdle2;
    public GameObject SfxAmbientacion;
    public GameObject Comiendo;
    public GameObject Dialogo;
    public GameObject Mozos;
    public GameObject ZonaSalida;
    public GameObject ConfirmExit;
    public GameObject PantallaCarga;

    // Start is called before the first frame update
    void Start()
    {
        Time.timeScale = 1;
        // Both objects are found by name at start, replacing the inspector references. The
        // handlers that play ButtonSFX need an object named ButtonSfx in the scene.
        MusicMenu = GameObject.Find("MusicMenu");
        ButtonSFX = GameObject.Find("ButtonSfx");
    }

    // Update is called once per frame
    void Update()
    {
        // Jiff7 is forced off whenever Comiendo is inactive, so the Jiff7 that HickMozo shows only
        // stays visible while Comiendo is active.
        if(Comiendo.activeInHierarchy == false)
        {
            Jiff7.SetActive(false);
        }
        //Calcula el tiempo del nivel
        Relojito.text = " " + tiempo.ToString("f0");

        //Genera los tiempos de los estados del goblin verde
        if (activarCronometroGoblinRuta == true)
        {
            // Time.deltaTime is 0 while Time.timeScale is 0, so both timers stop once the
            // countdown pauses the game.
            tiempoDesdeRuta += Time.deltaTime;
        }
        
        if (activarCronometroGoblinPlay == true)
        {
            tiempoDesdePlay += Time.deltaTime;
        }

        if (tiempo <= 0)
        {
            Debug.Log("Paro");
            // This is set again every frame while tiempo stays at or below 0. Start, OnPlayStLevel
            // and OnReplayButton put it back to 1.
            Time.timeScale = 0f;
            desempeño_PopUp.SetActive(true);
        }
    }

    public void OnRouteButton()
    {
        z++;
        routeManager.SetActive(true);
        // This is the only place canPressPlay becomes true, and OnPlayButton checks it before
        // enabling the character controller.
        canPressPlay = true;
        activarCronometroGoblinRuta = true;
        negarDrag.SetActive(false);

        Jiff4.SetActive(true);
        Jiff5.SetActive(false);
        Comiendo.SetActive(true);
        SfxAmbientacion.GetComponent<AudioSource>().Play();
        MusicET1.GetComponent<AudioSource>().Pause();
    }

    public void OnPlayButton()
    {
        routeManager.SetActive(false);

        Dialogo.SetActive(false);
        
        BotonRuta.SetActive(true);
        MarcoTimer.SetActive(true);

        MesaIdle1.SetActive(true);
        MesaIdle2.SetActive(true);
        Mozos.SetActive(true);

        // Without an earlier OnRouteButton, the panels, tables and waiters still appear but the
        // controller and exit zone stay off. The play timer starts either way.
        if (canPressPlay == true)
        {
            GetComponent<PjComponentController>().enabled = true;
            ZonaSalida.SetActive(true);
        }
         activarCronometroGoblinPlay = true;
    }
    
    public void OnExitButton()
    {
        ButtonSFX.GetComponent<AudioSource>().Play();
        // tiempo and the timers are static and would keep their values across the scene load, so
        // they go back to the level's start values first.
        tiempo = 60f;
        tiempoNivel = 0f;
        tiempoEnPartida = 0f;
        tiempoDesdePlay = 0f;
        tiempoDesdeRuta = 0f;
        SceneManager.LoadScene("Selector_de_Niveles");
    }

    public void OnReplayButton()
    {
        ButtonSFX.GetComponent<AudioSource>().Play();
        // This undoes the pause that Update sets when the countdown ends, since Time.timeScale
        // keeps its value across scene loads.
        Time.timeScale = 1f;
        tiempo = 60f;
        tiempoNivel = 0f;
        tiempoEnPartida = 0f;
        tiempoDesdePlay = 0f;
        tiempoDesdeRuta = 0f;
        // The table counts of MesasTutorialUlti.AlmNumMesas are static too, so they are cleared
        // before the reload.
        MesasTutorialUlti.AlmNumMesas.cantT1 = 0;
        MesasTutorialUlti.AlmNumMesas.cantT2 = 0;
        SceneManager.LoadScene("Ingame");
    }

    public void OnStatsButton()
    {
        desempeño_PopUp.SetActive(true);
        result_PopUp.SetActive(false);
    }

    public void OnResultButton()
    {  
        result_PopUp.SetActive(true);
        desempeño_PopUp.SetActive(false);
    }

    public void OnSigTime()
    {
        ButtonSFX.GetComponent<AudioSource>().Play();
        // Cycles three time views. Press 1 shows tiempoCrearRuta, press 2 shows tiempoUbicarDrag,
        // and press 3 shows tiempoTotal and wraps to 0, so a fourth press shows tiempoCrearRuta
        // again.
        contFlechaT ++;

        if (contFlechaT == 3)
        {
            tiempoTotal.SetActive(true);
            tiempoUbicarDrag.SetActive(false);
            contFlechaT = 0;
        }

        if (contFlechaT == 1)
        {
            tiempoTotal.SetActive(false);
            tiempoCrearRuta.SetActive(true);
        }

        if(contFlechaT == 2)
        {
            tiempoCrearRuta.SetActive(false);

            tiempoUbicarDrag.SetActive(true);
        }
    }

    public void OnPlayStLevel()
    {
        MusicET1.GetComponent<AudioSource>().Play();
        CapaST.SetActive(false);
        Time.timeScale = 1f;
        // This is the first guide panel; OnSiguiente, OnSiguiente2, HickMozo and OnUltimo step on
        // from here.
        Jiff1.SetActive(true);
    }
    public void OnSiguiente()
    {
        Jiff1.SetActive(false);
        Jiff2.SetActive(true);
        MarcoTimer.SetActive(true);
    }


    public void OnSiguiente2()
    {
        Jiff2.SetActive(false);
        Jiff3.SetActive(true);
        Mesas.SetActive(true);
        MesaIdle1.SetActive(true);
        MesaIdle2.SetActive(true);
    }

    public void HickMozo()
    {
        Hick.SetActive(true);
        Jiff4.SetActive(false);
        Jiff7.SetActive(true);
        BotonRuta.SetActive(true);
        routeManager.SetActive(true);
    }
    public void OnUltimo()
    {
        Jiff7.SetActive(false);
        Jiff8.SetActive(true);
    }

    public void OnExitClick()
    {
        ConfirmExit.SetActive(true);
    }

    public void OnResuExitClick()
    {
        ConfirmExit.SetActive(false);
    }

    public void OnCilckSiExit()
    {
        PantallaCarga.SetActive(true);
        // The loading screen is shown first and stays up while the main menu loads asynchronously.
        SceneManager.LoadSceneAsync("MenuPrincipal");
    }
}
