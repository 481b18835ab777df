/*
 * Runs one level's HUD and its flow: a countdown that starts from the static tiempo, several
 * stopwatches, the route and play buttons, pause, the sound and music toggles, and the exit,
 * replay and next-level transitions. Many values here are static, and the goblin AI classes expose
 * static clocks and stop flags. Update ticks them every frame, and each handler that leaves the
 * scene resets them before loading. Time.timeScale carries the pause state: Start may freeze it
 * until OnPlayStLevel, OnClickPause freezes it until OnClickReanu or a replay, and running out of
 * time freezes it in that scene. OnPlayButton enables PjComponentController only after
 * OnRouteButton has set canPressPlay.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UI_Ingame_Manager : MonoBehaviour
{
    public int z;
    public GameObject routeManager;
    /// <summary>
    /// Static, so its value outlives a scene load. Exit, replay and next level put it back to 60
    /// before loading. Start reads whatever value it holds at that moment.
    /// </summary>
    public static float tiempo = 60;
    /// <summary>
    /// Colour thresholds computed once in Start from the starting countdown: half of it turns the
    /// clock yellow and a quarter turns it red.
    /// </summary>
    private float tiempoAmarillo;
    private float tiempoRojo;

    public float tiempoParcialGrold;
    public float tiempoParcialHagob;
    public float tiempoParcialHink;
    public float tiempoParcialImox;
    public float tiempoParcialShagal;

    /// <summary>
    /// Start copies the starting countdown here. The scene-leaving handlers set it to 0, and the
    /// next Start overwrites it.
    /// </summary>
    public static float tiempoNivel;
 

    /// <summary>
    /// Runs while banderaParaTiempoPosMesas is true, which is from OnPlayStLevel until
    /// OnRouteButton.
    /// </summary>
    public static float tiempoEnPartida;
    /// <summary>
    /// Runs while activarCronometroGoblinRuta is true, which is from OnRouteButton until
    /// OnPlayButton.
    /// </summary>
    public static float tiempoDesdeRuta;

    /// <summary>
    /// Runs while banderaParaTiempoTotal is true. It is set in OnPlayStLevel and is never cleared
    /// in this class, so it keeps counting for the rest of the level.
    /// </summary>
    public static float tiempoDesdePlay;


    public static bool activarCronometroGoblinRuta;
    public static bool activarCronometroGoblinPlay;
    public static bool activarTiempoGeneral;

    
    public GameObject desempeño_PopUp; 

    public Text Relojito;

    /// <summary>
    /// Only OnRouteButton sets this. Until then, OnPlayButton hides the route manager and starts
    /// the goblin clocks but does not enable PjComponentController.
    /// </summary>
    public bool canPressPlay;

    /// <summary>
    /// Panel index for OnSigTime, cycling 0, 1, 2 and back to 0 on the third press.
    /// </summary>
    public int contFlechaT;

    public GameObject tiempoTotal;
    public GameObject tiempoCrearRuta;
    public GameObject tiempoUbicarDrag;
    public GameObject CapaST;
    public GameObject Pop_UpPausa;

    public GameObject ButtonSFX;
    public GameObject MusicMenu;
    public GameObject MusicET1;
    public Animator ButtonSonud;
    public Animator MusicMenu_;

    //respuesta a clicks
    public GameObject ButtonSFX_Ingame;
    public GameObject ButtonMusic_Ingame;

    /// <summary>
    /// Click counters for OnClickMusic and OnClickSFX: 1 means switched off, and 0 means on,
    /// because reaching 2 resets them to 0. OnClickPause sets them to 1 when it finds the audio
    /// already disabled, so the next click turns it back on.
    /// </summary>
    public int contM;
    public int contS;


    public GameObject negarDrag;

    /// <summary>
    /// One-shot guard, so the defeat sounds and popups fire once when the countdown reaches 0
    /// rather than on every later frame.
    /// </summary>
    private bool PasoEjecucion;

    public bool banderaParaTiempoPosMesas;
    public bool banderaParaTiempoTotal;

    /// <summary>
    /// Makes the audio-state sync in OnClickPause run only on the first pause in this scene.
    /// </summary>
    public bool playPauseFirstTime;

    public static bool tocoBotonRuta;

    public GameObject Comiendo;
    public GameObject SfxAmbientacion;

    public GameObject SfxContainer;

    public GameObject PantallaCarga;

    public GameObject DerrotaS;
    public GameObject condicion2;
    public GameObject SFXderrota;

    public GameObject ZonaSalida;

    /// <summary>
    /// Start reads tiempo as the handlers that loaded the scene left it, 60 after exit, replay or
    /// next level. For 60 the clock turns yellow at 30 and red at 15.
    /// </summary>
    private void Start() 
    {
        Relojito.text = "" + tiempo;   

        tiempoNivel = tiempo;

        tiempoAmarillo = tiempo/2;
        tiempoRojo = tiempo/4;

      
        // Both objects are looked up by name, so they may come from an earlier scene. If no object
        // is named ButtonSfx, every audio call guarded by ButtonSFX in this class is skipped.
        MusicMenu = GameObject.Find("MusicMenu");

        ButtonSFX = GameObject.Find("ButtonSfx");

        // ButtonSFX_Ingame and ButtonMusic_Ingame must be assigned, or these calls throw before
        // the rest of Start runs.
        ButtonSonud = ButtonSFX_Ingame.GetComponent<Animator>();
        MusicMenu_ = ButtonMusic_Ingame.GetComponent<Animator>();



        // The countdown is enabled here, but Update subtracts Time.deltaTime, which is 0 while
        // timeScale is 0. So when the branch below freezes time, the clock does not move until
        // OnPlayStLevel.
        activarTiempoGeneral = true;

        // When ButtonSfx exists, the level starts frozen behind CapaST with the menu music paused.
        // The branch also assumes MusicMenu was found, or the calls on it throw.
        if (ButtonSFX != null)
        {
            CapaST.SetActive(true);

            Time.timeScale = 0;

            MusicMenu.GetComponent<AudioSource>().Pause();



            // A disabled menu AudioSource means music is off, so the level music is disabled to
            // match.
            if (MusicMenu.GetComponent<AudioSource>().enabled == false)
            {            
                MusicET1.GetComponent<AudioSource>().enabled = false;
            }
        }
        else if (ButtonSFX == null) 
        {
            Time.timeScale = 1;  
        }    
    }

    private void Update() 
    {
        if (activarTiempoGeneral == true) 
        {
            // All timers here scale with timeScale, so pause, the start screen and defeat stop
            // them.
            tiempo -= Time.deltaTime;
        }

        if(banderaParaTiempoPosMesas == true)
        {
            tiempoEnPartida += Time.deltaTime ;
        }
        // The f0 format rounds to whole seconds, so 59.6 shows as 60 and -0.4 shows as -0.
        Relojito.text = " " + tiempo.ToString("f0");

        if (activarCronometroGoblinRuta == true) 
        {
            tiempoDesdeRuta += Time.deltaTime;
        }

        if(banderaParaTiempoTotal == true) 
        {
            tiempoDesdePlay += Time.deltaTime;
        }

        // Each goblin's clock runs only while the play stopwatch is on and that goblin's own stop
        // flag is false. The flags are cleared only in ReiniciarRelojesGoblins.
        if (Grold_IA.stopGrold == false && activarCronometroGoblinPlay == true) 
        {
                Grold_IA.tiempoGrold += Time.deltaTime;
        }

        if (Hagob_IA.stopHagob == false && activarCronometroGoblinPlay == true)
        {
            Hagob_IA.tiempoHagob += Time.deltaTime;
        }

        if (Hink_IA.stopHink == false && activarCronometroGoblinPlay == true)
        {
            Hink_IA.tiempoHink += Time.deltaTime;
        }

        if (Imox_IA.stopImox == false && activarCronometroGoblinPlay == true)
        {
            Imox_IA.tiempoImox += Time.deltaTime;
        }

        if (Shagal_IA.stopShagal == false && activarCronometroGoblinPlay == true)
        {
            Shagal_IA.tiempoShagal += Time.deltaTime;
        }


        // Both checks run every frame and red is checked last, so below a quarter of the starting
        // time red wins. With 60 seconds, 20 left is yellow and 10 left is red.
        if (tiempo <= tiempoAmarillo) 
        {
            Relojito.color = Color.yellow;
        }

        if (tiempo <= tiempoRojo) 
        {
            Relojito.color = Color.red;
        }
        // tiempo can pass below 0 within a frame, so the check is <= rather than equality. Setting
        // timeScale to 0 then makes deltaTime 0, which stops tiempo from falling any further.
        if (tiempo <= 0 && PasoEjecucion == false)
        {
            SFXderrota.GetComponent<AudioSource>().Play();
            DerrotaS.SetActive(true);
            condicion2.SetActive(true);
            MusicET1.GetComponent<AudioSource>().Stop();
  
            PasoEjecucion = true;
            Time.timeScale = 0;
        }

    }


    /// <summary>
    /// Opens route editing. It arms canPressPlay, starts the route stopwatch, stops the
    /// tiempoEnPartida stopwatch, hides negarDrag and swaps the level music for ambience. The
    /// counter z goes up on every press, including repeats.
    /// </summary>
    public void OnRouteButton() 
    {
        z++;
        routeManager.SetActive(true);
        canPressPlay = true;

        activarCronometroGoblinRuta = true;

        negarDrag.SetActive(false);

        //NEW SOUNDS
        Comiendo.SetActive(true);
        SfxAmbientacion.GetComponent<AudioSource>().Play();
        MusicET1.GetComponent<AudioSource>().Pause();

        tocoBotonRuta = true; 
        pGrilla.tocoRutaa = true;

        banderaParaTiempoPosMesas = false;

        if (ButtonSFX != null)
        {
            ButtonSFX.GetComponent<AudioSource>().Play();
        }  
    }
    

    /// <summary>
    /// routeManager is hidden and the clocks switch over on every press, even if OnRouteButton was
    /// never pressed. Only the character controller and ZonaSalida need canPressPlay.
    /// </summary>
    public void OnPlayButton() 
    {
        pGrilla.tocoRutaa = false;

        routeManager.SetActive(false);
        if (canPressPlay)
        {
            gameObject.GetComponent<PjComponentController>().enabled = true;   

            ZonaSalida.SetActive(true);
            if (ButtonSFX != null)
            {
                ButtonSFX.GetComponent<AudioSource>().Play();
            }
        }
        activarCronometroGoblinPlay = true;
        activarCronometroGoblinRuta = false;
    }

    /// <summary>
    /// Statics outlive the scene load, so all clocks, flags, goblin timers and AlmNumMesas counts
    /// are reset before returning to MenuPrincipal. tiempo goes back to 60 for the next level's
    /// Start.
    /// </summary>
    public void OnExitButton()
    {
        tiempo = 60;
        tiempoParcialGrold = 0;
        tiempoParcialHagob = 0;
        tiempoParcialHink = 0;
        tiempoParcialImox = 0;
        tiempoParcialShagal = 0;
        // These clocks and stop flags live on the goblin classes and are not reset by a scene
        // load.
        ReiniciarRelojesGoblins();

       
        tiempoNivel = 0;
      
        tiempoEnPartida = 0;
        tiempoDesdeRuta = 0;

        tiempoDesdePlay = 0;


        activarCronometroGoblinRuta = false;
        activarCronometroGoblinPlay = false;
        // Start sets this back to true, so the countdown stays off only until the next scene
        // starts.
        activarTiempoGeneral = false;

        AlmNumMesas.cantT1 = 0;
        AlmNumMesas.cantT2 = 0;

        PantallaCarga.SetActive(true);


        pGrilla.tocoRutaa = false;


        if (ButtonSFX != null)
        {
            MusicMenu.GetComponent<AudioSource>().Play();
            ButtonSFX.GetComponent<AudioSource>().Play();
        }

        SceneManager.LoadSceneAsync("MenuPrincipal");

    }

    /// <summary>
    /// The goblins' clocks and stop flags are statics too, so every play starts them from 0.
    /// </summary>
    private void ReiniciarRelojesGoblins()
    {
        Hink_IA.tiempoHink = 0;
        Hink_IA.stopHink = false;
        Grold_IA.tiempoGrold = 0;
        Grold_IA.stopGrold = false;
        Hagob_IA.tiempoHagob = 0;
        Hagob_IA.stopHagob = false;
        Shagal_IA.tiempoShagal = 0;
        Shagal_IA.stopShagal = false;
        Imox_IA.tiempoImox = 0;
        Imox_IA.stopImox = false;
    }

    /// <summary>
    /// Freezes time and shows the pause popup. It then sets the icon animators to Off for any audio
    /// source already disabled, such as one switched off in an earlier scene.
    /// </summary>
    public void OnClickPause()
    {        
        Time.timeScale = 0;

        Pop_UpPausa.SetActive(true);

        if (ButtonSFX != null)
        {
            ButtonSFX.GetComponent<AudioSource>().Play();
        }

        if (MusicMenu != null && !MusicMenu.GetComponent<AudioSource>().enabled) 
        {
           MusicMenu_.Play("Mus_Off");
        }

        if (ButtonSFX != null && !ButtonSFX.GetComponent<AudioSource>().enabled)
        {
            ButtonSonud.Play("SFX_Off");
        }        

        // On the first pause only, contM and contS are also set to 1 for disabled audio, so the
        // next toggle click turns it on instead of trying to turn it off again.
        if (playPauseFirstTime == false)
        {
            if (MusicMenu != null && MusicMenu.GetComponent<AudioSource>().enabled == false)
            {
                MusicMenu_.Play("Mus_Off");
                MusicET1.GetComponent<AudioSource>().enabled = false;
                contM = 1;
            }
            if (ButtonSFX != null && ButtonSFX.GetComponent<AudioSource>().enabled == false)
            {
                ButtonSonud.Play("SFX_Off");
                contS = 1;
            }

            playPauseFirstTime = true;
        }
    }

    /// <summary>
    /// Each click advances contS. From 0 it reaches 1 and turns effects off: the button source is
    /// disabled and SfxContainer is hidden. From 1 it reaches 2, turns them back on and resets
    /// contS to 0.
    /// </summary>
    public void OnClickSFX() 
    {
        if (ButtonSFX != null)
        {
            // The click sound plays before the source can be disabled, so turning effects off
            // still plays one click.
            ButtonSFX.GetComponent<AudioSource>().Play();
        }
        
        contS++;
        
        if(contS == 1)
        {
            ButtonSonud.Play("SFX_Off");
            if (ButtonSFX != null) ButtonSFX.GetComponent<AudioSource>().enabled = false;

            SfxContainer.SetActive(false);
        }
        if (contS == 2) 
        {
            ButtonSonud.Play("SFX_On");
            if (ButtonSFX != null) ButtonSFX.GetComponent<AudioSource>().enabled = true;

            contS = 0;
            SfxContainer.SetActive(true);
        }
    }

    /// <summary>
    /// Works like OnClickSFX: contM going to 1 disables both music sources, and going to 2
    /// re-enables them, stops the menu track and restarts the level music from the beginning.
    /// </summary>
    public void OnClickMusic() 
    {
         if (ButtonSFX != null)
        {
            ButtonSFX.GetComponent<AudioSource>().Play();
        }
        contM++;
        if (contM == 1)
        {
            MusicMenu_.Play("Mus_Off");
     
            MusicET1.GetComponent<AudioSource>().enabled = false;

            if (MusicMenu != null) MusicMenu.GetComponent<AudioSource>().enabled = false;
        }
        if (contM == 2)
        {
            MusicMenu_.Play("Mus_On");
            MusicET1.GetComponent<AudioSource>().enabled = true;
            if (MusicMenu != null) MusicMenu.GetComponent<AudioSource>().enabled = true;

            if (ButtonSFX != null) 
            {
                MusicMenu.GetComponent<AudioSource>().Stop();
            }
            MusicET1.GetComponent<AudioSource>().Play();
            contM = 0;
                        
        }  
    }

    /// <summary>
    /// Undoes OnClickPause. No audio state is touched, because the toggles apply their changes at
    /// once.
    /// </summary>
    public void OnClickReanu() 
    {       
        if (ButtonSFX != null)
        {
            ButtonSFX.GetComponent<AudioSource>().Play();
        }
        Time.timeScale = 1;
        Pop_UpPausa.SetActive(false);

    
    }

    /// <summary>
    /// Resets the same statics as OnExitButton and restores timeScale to 1, since it may be called
    /// from the frozen pause or defeat screens. It then reloads the current scene by name.
    /// </summary>
    public void OnReplayButton()
    {  
        if (ButtonSFX != null)
        {
            ButtonSFX.GetComponent<AudioSource>().Play();
        }

        Time.timeScale = 1;

        tiempo = 60;
        tiempoParcialGrold = 0;
        tiempoParcialHagob = 0;
        tiempoParcialHink = 0;
        tiempoParcialImox = 0;
        tiempoParcialShagal = 0;
        ReiniciarRelojesGoblins();

        tiempoNivel = 0;
        tiempoEnPartida = 0;
        tiempoDesdeRuta = 0;
        tiempoDesdePlay = 0;


        activarCronometroGoblinRuta = false;
        activarCronometroGoblinPlay = false;
        activarTiempoGeneral = false;

        AlmNumMesas.cantT1 = 0;
        AlmNumMesas.cantT2 = 0;

        pGrilla.tocoRutaa = false;
        SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().name);
    }

    /// <summary>
    /// Each press steps through three time panels: 1 shows tiempoCrearRuta, 2 shows
    /// tiempoUbicarDrag, 3 shows tiempoTotal. The case for 3 is checked first and resets the index
    /// to 0, so the checks for 1 and 2 below do not also fire.
    /// </summary>
    public void OnSigTime()
    {

        if (ButtonSFX != null)
        {
            ButtonSFX.GetComponent<AudioSource>().Play();
        }

        contFlechaT++;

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

        if (contFlechaT == 2)
        {           
            tiempoCrearRuta.SetActive(false);
            tiempoUbicarDrag.SetActive(true);
        }
       
    }

    /// <summary>
    /// Leaves the frozen start screen that Start shows. It plays the level music, restores
    /// timeScale to 1 and starts the tiempoEnPartida and tiempoDesdePlay stopwatches.
    /// </summary>
    public void OnPlayStLevel() 
    {
        MusicET1.GetComponent<AudioSource>().Play();

        if (ButtonSFX != null)
        {
            ButtonSFX.GetComponent<AudioSource>().Play();
        }

        CapaST.SetActive(false);
        Time.timeScale = 1;

        banderaParaTiempoPosMesas = true;
        banderaParaTiempoTotal = true;

    }

    /// <summary>
    /// Resets the same statics as OnExitButton, then loads the level after the current one. Taberna
    /// 9 leads to Feria 1, Feria 9 leads to Castillo 1, and Castillo 9 leads back to MenuPrincipal.
    /// </summary>
    public void NextLVL() 
    {
        PantallaCarga.SetActive(true);

        pGrilla.tocoRutaa = false;
        tiempo = 60;
        tiempoParcialGrold = 0;
        tiempoParcialHagob = 0;
        tiempoParcialHink = 0;
        tiempoParcialImox = 0;
        tiempoParcialShagal = 0;
        ReiniciarRelojesGoblins();

        tiempoNivel = 0;

        tiempoEnPartida = 0;
        tiempoDesdeRuta = 0;
        tiempoDesdePlay = 0;


        activarCronometroGoblinRuta = false;
        activarCronometroGoblinPlay = false;
        activarTiempoGeneral = false;

        AlmNumMesas.cantT1 = 0;
        AlmNumMesas.cantT2 = 0;

        // Every check below compares against the active scene's name, and the names are all
        // different, so the branch that matches the current name picks the load. A scene outside
        // this chain loads nothing, and the loading screen stays on.
        if (SceneManager.GetActiveScene().name == "Taberna_LVL1")
        {
            SceneManager.LoadSceneAsync("Taberna_LVL2");
        }
        if (SceneManager.GetActiveScene().name == "Taberna_LVL2")
        {
            SceneManager.LoadSceneAsync("Taberna_LVL3");
        }
        if (SceneManager.GetActiveScene().name == "Taberna_LVL3")
        {
            SceneManager.LoadSceneAsync("Taberna_LVL4");
        }
        if (SceneManager.GetActiveScene().name == "Taberna_LVL4")
        {
            SceneManager.LoadSceneAsync("Taberna_LVL5");
        }
        if (SceneManager.GetActiveScene().name == "Taberna_LVL5")
        {
            SceneManager.LoadSceneAsync("Taberna_LVL6");
        }
        if(SceneManager.GetActiveScene().name == "Taberna_LVL6")
        {
            SceneManager.LoadSceneAsync("Taberna_LVL7");
        }
        if (SceneManager.GetActiveScene().name == "Taberna_LVL7")
        {
            SceneManager.LoadSceneAsync("Taberna_LVL8");
        }
        if (SceneManager.GetActiveScene().name == "Taberna_LVL8")
        {
            SceneManager.LoadSceneAsync("Taberna_LVL9");
        }
        if (SceneManager.GetActiveScene().name == "Taberna_LVL9")
        {
            SceneManager.LoadSceneAsync("Feria_LVL1");
        }
        if (SceneManager.GetActiveScene().name == "Feria_LVL1")
        {
            SceneManager.LoadSceneAsync("Feria_LVL2");
        }
        if (SceneManager.GetActiveScene().name == "Feria_LVL2")
        {
            SceneManager.LoadSceneAsync("Feria_LVL3");
        }
        if(SceneManager.GetActiveScene().name == "Feria_LVL3")
        {
            SceneManager.LoadSceneAsync("Feria_LVL4");
        }
        if (SceneManager.GetActiveScene().name == "Feria_LVL4")
        {
            SceneManager.LoadSceneAsync("Feria_LVL5");
        }
        if (SceneManager.GetActiveScene().name == "Feria_LVL5")
        {
            SceneManager.LoadSceneAsync("Feria_LVL6");
        }
        if (SceneManager.GetActiveScene().name == "Feria_LVL6")
        {
            SceneManager.LoadSceneAsync("Feria_LVL7");
        }
        if (SceneManager.GetActiveScene().name == "Feria_LVL7")
        {
            SceneManager.LoadSceneAsync("Feria_LVL8");
        }
        if(SceneManager.GetActiveScene().name == "Feria_LVL8")
        {
            SceneManager.LoadSceneAsync("Feria_LVL9");
        }
        if (SceneManager.GetActiveScene().name == "Feria_LVL9")
        {
            SceneManager.LoadSceneAsync("Castillo_LVL1");
        }
        if (SceneManager.GetActiveScene().name == "Castillo_LVL1")
        {
            SceneManager.LoadSceneAsync("Castillo_LVL2");
        }
        if (SceneManager.GetActiveScene().name == "Castillo_LVL2")
        {
            SceneManager.LoadSceneAsync("Castillo_LVL3");
        }
        if (SceneManager.GetActiveScene().name == "Castillo_LVL3")
        {
            SceneManager.LoadSceneAsync("Castillo_LVL4");
        }
        if (SceneManager.GetActiveScene().name == "Castillo_LVL4")
        {
            SceneManager.LoadSceneAsync("Castillo_LVL5");
        }
        if (SceneManager.GetActiveScene().name == "Castillo_LVL5")
        {
            SceneManager.LoadSceneAsync("Castillo_LVL6");
        }
        if(SceneManager.GetActiveScene().name == "Castillo_LVL6")
        {
            SceneManager.LoadSceneAsync("Castillo_LVL7");
        }
        if (SceneManager.GetActiveScene().name == "Castillo_LVL7")
        {
            SceneManager.LoadSceneAsync("Castillo_LVL8");
        }
        if (SceneManager.GetActiveScene().name == "Castillo_LVL8")
        {
            SceneManager.LoadSceneAsync("Castillo_LVL9");
        }   
        if (SceneManager.GetActiveScene().name == "Castillo_LVL9")
        {
            SceneManager.LoadSceneAsync("MenuPrincipal");
        }                  
    }
}
