/*
 * Runs the second tutorial level. Handlers open the route builder, start play with a spawn zone,
 * show an obstacle when the level starts, and exit or reload. Update shows the static countdown
 * and adds time to the route and play timers. Its static fields are separate from Tutorial1's, yet
 * its replay handler clears the same MesasTutorialUlti.AlmNumMesas counts. OnPlayButton only
 * enables PjComponentController after OnRouteButton has set canPressPlay.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Tutorial2 : MonoBehaviour
{
    /// <summary>
    /// This is where the countdown shown in Relojito starts. Exit and replay reset it to 60 because
    /// a static value survives scene loads.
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

    private pGrilla scriptGrilla;
    private Hink_IA scriptHink;
    public Collider collhink;
    public Collider collSpawn;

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
    public GameObject obstaculo;
    public GameObject negarDrag;
    public GameObject Comiendo;
    public GameObject SfxAmbiente;
    public GameObject Hick;
    public GameObject ZonaSpawn;
    public GameObject ConfirmExit;
    public GameObject PantallaCarga;

    // Start is called before the first frame update
    void Start()
    {

        Time.timeScale = 1;
        collhink.GetComponent<BoxCollider>();
        collSpawn.GetComponent<BoxCollider>();

        MusicMenu = GameObject.Find("MusicMenu");
        // ButtonSfx is found by name, replacing the inspector reference. OnSigTime plays its
        // AudioSource, so the scene needs an object with that name.
        ButtonSFX = GameObject.Find("ButtonSfx");
    }

    // Update is called once per frame
    void Update()
    {

        //Calcula el tiempo del nivel
        Relojito.text = " " + tiempo.ToString("f0");

        //Genera los tiempos de los estados del goblin verde
        if (activarCronometroGoblinRuta == true)
        {
            // This adds scaled time, so it freezes once Update sets Time.timeScale to 0.
            tiempoDesdeRuta += Time.deltaTime;
        }
        
        if (activarCronometroGoblinPlay == true)
        {
            tiempoDesdePlay += Time.deltaTime;
        }

        if (tiempo <= 0)
        {
            Debug.Log("Paro");
            // This is repeated every frame while tiempo is at or below 0. Start, OnPlayStLevel and
            // OnReplayButton set it back to 1.
            Time.timeScale = 0f;
            desempeño_PopUp.SetActive(true);
        }
    }

    public void OnRouteButton()
    {
        z++;
        routeManager.SetActive(true);
        canPressPlay = true;
        // collhink is turned on here, together with the route builder, and nothing else in this
        // class enables it.
        collhink.enabled = true;
        activarCronometroGoblinRuta = true;
        negarDrag.SetActive(false);
        Comiendo.SetActive(true);
        SfxAmbiente.GetComponent<AudioSource>().Play();
        MusicET1.GetComponent<AudioSource>().Pause();
    }

    public void OnPlayButton()
    {
        routeManager.SetActive(false);

        // Only OnRouteButton sets canPressPlay. Pressing play first leaves the controller and
        // spawn zone off, while the play timer still starts.
        if (canPressPlay == true)
        {
            GetComponent<PjComponentController>().enabled = true;
           ZonaSpawn.SetActive(true);
            
        }
        activarCronometroGoblinPlay = true;
    }
    
    public void OnExitButton()
    {
        // The statics are cleared before leaving; otherwise they would carry into the next load of
        // this level.
        tiempo = 60f;
        tiempoNivel = 0f;
        tiempoEnPartida = 0f;
        tiempoDesdePlay = 0f;
        tiempoDesdeRuta = 0f;
        SceneManager.LoadScene("Selector_de_Niveles");
    }

    public void OnReplayButton()
    {
        Time.timeScale = 1f;
        tiempo = 60f;
        tiempoNivel = 0f;
        tiempoEnPartida = 0f;
        tiempoDesdePlay = 0f;
        tiempoDesdeRuta = 0f;
        // The table counts live in MesasTutorialUlti.AlmNumMesas statics and are cleared, so the
        // reloaded scene starts from 0.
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
        // Presses 1, 2 and 3 show tiempoCrearRuta, tiempoUbicarDrag and tiempoTotal in turn.
        // Reaching 3 resets the counter to 0, so the cycle repeats.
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
        Jiff1.SetActive(true);
        // obstaculo is shown when the level starts, alongside the first guide panel.
        this.obstaculo.SetActive(true);
    }
    public void OnSiguienteExi()
    {
        Jiff1.SetActive(false);
    }

    public void OnMozo()
    {
        Hick.SetActive(true);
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
        // The loading screen is shown, and then the main menu loads asynchronously.
        SceneManager.LoadSceneAsync("MenuPrincipal");
    }
}
