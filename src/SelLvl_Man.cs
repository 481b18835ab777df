/*
 * Level-select screen handlers. Each public method plays the shared click sound and then starts an
 * asynchronous load of one fixed scene. The scene is either the main menu or one of 27 levels, set
 * out as three chapters of nine: Taberna, Feria and Castillo. The click source is looked up by
 * name in Start, so every handler depends on Start having run first. The methods take no arguments
 * and return nothing, which lets them be wired to UI button click events.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SelLvl_Man : MainMenu_Man
{
    /// <summary>
    /// Looks up the audio objects by exact name and stores them in fields inherited from
    /// MainMenu_Man. GameObject.Find returns null when no active object has that name, and the
    /// handlers would then throw when they call GetComponent on ButtonSFX.
    /// </summary>
    void Start()
    {
        ButtonSFX = GameObject.Find("ButtonSfx");
        MusicMenu = GameObject.Find("MusicMenu");


    }

    void Update()
    {

    }

    /// <summary>
    /// Returns to the main menu. As with every handler here, the scene name must match a scene
    /// added to the build settings, or LoadSceneAsync cannot load it.
    /// </summary>
    public void OnClickBack1()
    {
        // Play is called before the load is requested, so the click starts before the scene change
        // begins. If ButtonSfx has no AudioSource, GetComponent returns null and this line throws.
        ButtonSFX.GetComponent<AudioSource>().Play();
        SceneManager.LoadSceneAsync("MenuPrincipal");
    }

    /// <summary>
    /// In the chapter 1 handlers, OnClickCap1_N loads Taberna_LVLN, so OnClickCap1_3 loads
    /// Taberna_LVL3. The Feria and Castillo groups below follow the same pattern for chapters 2 and
    /// 3.
    /// </summary>
    public void OnClickCap1_1()
    {
        ButtonSFX.GetComponent<AudioSource>().Play();
        SceneManager.LoadSceneAsync("Taberna_LVL1");
    }
    public void OnClickCap1_2()
    {
        ButtonSFX.GetComponent<AudioSource>().Play();
        SceneManager.LoadSceneAsync("Taberna_LVL2");
    }
    public void OnClickCap1_3()
    {
        ButtonSFX.GetComponent<AudioSource>().Play();
        SceneManager.LoadSceneAsync("Taberna_LVL3");
    }
    public void OnClickCap1_4()
    {
        ButtonSFX.GetComponent<AudioSource>().Play();
        SceneManager.LoadSceneAsync("Taberna_LVL4");
    }
    public void OnClickCap1_5()
    {
        ButtonSFX.GetComponent<AudioSource>().Play();
        SceneManager.LoadSceneAsync("Taberna_LVL5");
    }
    public void OnClickCap1_6()
    {
        ButtonSFX.GetComponent<AudioSource>().Play();
        SceneManager.LoadSceneAsync("Taberna_LVL6");
    }
    public void OnClickCap1_7()
    {
        ButtonSFX.GetComponent<AudioSource>().Play();
        SceneManager.LoadSceneAsync("Taberna_LVL7");
    }
    public void OnClickCap1_8()
    {
        ButtonSFX.GetComponent<AudioSource>().Play();
        SceneManager.LoadSceneAsync("Taberna_LVL8");
    }
    public void OnClickCap1_9()
    {
        ButtonSFX.GetComponent<AudioSource>().Play();
        SceneManager.LoadSceneAsync("Taberna_LVL9");
    }

    //Feria
    public void OnClickCap2_1()
    {
        ButtonSFX.GetComponent<AudioSource>().Play();
        SceneManager.LoadSceneAsync("Feria_LVL1");
    }
    public void OnClickCap2_2()
    {
        ButtonSFX.GetComponent<AudioSource>().Play();
        SceneManager.LoadSceneAsync("Feria_LVL2");
    }
    public void OnClickCap2_3()
    {
        ButtonSFX.GetComponent<AudioSource>().Play();
        SceneManager.LoadSceneAsync("Feria_LVL3");
    }
    public void OnClickCap2_4()
    {
        ButtonSFX.GetComponent<AudioSource>().Play();
        SceneManager.LoadSceneAsync("Feria_LVL4");
    }
    public void OnClickCap2_5()
    {
        ButtonSFX.GetComponent<AudioSource>().Play();
        SceneManager.LoadSceneAsync("Feria_LVL5");
    }
    public void OnClickCap2_6()
    {
        ButtonSFX.GetComponent<AudioSource>().Play();
        SceneManager.LoadSceneAsync("Feria_LVL6");
    }
    public void OnClickCap2_7()
    {
        ButtonSFX.GetComponent<AudioSource>().Play();
        SceneManager.LoadSceneAsync("Feria_LVL7");
    }
    public void OnClickCap2_8()
    {
        ButtonSFX.GetComponent<AudioSource>().Play();
        SceneManager.LoadSceneAsync("Feria_LVL8");
    }
    public void OnClickCap2_9()
    {
        ButtonSFX.GetComponent<AudioSource>().Play();
        SceneManager.LoadSceneAsync("Feria_LVL9");
    }

    //Castillo
    public void OnClickCap3_1()
    {
        ButtonSFX.GetComponent<AudioSource>().Play();
        SceneManager.LoadSceneAsync("Castillo_LVL1");
    }
    public void OnClickCap3_2()
    {
        ButtonSFX.GetComponent<AudioSource>().Play();
        SceneManager.LoadSceneAsync("Castillo_LVL2");
    }
    public void OnClickCap3_3()
    {
        ButtonSFX.GetComponent<AudioSource>().Play();
        SceneManager.LoadSceneAsync("Castillo_LVL3");
    }
    public void OnClickCap3_4()
    {
        ButtonSFX.GetComponent<AudioSource>().Play();
        SceneManager.LoadSceneAsync("Castillo_LVL4");
    }
    public void OnClickCap3_5()
    {
        ButtonSFX.GetComponent<AudioSource>().Play();
        SceneManager.LoadSceneAsync("Castillo_LVL5");
    }
    public void OnClickCap3_6()
    {
        ButtonSFX.GetComponent<AudioSource>().Play();
        SceneManager.LoadSceneAsync("Castillo_LVL6");
    }
    public void OnClickCap3_7()
    {
        ButtonSFX.GetComponent<AudioSource>().Play();
        SceneManager.LoadSceneAsync("Castillo_LVL7");
    }
    public void OnClickCap3_8()
    {
        ButtonSFX.GetComponent<AudioSource>().Play();
        SceneManager.LoadSceneAsync("Castillo_LVL8");
    }
    public void OnClickCap3_9()
    {
        ButtonSFX.GetComponent<AudioSource>().Play();
        SceneManager.LoadSceneAsync("Castillo_LVL9");
    }

}
