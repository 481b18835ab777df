/*
 * Runs the main menu: button handlers open and close pop-up panels, each playing the click sound
 * first, and two toggles enable or disable the music and click-sound AudioSources. Start finds
 * both audio objects by name and aligns the toggle animations and the static counters contS and
 * contM with whether each source is enabled. Scene changes go through LoadSceneAsync.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu_Man : MonoBehaviour
{

    public GameObject PopUp_Play;
    public Animator animSfx;
    public Animator animMus;
    /// <summary>
    /// Static toggle counters: 0 means on; a click that moves one to 1 turns its sound off, and
    /// reaching 2 turns it back on and wraps to 0.
    /// </summary>
    public static int contS;
    public static int contM;
    public GameObject MusicMenu;
    public GameObject ButtonSFX;
    public GameObject PopUp_ExitApp;
    public GameObject Cargando;
    public GameObject PopUp_Prop;
    public GameObject PopUp_Cred;
    public GameObject PopUp_Obj;
    public GameObject PopUp_Agrad;

    // Start is called before the first frame update
    void Start()
    {
        // Overwrites any inspector value; objects with exactly these names must exist when Start
        // runs, since GetComponent is called on both results.
        MusicMenu = GameObject.Find("MusicMenu");
        ButtonSFX = GameObject.Find("ButtonSfx");

        // The four checks cover both states of each source, so exactly one animation per toggle is
        // played.
        if (MusicMenu.GetComponent<AudioSource>().enabled == false)
        {
            animMus.Play("Mus_Off");
            contM = 1;

        }

        if (ButtonSFX.GetComponent<AudioSource>().enabled == false)
        {
            animSfx.Play("SFX_Off");
            contS = 1;

        }

        if (MusicMenu.GetComponent<AudioSource>().enabled == true)
        {
            animMus.Play("Mus_On");
            contM = 0;

        }

        if (ButtonSFX.GetComponent<AudioSource>().enabled == true)
        {
            animSfx.Play("SFX_On");
            contS = 0;

        }


    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Only shows the loading panel; nothing in this class hides it.
    /// </summary>
    public void ActiveCargar()
    {
        Cargando.SetActive(true);
    }

    public void OnClickPlay()
    {
        ButtonSFX.GetComponent<AudioSource>().Play();
        PopUp_Play.SetActive(true);

    }

    /// <summary>
    /// Closes four of the pop-ups at once; PopUp_Agrad and PopUp_ExitApp have their own close
    /// handlers.
    /// </summary>
    public void OnClickBack()
    {
        ButtonSFX.GetComponent<AudioSource>().Play();
        PopUp_Play.SetActive(false);
        PopUp_Cred.SetActive(false);
        PopUp_Prop.SetActive(false);
        PopUp_Obj.SetActive(false);
    }

    public void OnClickBackAgrad()
    {
        ButtonSFX.GetComponent<AudioSource>().Play();
        PopUp_Agrad.SetActive(false);
    }

    public void OnClickNo()
    {
        ButtonSFX.GetComponent<AudioSource>().Play();
        PopUp_ExitApp.SetActive(false);

    }

    public void OnClickSFX()
    {
        ButtonSFX.GetComponent<AudioSource>().Play();
        // The click sound is played before the toggle changes, so it uses the source's state from
        // before this click.
        contS = contS + 1;
        if (contS == 1)
        {
            animSfx.Play("SFX_Off");
            ButtonSFX.GetComponent<AudioSource>().enabled = false;

        }
        if (contS == 2)
        {
            animSfx.Play("SFX_On");
            ButtonSFX.GetComponent<AudioSource>().enabled = true;
            contS = 0;

        }

    }

    public void OnClickMusic()
    {
        ButtonSFX.GetComponent<AudioSource>().Play();
        contM = contM + 1;
        if (contM == 1)
        {
            animMus.Play("Mus_Off");
            MusicMenu.GetComponent<AudioSource>().enabled = false;

        }

        if (contM == 2)
        {
            animMus.Play("Mus_On");
            MusicMenu.GetComponent<AudioSource>().enabled = true;
            contM = 0;

        }

    }

    // Cargar TUTORIAL
    public void OnClickTuto()
    {
        ButtonSFX.GetComponent<AudioSource>().Play();
        // Loads asynchronously; the menu keeps running until the new scene activates.
        SceneManager.LoadSceneAsync("TutoLvl1");
    }

    public void OnClickNewGame()
    {
        ButtonSFX.GetComponent<AudioSource>().Play();

        ButtonSFX = null;
        MusicMenu = null;

        SceneManager.LoadSceneAsync("Selector_de_Niveles");
    }

    public void OnClickExitApp()
    {
        ButtonSFX.GetComponent<AudioSource>().Play();
        PopUp_ExitApp.SetActive(true);
    }

    public void OnClickSi()
    {
        ButtonSFX.GetComponent<AudioSource>().Play();
        // Application.Quit has no effect inside the Unity editor.
        Application.Quit();
    }

    public void OnClickCredits()
    {
        ButtonSFX.GetComponent<AudioSource>().Play();
        PopUp_Cred.SetActive(true);

    }

    public void OnClickProp()
    {
        ButtonSFX.GetComponent<AudioSource>().Play();
        PopUp_Prop.SetActive(true);

    }

    public void OnClickObj()
    {
        ButtonSFX.GetComponent<AudioSource>().Play();
        PopUp_Obj.SetActive(true);

    }

    public void OnClickAgrad()
    {
        ButtonSFX.GetComponent<AudioSource>().Play();
        PopUp_Agrad.SetActive(true);

    }
}
