/*
 * Plays and checks levels through the shared helpers: Construir gives a Taberna with a level's
 * objects, Jugar plays one as a player would, and Salida builds only the exit zone with chosen
 * clock and route values so the result rules can be tested directly. Time passes through Frames
 * and Engine.Frame(Paso), so durations in the asserts are seconds of game time, with margins of a
 * few tenths for the frame step. Results are read from the scripts' static fields and from
 * PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Taberna;

/// <summary>The level clock, in-level controls, navigation and the result.</summary>
public class NivelTests : Prueba
{
    [Fact]
    public void LevelClockStartsFrozenThenCountsDownTurnsYellowRedAndEndsInOneDefeat()
    {
        Menu();
        Taberna t = Construir("Taberna_LVL3");
        // Taberna_LVL3 uses compensation 6 and an 80 s clock; with the menu's sounds present the
        // level waits frozen behind CapaST, so a second of frames leaves the clock at 80.
        Assert.Equal(6, ActivateDesempñeoW.compensacion);
        Assert.Equal(0, Time.timeScale);
        Assert.True(t.ui.CapaST.activeSelf);
        Assert.False(Suena(GameObject.Find("MusicMenu")));
        Frames(1);
        Assert.Equal("80", t.Reloj);

        t.ui.OnPlayStLevel();
        Assert.Equal(1, Time.timeScale);
        Assert.True(Suena(t.musicaNivel));
        // From 80 s the clock turns yellow between 39.9 and 40.1 s of play, red between 59.9 and
        // 60.1 s, and the defeat shows only between 79.9 and 80.2 s.
        Frames(39.9f);
        Assert.NotEqual(Color.yellow, t.ui.Relojito.color);
        Frames(0.2f);
        Assert.Equal(Color.yellow, t.ui.Relojito.color);
        Frames(19.8f);
        Assert.Equal(Color.yellow, t.ui.Relojito.color);
        Frames(0.2f);
        Assert.Equal(Color.red, t.ui.Relojito.color);
        Frames(19.8f);
        Assert.False(t.ui.DerrotaS.activeSelf);
        Frames(0.3f);
        Assert.True(Suena(t.derrota));
        Assert.True(t.ui.DerrotaS.activeSelf && t.ui.condicion2.activeSelf);
        Assert.False(Suena(t.musicaNivel));
        Assert.Equal(0, Time.timeScale);

        // Stopping the defeat sound and running another second shows the defeat is not started
        // again.
        t.derrota.GetComponent<AudioSource>().Stop();
        Frames(1);
        Assert.False(Suena(t.derrota));
    }

    [Fact]
    public void WithoutTheMenuSoundsTheLevelStartsAtOnce()
    {
        // Without Menu() there is no start layer: timeScale is already 1 and Taberna_LVL1's 60 s
        // clock reads 59 after one second.
        Taberna t = Construir();
        Assert.Equal(1, Time.timeScale);
        Assert.False(t.ui.CapaST.activeSelf);
        Frames(1);
        Assert.Equal("59", t.Reloj);

        // Pausa y botones de sonido sin los sonidos del menú.
        t.ui.OnClickPause();
        Assert.True(t.ui.Pop_UpPausa.activeSelf);
        t.ui.SfxContainer.SetActive(true);
        t.ui.OnClickSFX();
        Assert.False(t.ui.SfxContainer.activeSelf);
        t.ui.OnClickMusic();
        t.ui.OnClickMusic();
        Assert.Equal("Mus_On", t.ui.MusicMenu_.state);
        Assert.True(Suena(t.musicaNivel));
    }

    [Fact]
    public void SceneNameSetsTimeAndCompensation()
    {
        var niveles = new (string escena, float tiempo, int compensacion)[]
        {
            ("Taberna_LVL4", 90, 6), ("Taberna_LVL5", 100, 8), ("Feria_LVL1", 60, 8),
            ("Castillo_LVL7", 120, 6), ("Castillo_LVL8", 130, 8), ("Castillo_LVL9", 140, 8),
        };
        // Each pass loads the scene and runs a frame before adding TiemposNiveles, which then
        // reads the active scene name on the next frame, e.g. Castillo_LVL9 gives tiempo 140 and
        // compensacion 8.
        foreach (var n in niveles)
        {
            SceneManager.LoadScene(n.escena);
            Engine.Frame(Paso);
            Script<TiemposNiveles>();
            Engine.Frame(Paso);
            Assert.Equal(n.tiempo, UI_Ingame_Manager.tiempo);
            Assert.Equal(n.compensacion, ActivateDesempñeoW.compensacion);
        }
    }

    [Fact]
    public void PauseSoundMusicAndTimePanelButtons()
    {
        Menu();
        Taberna t = Construir();
        t.ui.OnPlayStLevel();
        GameObject sfx = GameObject.Find("ButtonSfx"), menu = GameObject.Find("MusicMenu");
        sfx.GetComponent<AudioSource>().Stop();
        t.ui.OnClickPause();
        Assert.Equal(0, Time.timeScale);
        Assert.True(t.ui.Pop_UpPausa.activeSelf);
        Assert.True(Suena(sfx));
        t.ui.OnClickReanu();
        Assert.Equal(1, Time.timeScale);
        Assert.False(t.ui.Pop_UpPausa.activeSelf);

        t.ui.SfxContainer.SetActive(true);
        t.ui.OnClickSFX();
        Assert.Equal("SFX_Off", t.ui.ButtonSonud.state);
        Assert.False(sfx.GetComponent<AudioSource>().enabled || t.ui.SfxContainer.activeSelf);
        t.ui.OnClickSFX();
        Assert.Equal("SFX_On", t.ui.ButtonSonud.state);
        Assert.True(sfx.GetComponent<AudioSource>().enabled && t.ui.SfxContainer.activeSelf);

        // Music controls the level and menu sources together; the level music is stopped before
        // the second click, so Suena shows that click restarted it, while the menu music is only
        // re-enabled, not played.
        t.ui.OnClickMusic();
        Assert.Equal("Mus_Off", t.ui.MusicMenu_.state);
        Assert.False(t.musicaNivel.GetComponent<AudioSource>().enabled || menu.GetComponent<AudioSource>().enabled);
        t.musicaNivel.GetComponent<AudioSource>().Stop();
        t.ui.OnClickMusic();
        Assert.Equal("Mus_On", t.ui.MusicMenu_.state);
        Assert.True(t.musicaNivel.GetComponent<AudioSource>().enabled && menu.GetComponent<AudioSource>().enabled);
        Assert.True(Suena(t.musicaNivel));
        Assert.False(Suena(menu));

        t.ui.tiempoTotal.SetActive(true);
        t.ui.OnSigTime();
        Assert.True(!t.ui.tiempoTotal.activeSelf && t.ui.tiempoCrearRuta.activeSelf);
        t.ui.OnSigTime();
        Assert.True(!t.ui.tiempoCrearRuta.activeSelf && t.ui.tiempoUbicarDrag.activeSelf);
        t.ui.OnSigTime();
        Assert.True(t.ui.tiempoTotal.activeSelf && !t.ui.tiempoUbicarDrag.activeSelf);
    }

    [Fact]
    public void FirstPauseAlignsTheLevelTogglesWithSourcesAlreadyOff()
    {
        MenuSilenciado();
        GameObject sfx = GameObject.Find("ButtonSfx"), menu = GameObject.Find("MusicMenu");
        Taberna t = Construir();
        // With the menu sources already off, the level music starts disabled and the first pause
        // sets both toggles to Off, so one click turns each back on.
        Assert.False(t.musicaNivel.GetComponent<AudioSource>().enabled);
        t.ui.OnPlayStLevel();
        t.ui.OnClickPause();
        Assert.Equal("Mus_Off", t.ui.MusicMenu_.state);
        Assert.Equal("SFX_Off", t.ui.ButtonSonud.state);

        t.ui.OnClickMusic();
        Assert.Equal("Mus_On", t.ui.MusicMenu_.state);
        Assert.True(t.musicaNivel.GetComponent<AudioSource>().enabled && menu.GetComponent<AudioSource>().enabled);
        t.ui.OnClickSFX();
        Assert.Equal("SFX_On", t.ui.ButtonSonud.state);
        Assert.True(sfx.GetComponent<AudioSource>().enabled);
    }

    [Fact]
    public void ExitReplayAndNextLevel()
    {
        Menu();
        Taberna t = Construir("Taberna_LVL2");
        t.ui.OnPlayStLevel();
        Frames(2);
        // Two seconds into Taberna_LVL2 cantT1 is 2; exiting sets the static clock back to 60 and
        // both counters to 0 before the load, and the old manager is gone one frame later.
        Assert.Equal(2, AlmNumMesas.cantT1);
        t.ui.OnExitButton();
        Assert.Equal(60, UI_Ingame_Manager.tiempo);
        Assert.Equal(0, AlmNumMesas.cantT1 + AlmNumMesas.cantT2);
        Assert.True(t.ui.PantallaCarga.activeSelf);
        Engine.Frame(Paso);
        Assert.Equal("MenuPrincipal", Escena);
        Assert.True(t.manager == null);

        t = Construir("Taberna_LVL2");
        t.ui.OnPlayStLevel();
        t.ui.OnClickPause();
        t.ui.OnReplayButton();
        Assert.Equal(1, Time.timeScale);
        Engine.Frame(Paso);
        Assert.Equal("Taberna_LVL2", Escena);
        Assert.True(t.manager == null);

        t = Construir("Taberna_LVL2");
        t.ui.NextLVL();
        Assert.True(t.ui.PantallaCarga.activeSelf);
        Assert.Equal(60, UI_Ingame_Manager.tiempo);
        Assert.Equal(0, AlmNumMesas.cantT1 + AlmNumMesas.cantT2);
        Engine.Frame(Paso);
        Assert.Equal("Taberna_LVL3", Escena);
    }

    [Fact]
    public void NextLevelTakesOneStepAndChangesArea()
    {
        var pasos = new[] { ("Taberna_LVL9", "Feria_LVL1"), ("Feria_LVL4", "Feria_LVL5"), ("Feria_LVL9", "Castillo_LVL1"), ("Castillo_LVL9", "MenuPrincipal") };
        foreach (var (desde, hasta) in pasos)
        {
            SceneManager.LoadScene(desde);
            Engine.Frame(Paso);
            Script<UI_Ingame_Manager>().NextLVL();
            Engine.Frame(Paso);
            Assert.Equal(hasta, Escena);
        }
    }

    /// <summary>
    /// Juega el nivel como el ejemplo: Hink, las dos mesas, la ruta por la fila 2 (o con un rodeo por las
    /// filas 0 y 4, ocho casillas más) y Play. Sin nivel, abre el menú y construye Taberna_LVL1.
    /// </summary>
    public static Taberna Jugar(Taberna t = null, bool rodeo = false)
    {
        if (t == null)
        {
            Menu();
            t = Construir();
        }
        t.ui.OnPlayStLevel();
        t.seleccion.OnClickHink();
        t.UbicarMesas();
        t.ui.OnRouteButton();
        // The detour presses at gPunto1 and drags through the corners; the dips to row 0 between x
        // 0 and 2 and to row 4 between x 7 and 9 each add two cells out and two back.
        if (!rodeo) t.DibujarRuta();
        else
        {
            Apretar(t.seleccion.gPunto1.position);
            foreach (var (x, y) in new[] { (0, 2), (0, 0), (2, 0), (2, 2), (7, 2), (7, 4), (9, 4), (9, 2) }) Mover(new Vector3(x, y, 0));
            Soltar();
        }
        Frames(1.5f);
        t.ui.OnPlayButton();
        return t;
    }

    /// <summary>Frames hasta la ventana de resultado; devuelve los segundos que pasaron.</summary>
    static float HastaElResultado(Taberna t)
    {
        int frames = 0;
        // Stops after 600 frames so a result that never appears fails the assert instead of
        // looping; the seconds returned are frames × Paso, counted only from this call.
        for (; frames < 600 && !t.desempeno.desempeño_PopUp.activeSelf; frames++) Engine.Frame(Paso);
        Assert.True(t.desempeno.desempeño_PopUp.activeSelf);
        return frames * Paso;
    }

    [Fact]
    public void CleanLevelWinsThreeHelmetsAndSavesThem()
    {
        Taberna t = Jugar();
        HastaElResultado(t);
        ActivateDesempñeoW d = t.desempeno;
        Assert.True(Suena(t.victoria));
        Assert.False(Suena(t.musicaNivel));
        // The straight route gives 96% space and 12.00 m for Hink; times print with f0 and "
        // segs", and the placement time is what was spent from the 60 s clock.
        Assert.Equal("96%", d.space.text);
        Assert.Equal("12.00 m", d.textDistanciaHink.text);
        Assert.Equal(Hink_IA.tiempoHink.ToString("f0") + " segs", d.textTiempoHink.text);
        Assert.Equal("No limpió.", d.textTiempoGrold.text);
        Assert.Equal(UI_Ingame_Manager.tiempoDesdePlay.ToString("f0") + " segs", d.totalTime.text);
        Assert.Equal(UI_Ingame_Manager.tiempoDesdeRuta.ToString("f0") + " segs", d.tiempoRuta.text);
        Assert.Equal((60 - UI_Ingame_Manager.tiempo).ToString("f0") + " segs", d.tiempoUbicacionMesas.text);
        Assert.True(d.casco3.activeSelf);
        Assert.False(d.Derrota.activeSelf);
        Assert.Equal(0, Time.timeScale);
        // Reassigning file rereads the file, proving the 3 helmets were saved and the total is 3.
        PlayerPrefs.file = PlayerPrefs.file;
        Assert.Equal(3, PlayerPrefs.GetInt("Taberna_LVL1"));
        Assert.Equal(3, PlayerPrefs.GetInt("cantidadCascos"));
    }

    [Fact]
    public void ReplayAndNextLevelStartTheGoblinClocksAgain()
    {
        // La ventana de resultado muestra el tiempo que Hink caminó en esta partida.
        void MuestraEstaPartida(Taberna jugada)
        {
            // caminado counts only frames after Jugar returned, so the shown Hink time falls
            // within a second of it only if Hink's clock restarted at this Play.
            float caminado = HastaElResultado(jugada);
            Assert.InRange(float.Parse(jugada.desempeno.textTiempoHink.text.Replace(" segs", "")), caminado - 1, caminado + 1);
        }

        Menu();
        Taberna t = Jugar(Construir(), true);
        MuestraEstaPartida(t);

        t.ui.OnReplayButton();
        Engine.Frame(Paso);
        t = Jugar(Construir());
        MuestraEstaPartida(t);

        t.ui.NextLVL();
        Engine.Frame(Paso);
        MuestraEstaPartida(Jugar(Construir("Taberna_LVL2"), true));
    }

    /// <summary>La salida de un nivel con Hink afuera: usado segundos del reloj y sombras casillas de ruta.</summary>
    static ActivateDesempñeoW Salida(float usado, int sombras, out GameObject hink)
    {
        SceneManager.LoadScene("Taberna_LVL1");
        Engine.Frame(Paso);
        // The statics are set after the load has run, and Hink starts at x −3 outside the zone, so
        // half a second passes with no result; tests then move Hink to the origin.
        ActivateDesempñeoW.compensacion = 6;
        UI_Ingame_Manager.tiempoNivel = 60;
        UI_Ingame_Manager.tiempo = 60 - usado;
        Hink_IA.distanciaHink = sombras;
        var d = Cuerpo("ZonaSalida", 0, 0, true).AddComponent<ActivateDesempñeoW>();
        d.SFX_victory = Sonido("SFX_victory");
        d.SFX_derrota = Sonido("SFX_derrota");
        d.MusicLVL = Sonido("MusicLVL");
        Engine.FillBlanks(d);
        hink = Cuerpo("Hink", -3, 0);
        Frames(0.5f);
        return d;
    }

    static int Cascos(ActivateDesempñeoW d) { return d.casco3.activeSelf ? 3 : d.casco2.activeSelf ? 2 : d.casco1.activeSelf ? 1 : 0; }

    [Fact]
    public void HelmetsFollowTimeAndSpaceThresholds()
    {
        // With compensacion 6 and a 60 s clock the cases mark the edges: three helmets up to 30 s
        // used and 17 sombras, two up to 40 s and 27, else one; e.g. 30 s with 18 gives two.
        var casos = new (float usado, int sombras, int cascos)[] { (30, 17, 3), (30, 18, 2), (31, 0, 2), (40, 27, 2), (40, 28, 1), (41, 0, 1) };
        foreach (var c in casos)
        {
            Engine.Reset();
            ActivateDesempñeoW d = Salida(c.usado, c.sombras, out GameObject hink);
            hink.transform.position = new Vector3(0, 0, 0);
            Frames(0.1f);
            Assert.Equal(c.cascos, Cascos(d));
        }
    }

    [Fact]
    public void OnlyAnImprovementIsSavedAndTheTotalIsRebuiltFromEveryLevel()
    {
        PlayerPrefs.SetInt("Taberna_LVL1", 2);
        PlayerPrefs.SetInt("Castillo_LVL9", 3);
        PlayerPrefs.SetInt("cantidadCascos", 40);
        ActivateDesempñeoW d = Salida(41, 0, out GameObject hink);
        // cantidadCascos is already 5 before Hink arrives: the saved 40 is replaced by the sum
        // over levels, 2 + 3; a one-helmet result then leaves both the saved 2 and the total
        // alone.
        Assert.Equal(5, PlayerPrefs.GetInt("cantidadCascos"));
        hink.transform.position = new Vector3(0, 0, 0);
        Frames(0.1f);
        Assert.Equal(1, Cascos(d));
        Assert.Equal(2, PlayerPrefs.GetInt("Taberna_LVL1"));
        Assert.Equal(5, PlayerPrefs.GetInt("cantidadCascos"));

        Engine.Reset();
        // The saved values outlast Engine.Reset; 20 s used gives 3 helmets, which replaces 2, and
        // the total becomes 3 + 3 = 6, read back from the file.
        d = Salida(20, 0, out hink);
        hink.transform.position = new Vector3(0, 0, 0);
        Frames(0.1f);
        Assert.Equal(3, Cascos(d));
        PlayerPrefs.file = PlayerPrefs.file;
        Assert.Equal(3, PlayerPrefs.GetInt("Taberna_LVL1"));
        Assert.Equal(6, PlayerPrefs.GetInt("cantidadCascos"));
    }

    [Fact]
    public void ADirtyTableLeftIsADefeatDecidedOnceAfterEveryGoblinIsIn()
    {
        ActivateDesempñeoW d = Salida(20, 5, out GameObject hink);
        // MesaT2 is not tagged MesaLimpia, and the result still waits for Hink, then comes as a
        // defeat with condicion shown.
        GameObject mesa = Cuerpo("MesaT2", 5, 5);
        Frames(1);
        Assert.False(d.Derrota.activeSelf || d.desempeño_PopUp.activeSelf);
        hink.transform.position = new Vector3(0, 0, 0);
        Frames(0.1f);
        Assert.True(d.Derrota.activeSelf && d.condicion.activeSelf);
        Assert.True(Suena(d.SFX_derrota));
        Assert.False(Suena(d.MusicLVL));
        Assert.Equal(0, Time.timeScale);

        // Retagging the table and waiting shows the outcome is decided once: no result window, no
        // second defeat sound, and nothing saved for Taberna_LVL1.
        mesa.tag = "MesaLimpia";
        d.SFX_derrota.GetComponent<AudioSource>().Stop();
        Frames(0.5f);
        Assert.False(d.desempeño_PopUp.activeSelf || Suena(d.SFX_derrota));
        Assert.Equal(0, PlayerPrefs.GetInt("Taberna_LVL1"));
    }
}
