/*
 * Checks the menu scripts: each test builds objects with the inherited and statically imported
 * helpers, runs Engine.Frame(Paso) so new scripts get their first frame and any requested scene
 * load takes effect, then asserts on popups, animator states, audio sources, Escena and
 * PlayerPrefs. The selector tests build their own panels with Panel and read them back by child
 * index through Activo, so Panel's index layout is what ControladorBotones is checked against.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Taberna;

/// <summary>Main menu, level selector, selector progress, splash, persistent objects, save.</summary>
public class MenuTests : Prueba
{
    /// <summary>
    /// Adds MainMenu_Man to a new object named Menu and runs one frame, so its first-frame setup of
    /// animMus and animSfx has run before a test reads them.
    /// </summary>
    static MainMenu_Man NuevoMenu()
    {
        MainMenu_Man menu = Script<MainMenu_Man>("Menu");
        Engine.Frame(Paso);
        return menu;
    }

    [Fact]
    public void MainMenuOpensPopupsTogglesSoundAndLoadsScenes()
    {
        Menu();
        MainMenu_Man menu = NuevoMenu();
        GameObject sfx = GameObject.Find("ButtonSfx"), musica = GameObject.Find("MusicMenu");
        Assert.Equal("Mus_On", menu.animMus.state);
        Assert.Equal("SFX_On", menu.animSfx.state);

        menu.OnClickPlay();
        Assert.True(menu.PopUp_Play.activeSelf);
        Assert.True(Suena(sfx));
        menu.OnClickCredits();
        menu.OnClickProp();
        menu.OnClickObj();
        menu.OnClickBack();
        Assert.False(menu.PopUp_Play.activeSelf || menu.PopUp_Cred.activeSelf || menu.PopUp_Prop.activeSelf || menu.PopUp_Obj.activeSelf);
        menu.OnClickAgrad();
        Assert.True(menu.PopUp_Agrad.activeSelf);
        menu.OnClickBackAgrad();
        Assert.False(menu.PopUp_Agrad.activeSelf);
        menu.OnClickExitApp();
        Assert.True(menu.PopUp_ExitApp.activeSelf);
        menu.OnClickNo();
        Assert.False(menu.PopUp_ExitApp.activeSelf);
        menu.ActiveCargar();
        Assert.True(menu.Cargando.activeSelf);

        menu.OnClickMusic();
        Assert.Equal("Mus_Off", menu.animMus.state);
        Assert.False(musica.GetComponent<AudioSource>().enabled);
        menu.OnClickMusic();
        Assert.Equal("Mus_On", menu.animMus.state);
        Assert.True(musica.GetComponent<AudioSource>().enabled);

        // OnClickSi confirms the exit dialog; Application.Quit only sets quitRequested, so the
        // test keeps running and can still click.
        menu.OnClickSi();
        Assert.True(Application.quitRequested);
        menu.OnClickTuto();
        Engine.Frame(Paso);
        Assert.Equal("TutoLvl1", Escena);
        NuevoMenu().OnClickNewGame();
        Engine.Frame(Paso);
        Assert.Equal("Selector_de_Niveles", Escena);
    }

    [Fact]
    public void MenuTogglesAlignWithSourcesAlreadyOffAndTurnThemOnAtTheNextClick()
    {
        MenuSilenciado();
        GameObject sfx = GameObject.Find("ButtonSfx"), musica = GameObject.Find("MusicMenu");
        MainMenu_Man menu = NuevoMenu();
        // MenuSilenciado leaves both sources disabled, and the menu's first frame carries that
        // into its toggles, so they start Off instead of On.
        Assert.Equal("SFX_Off", menu.animSfx.state);
        Assert.Equal("Mus_Off", menu.animMus.state);

        menu.OnClickSFX();
        Assert.Equal("SFX_On", menu.animSfx.state);
        Assert.True(sfx.GetComponent<AudioSource>().enabled);
        menu.OnClickMusic();
        Assert.True(musica.GetComponent<AudioSource>().enabled);
        menu.OnClickSFX();
        Assert.Equal("SFX_Off", menu.animSfx.state);
        Assert.False(sfx.GetComponent<AudioSource>().enabled);
    }

    [Fact]
    public void LevelSelectorLoadsEveryLevelAndTheMenu()
    {
        Menu();
        string[] areas = { "Taberna", "Feria", "Castillo" };
        // Walks all 27 buttons by building the method name, e.g. area 2 and nivel 4 call
        // OnClickCap2_4 and must load Feria_LVL4; a new selector is added each pass because the
        // previous load ended the old one.
        for (int area = 1; area <= 3; area++)
            for (int nivel = 1; nivel <= 9; nivel++)
            {
                SelLvl_Man selector = Script<SelLvl_Man>("Selector");
                Engine.Frame(Paso);
                // The click sound is stopped first so that Suena afterwards proves this click
                // played it.
                GameObject.Find("ButtonSfx").GetComponent<AudioSource>().Stop();
                typeof(SelLvl_Man).GetMethod("OnClickCap" + area + "_" + nivel).Invoke(selector, null);
                Assert.True(Suena(GameObject.Find("ButtonSfx")));
                Engine.Frame(Paso);
                Assert.Equal(areas[area - 1] + "_LVL" + nivel, Escena);
            }
        SelLvl_Man ultimo = Script<SelLvl_Man>("Selector");
        Engine.Frame(Paso);
        ultimo.OnClickBack1();
        Engine.Frame(Paso);
        Assert.Equal("MenuPrincipal", Escena);
    }

    /// <summary>Un panel del selector: hijos 0–8 los botones con sus tres estrellas, 11–19 los candados, 20 la capa con el texto de cascos.</summary>
    static GameObject Panel(string nombre)
    {
        GameObject panel = Objeto(nombre, 0, 0);
        // Children 9 and 10 stay empty so the padlocks land at 11–19; every child except 20 starts
        // active and every star hidden, so whatever the selector changes is its own doing.
        for (int i = 0; i < 21; i++)
        {
            GameObject hijo = Objeto(nombre + i, 0, 0, "Untagged", panel);
            for (int e = 0; i < 9 && e < 3; e++) Objeto("Estrella", 0, 0, "Untagged", hijo).SetActive(false);
            for (int e = 0; i == 20 && e < 3; e++) Objeto("Texto", 0, 0, "Untagged", hijo).AddComponent<Text>();
            hijo.SetActive(i != 20);
        }
        return panel;
    }

    /// <summary>
    /// The panels are assigned before the frame in which the controller first runs; any PlayerPrefs
    /// a test wants read must be set before calling this.
    /// </summary>
    static ControladorBotones Selector()
    {
        var c = Objeto("Selector", 0, 0).AddComponent<ControladorBotones>();
        c.botonesTaberna = Panel("Taberna");
        c.botonesFeria = Panel("Feria");
        c.botonesCastillo = Panel("Castillo");
        Engine.Frame(Paso);
        return c;
    }

    /// <summary>
    /// Follows the child indices from the panel and returns the last one's own flag, e.g. Activo(p,
    /// 8, 1) is star 1 of button 8; parents' flags are not considered.
    /// </summary>
    static bool Activo(GameObject panel, params int[] camino)
    {
        Transform t = panel.transform;
        foreach (int i in camino) t = t.GetChild(i);
        return t.gameObject.activeSelf;
    }

    [Fact]
    public void SelectorShowsSavedStarsAndOpensAreasByHelmets()
    {
        // A level saved as n is checked at star n − 1: Taberna_LVL9 = 2 shows star 1 of button 8,
        // Feria_LVL9 = 3 star 2. With 30 helmets both later areas are open.
        PlayerPrefs.SetInt("Taberna_LVL1", 1);
        PlayerPrefs.SetInt("Taberna_LVL9", 2);
        PlayerPrefs.SetInt("Feria_LVL9", 3);
        PlayerPrefs.SetInt("Castillo_LVL9", 1);
        PlayerPrefs.SetInt("cantidadCascos", 30);
        ControladorBotones c = Selector();
        Assert.True(Activo(c.botonesTaberna, 0, 0));
        Assert.False(Activo(c.botonesTaberna, 11));
        Assert.True(Activo(c.botonesTaberna, 8, 1));
        Assert.False(Activo(c.botonesTaberna, 19));
        Assert.True(Activo(c.botonesTaberna, 12));
        Assert.False(Activo(c.botonesFeria, 11) || Activo(c.botonesCastillo, 11));
        Assert.True(Activo(c.botonesFeria, 8, 2));
        Assert.False(Activo(c.botonesFeria, 19));
        Assert.True(Activo(c.botonesCastillo, 8, 0));
        Assert.False(Activo(c.botonesFeria, 20) || Activo(c.botonesCastillo, 20));

        Engine.Reset();
        // With 14 helmets Feria and Castillo both stay closed: layer 20 shows, padlock 11 stays,
        // and the layer's third text reads "4".
        PlayerPrefs.SetInt("cantidadCascos", 14);
        c = Selector();
        foreach (GameObject area in new[] { c.botonesFeria, c.botonesCastillo })
        {
            Assert.True(Activo(area, 20));
            Assert.True(Activo(area, 11));
            Assert.Equal("4", area.transform.GetChild(20).GetChild(2).GetComponent<Text>().text);
        }
    }

    [Fact]
    public void FeriaOpensAtFifteenHelmetsWhileCastilloStaysLocked()
    {
        // At 15 helmets Feria opens, hiding padlocks 11 and 12 and layer 20, and its saved level 2
        // shows star 1; Castillo still shows its layer, now with "5".
        PlayerPrefs.SetInt("Feria_LVL2", 2);
        PlayerPrefs.SetInt("cantidadCascos", 15);
        ControladorBotones c = Selector();
        Assert.False(Activo(c.botonesFeria, 11) || Activo(c.botonesFeria, 12) || Activo(c.botonesFeria, 20));
        Assert.True(Activo(c.botonesFeria, 1, 1));
        Assert.True(Activo(c.botonesCastillo, 20));
        Assert.Equal("5", c.botonesCastillo.transform.GetChild(20).GetChild(2).GetComponent<Text>().text);
    }

    [Fact]
    public void SplashFadesOutAfterFiveSecondsAndLoadsItsSceneThreeLater()
    {
        // Frames add up: no state by 5 s, "Fade Out" by 5.1 s, no load by 7.9 s, MenuPrincipal by
        // 8.2 s; Escena is empty before any load.
        GameObject splash = Objeto("Splash", 0, 0);
        Animator animator = splash.AddComponent<Animator>();
        splash.AddComponent<Fades>().scene = "MenuPrincipal";
        Frames(5f);
        Assert.Null(animator.state);
        Frames(0.1f);
        Assert.Equal("Fade Out", animator.state);
        Frames(2.8f);
        Assert.Equal("", Escena);
        Frames(0.3f);
        Assert.Equal("MenuPrincipal", Escena);
    }

    [Fact]
    public void MenuSoundsSurviveSceneLoadsAndASecondMusicDestroysItself()
    {
        Menu();
        GameObject musica = GameObject.Find("MusicMenu");
        // A plain object is not persistent, so after the load it is destroyed and compares equal
        // to null, while ButtonSfx and the very same MusicMenu instance are still found.
        GameObject escena = Objeto("DeLaEscena", 0, 0);
        UnityEngine.SceneManagement.SceneManager.LoadScene("Selector_de_Niveles");
        Engine.Frame(Paso);
        Assert.True(escena == null);
        Assert.True(GameObject.Find("ButtonSfx") != null);
        Assert.Same(musica, GameObject.Find("MusicMenu"));

        Sonido("MusicMenu").AddComponent<BGSoundScript>();
        Engine.Frame(Paso);
        Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), go => go.name == "MusicMenu");
        Assert.Same(musica, GameObject.Find("MusicMenu"));
    }

    [Fact]
    public void SaveButtonWritesThePrefsToDisk()
    {
        PlayerPrefs.SetInt("Taberna_LVL4", 2);
        Script<Guardado>().guardarData();
        // Assigning file its own value drops the in-memory values, so GetInt rereads the file and
        // finds 2 only if guardarData wrote it.
        PlayerPrefs.file = PlayerPrefs.file;
        Assert.Equal(2, PlayerPrefs.GetInt("Taberna_LVL4"));
    }
}
