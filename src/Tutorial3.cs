/*
 * Runs the third tutorial level, which has two characters, Hink and Grold. Handlers enable both
 * colliders and the route builder, start play with a spawn zone, step through guide panels and
 * leave for the main menu. The timers and flags the handlers write live in DescontarTuto3's
 * statics, not in this class, and Update does nothing. This class's own static tiempo is only read
 * in Start, to fill the clock and derive two thresholds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Tutorial3 : MonoBehaviour
{
    public static float tiempo = 60f;

    public static bool activarCronometroGoblinRuta = false;
    public static bool activarCronometroGoblinPlay = false;

    public int z;

    public GameObject Grilla;
    public GameObject Hink;
    public GameObject Mesa1;
    public GameObject Mesa2;
    public GameObject routeManager;
    public GameObject Grold;




    public Collider collhink;
    public Collider collgrold;
    public Collider collSpawn;
    

    /// <summary>
    /// These are derived in Start from tiempo. With 60, tiempoAmarillo = 30 and tiempoRojo = 15.
    /// </summary>
    float tiempoAmarillo, tiempoRojo;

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
    public GameObject UltimoJiff;
    public GameObject NegarDrag;
    public GameObject Hick;
    public GameObject Glord;
    public GameObject ZonaSpawn;
    public GameObject Timer;
    public GameObject Comiendo;
    public GameObject SfxAmbientacion;
    public GameObject ConfirmExit;
    public GameObject PantallaCarga;


    // Start is called before the first frame update
    void Start()
    {
        Time.timeScale = 1;
        collhink.GetComponent<BoxCollider>();
        collgrold.GetComponent<BoxCollider>();
        collSpawn.GetComponent<BoxCollider>();

        // The value is not formatted, so 60 shows as "60" but a fractional value would show its
        // decimals.
        Relojito.text = "" + tiempo;
        // This sets this class's static tiempoNivel, which is separate from
        // DescontarTuto3.tiempoNivel that the exit and replay handlers reset.
        tiempoNivel = tiempo;
        tiempoAmarillo = tiempo / 2f;
        tiempoRojo = tiempo / 4f;

        MusicMenu = GameObject.Find("MusicMenu");
        ButtonSFX = GameObject.Find("ButtonSfx");
        
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void OnRouteButton()
    {
        z++;
        routeManager.SetActive(true);
        canPressPlay = true;
        collhink.enabled = true;
        collgrold.enabled = true;
        // The route timer flag set here belongs to DescontarTuto3, not to this class's
        // activarCronometroGoblinRuta.
        DescontarTuto3.activarCronometroGoblinRuta = true;
        NegarDrag.SetActive(false);
        Comiendo.SetActive(true);
        SfxAmbientacion.GetComponent<AudioSource>().Play();
        MusicET1.GetComponent<AudioSource>().Pause();
    }

    public void OnPlayButton()
    {
        routeManager.SetActive(false);

        // The controller and spawn zone come on only after OnRouteButton, but DescontarTuto3's
        // play flag is set either way.
        if (canPressPlay == true)
        {
            GetComponent<PjComponentController>().enabled = true;

            ZonaSpawn.SetActive(true);
        }
        DescontarTuto3.activarCronometroGoblinPlay = true;
    }
    
    public void OnExitButton()
    {
        // Resets DescontarTuto3's statics and then shows UltimoJiff rather than loading a scene.
        DescontarTuto3.tiempo = 60f;
        DescontarTuto3.tiempoNivel = 0f;
        DescontarTuto3.tiempoEnPartida = 0f;
        DescontarTuto3.tiempoDesdePlay = 0f;
        DescontarTuto3.tiempoDesdeRuta = 0f;
        UltimoJiff.SetActive(true);
    }

    public void OnReplayButton()
    {
        // Restores time and clears the DescontarTuto3 timers and the shared table counts, without
        // loading a scene.
        Time.timeScale = 1f;
        DescontarTuto3.tiempo = 60f;
        DescontarTuto3.tiempoNivel = 0f;
        DescontarTuto3.tiempoEnPartida = 0f;
        DescontarTuto3.tiempoDesdePlay = 0f;
        DescontarTuto3.tiempoDesdeRuta = 0f;
        MesasTutorialUlti.AlmNumMesas.cantT1 = 0;
        MesasTutorialUlti.AlmNumMesas.cantT2 = 0;
        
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
        // The same three-step cycle as the other tutorials, without a button sound. Presses 1, 2
        // and 3 show tiempoCrearRuta, tiempoUbicarDrag and tiempoTotal, and 3 wraps to 0.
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
    }
    public void Sigui()
    {
        Jiff1.SetActive(false);
        Jiff2.SetActive(true);
    }

    /// <summary>
    /// The chain runs Jiff1, Jiff2, Jiff4, Jiff5, Jiff6; this chain never shows Jiff3.
    /// </summary>
    public void Sigui1()
    {
        Jiff2.SetActive(false);
        Jiff4.SetActive(true);
    }

    public void Sigui4()
    {
        Jiff4.SetActive(false);
        Jiff5.SetActive(true);
    }

    public void Sigui5()
    {
        Jiff5.SetActive(false);
        Jiff6.SetActive(true);
    }
    public void Sigui6()
    {
        // This is the last step of the chain: it hides Jiff6 and shows nothing new.
        Jiff6.SetActive(false);
        
    }

    public void OnUltimoBoton()
    {
        // Has the same effect as OnCilckSiExit: the loading screen shows, then the main menu loads
        // asynchronously.
        PantallaCarga.SetActive(true);
        SceneManager.LoadSceneAsync("MenuPrincipal");
    }

    public void HickMozo()
    {
        Hick.SetActive(true);
    }

    public void GroldMozo()
    {
        Grold.SetActive(true);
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
        SceneManager.LoadSceneAsync("MenuPrincipal");
    }
}
