/*
 * Drives the three tutorial scenes. Tutorial<T> goes to the main menu, loads the scene and
 * attaches the tutorial script with its sounds, and each test then calls the button handlers in
 * the order a player would. The assertions check which hint panels, popups and sounds are active
 * and which scene loads next. Timed steps are checked on both sides of their threshold: just under
 * it nothing has changed, and just past it the change must have happened. HinkLlevaA, SacarMesa
 * and Fin wrap the scene-change trigger, the tray count and the tutorial 3 ending.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Taberna;

/// <summary>The three tutorials.</summary>
public class TutorialTests : Prueba
{
    /// <summary>
    /// The menu is loaded first, so each tutorial starts from the state the menu leaves behind. A
    /// scene load takes effect on the next frame, which is why Paso runs before the script is
    /// attached.
    /// </summary>
    static T Tutorial<T>(string escena) where T : MonoBehaviour
    {
        Menu();
        SceneManager.LoadScene(escena);
        Engine.Frame(Paso);
        // The tutorial object is placed at (-30, -30), clear of the bodies the tests put near the
        // origin and at (8, 8).
        T tu = Objeto("Tutorial", -30, -30).AddComponent<T>();
        foreach (string campo in new[] { "MusicET1", "SfxAmbientacion", "SfxAmbiente" })
            if (typeof(T).GetField(campo) != null) typeof(T).GetField(campo).SetValue(tu, Sonido(campo));
        Engine.FillBlanks(tu);
        // PjComponentController is added disabled so the tests can see OnPlayButton enable it.
        tu.gameObject.AddComponent<PjComponentController>().enabled = false;
        Engine.FillBlanks(tu.GetComponent<PjComponentController>());
        Engine.Frame(Paso);
        return tu;
    }

    /// <summary>Hink entra al disparador T: se ve la pantalla de carga y se carga la escena.</summary>
    static void HinkLlevaA<T>(string escena) where T : MonoBehaviour
    {
        // The trigger and Hink both sit at (8, 8), so they overlap on the first frame. The loading
        // screen shows after that frame, and the scene is expected to change on the frame after.
        T disparador = Cuerpo("Cambio", 8, 8, true).AddComponent<T>();
        Engine.FillBlanks(disparador);
        Cuerpo("Hink", 8, 8);
        Engine.Frame(Paso);
        Assert.True(((GameObject)typeof(T).GetField("pantallaCarga").GetValue(disparador)).activeSelf);
        Engine.Frame(Paso);
        Assert.Equal(escena, Escena);
    }

    /// <summary>Una mesa apoyada en la bandeja cuenta 1 y, al sacarla, 0.</summary>
    static void SacarMesa(string tag, UnityEngine.UI.Text texto)
    {
        // At x 0.2, the table overlaps the tray at the origin and counts 1. Moved to x 3, it is
        // out and the count drops to 0.
        GameObject mesa = Cuerpo(tag, 0.2f, 0);
        Frames(0.1f);
        Assert.Equal("1", texto.text);
        mesa.transform.position = new Vector3(3, 0, 0);
        Frames(0.1f);
        Assert.Equal("0", texto.text);
    }

    [Fact]
    public void Tutorial1GuidesThroughHintsTablesRouteAndPlayToTutorial2()
    {
        Tutorial1 tu = Tutorial<Tutorial1>("TutoLvl1");
        tu.OnPlayStLevel();
        Assert.True(tu.Jiff1.activeSelf && Suena(tu.MusicET1));
        tu.OnSiguiente();
        Assert.True(!tu.Jiff1.activeSelf && tu.Jiff2.activeSelf && tu.MarcoTimer.activeSelf);
        tu.OnSiguiente2();
        Assert.True(!tu.Jiff2.activeSelf && tu.Jiff3.activeSelf && tu.Mesas.activeSelf && tu.MesaIdle1.activeSelf && tu.MesaIdle2.activeSelf);

        // The tray is wired to the tutorial's own Jiff3, Jiff4 and BotonRuta, so taking the medium
        // table out moves the hints on and reveals the route button.
        MesasTuto bandeja = Cuerpo("Bandeja", 0, 0).AddComponent<MesasTuto>();
        bandeja.Jiff3 = tu.Jiff3;
        bandeja.Jiff4 = tu.Jiff4;
        bandeja.BotonRuta = tu.BotonRuta;
        Engine.FillBlanks(bandeja);
        SacarMesa("MesaT2", bandeja.mt2);
        Assert.True(!tu.Jiff3.activeSelf && tu.Jiff4.activeSelf && tu.BotonRuta.activeSelf && bandeja.MesaMediana.activeSelf);

        // After the waiter is chosen and the route confirmed, the meal is shown, drag is no longer
        // blocked, and the ambience replaces the tutorial music.
        tu.HickMozo();
        Assert.True(tu.Hick.activeSelf && !tu.Jiff4.activeSelf && tu.routeManager.activeSelf);
        tu.OnRouteButton();
        Assert.True(tu.Comiendo.activeSelf && tu.Jiff4.activeSelf && !tu.negarDrag.activeSelf);
        Assert.True(Suena(tu.SfxAmbientacion) && !Suena(tu.MusicET1));
        tu.OnPlayButton();
        Assert.False(tu.routeManager.activeSelf || tu.Dialogo.activeSelf);
        Assert.True(tu.GetComponent<PjComponentController>().enabled && tu.ZonaSalida.activeSelf);

        HinkLlevaA<CambioScena>("TutoLvl2");
    }

    [Fact]
    public void Tutorial1TimersAndTriggersSwapTheHintPanels()
    {
        // Each row gives a script, its delay in seconds, the panel it must close, and the panels
        // it must open. For example, Cambio2 closes Jiff3 at 8 s and opens Jiff5 and MarcarRuta.
        // TiempoBoton closes nothing.
        var pasos = new (Type script, float segundos, string antes, string[] despues)[]
        {
            (typeof(Cambio2), 8, "Jiff3", new[] { "Jiff5", "MarcarRuta" }),
            (typeof(Cambio8), 5, "Jiff6", new[] { "Jiff7" }),
            (typeof(Cambio3), 8, "Jiff7", new[] { "Jiff8" }),
            (typeof(Cambio4), 8, "Jiff8", new[] { "Jiff9", "MarcoTiempo" }),
            (typeof(Cambio5), 8, "Jiff9", new[] { "Jiff10" }),
            (typeof(Cambio6), 8, "Jiff10", new[] { "Jiff11", "BotonPlay" }),
            (typeof(TiempoBoton), 3, null, new[] { "BotonSiguiente" }),
        };
        foreach (var p in pasos)
        {
            Engine.Reset();
            var s = (MonoBehaviour)Agregar(Objeto("Paso", 0, 0), p.script);
            Engine.FillBlanks(s);
            // The panel to close is switched on first, so that the script turning it off can be
            // seen.
            GameObject antes = p.antes == null ? null : (GameObject)p.script.GetField(p.antes).GetValue(s);
            antes?.SetActive(true);
            // 0.1 s before the delay, the first panel to open must still be hidden. 0.1 s after,
            // the change must be complete.
            Frames(p.segundos - 0.1f);
            Assert.False(((GameObject)p.script.GetField(p.despues[0]).GetValue(s)).activeSelf, p.script.Name);
            Frames(0.2f);
            Assert.False(antes != null && antes.activeSelf);
            foreach (string campo in p.despues) Assert.True(((GameObject)p.script.GetField(campo).GetValue(s)).activeSelf, campo);
        }

        Engine.Reset();
        // BotonPlayTuto1 shows its play button on its first frame.
        BotonPlayTuto1 boton = Script<BotonPlayTuto1>();
        Assert.False(boton.BotonPlay.activeSelf);
        Engine.Frame(Paso);
        Assert.True(boton.BotonPlay.activeSelf);

        // Each dialogue trigger gets a BlueShade overlapping it. After one frame, Jiff7 is on, and
        // Jiff8 replaces the route button and the waiters.
        LLegadaDialogo llegada = Cuerpo("Llegada", 0, 0).AddComponent<LLegadaDialogo>();
        Engine.FillBlanks(llegada);
        ActivarDialogoTUto1 dialogo = Cuerpo("Dialogo", 3, 0, true).AddComponent<ActivarDialogoTUto1>();
        Engine.FillBlanks(dialogo);
        dialogo.BotonRuta.SetActive(true);
        dialogo.Mozos.SetActive(true);
        Cuerpo("BlueShade", 0.2f, 0);
        Cuerpo("BlueShade", 3.2f, 0);
        Engine.Frame(Paso);
        Assert.True(llegada.Jiff7.activeSelf);
        Assert.True(dialogo.Jiff8.activeSelf && !dialogo.BotonRuta.activeSelf && !dialogo.Mozos.activeSelf);
    }

    [Fact]
    public void TutorialButtonsExitReplayAndToggleTheirPanels()
    {
        Tutorial1 uno = Tutorial<Tutorial1>("TutoLvl1");
        // AlmNumMesas keeps its count in a static field. OnReplayButton is expected to reset it to
        // 0 before Ingame loads.
        Engine.FillBlanks(Cuerpo("Bandeja", 0, 0).AddComponent<MesasTutorialUlti.AlmNumMesas>());
        Cuerpo("MesaT1", 0.2f, 0);
        Frames(0.1f);
        Assert.Equal(1, MesasTutorialUlti.AlmNumMesas.cantT1);
        uno.OnStatsButton();
        Assert.True(uno.desempeño_PopUp.activeSelf && !uno.result_PopUp.activeSelf);
        uno.OnResultButton();
        Assert.True(!uno.desempeño_PopUp.activeSelf && uno.result_PopUp.activeSelf);
        // OnSigTime cycles through three panels: total, route-building time, and drag-placement
        // time. From total, two presses reach the drag panel, and a third returns to total.
        uno.tiempoTotal.SetActive(true);
        uno.OnSigTime();
        uno.OnSigTime();
        Assert.True(!uno.tiempoTotal.activeSelf && !uno.tiempoCrearRuta.activeSelf && uno.tiempoUbicarDrag.activeSelf);
        uno.OnSigTime();
        Assert.True(uno.tiempoTotal.activeSelf && !uno.tiempoUbicarDrag.activeSelf);
        uno.OnExitClick();
        Assert.True(uno.ConfirmExit.activeSelf);
        uno.OnResuExitClick();
        Assert.False(uno.ConfirmExit.activeSelf);
        uno.OnReplayButton();
        Assert.Equal(0, MesasTutorialUlti.AlmNumMesas.cantT1);
        Engine.Frame(Paso);
        Assert.Equal("Ingame", Escena);

        // Exiting tutorial 1 leads to the level selector. Tutorial 2's confirmed exit shows its
        // loading screen and then loads the main menu.
        Tutorial<Tutorial1>("TutoLvl1").OnExitButton();
        Engine.Frame(Paso);
        Assert.Equal("Selector_de_Niveles", Escena);

        Tutorial2 dos = Tutorial<Tutorial2>("TutoLvl2");
        dos.OnCilckSiExit();
        Assert.True(dos.PantallaCarga.activeSelf);
        Engine.Frame(Paso);
        Assert.Equal("MenuPrincipal", Escena);
        Tutorial<Tutorial2>("TutoLvl2").OnExitButton();
        Engine.Frame(Paso);
        Assert.Equal("Selector_de_Niveles", Escena);
    }

    [Fact]
    public void Tutorial2ShowsTheObstacleCountsTablesAndLeadsToTutorial3()
    {
        Tutorial2 tu = Tutorial<Tutorial2>("TutoLvl2");
        // collhink is switched off first so that OnRouteButton can be seen turning it back on.
        tu.collhink.enabled = false;
        tu.OnPlayStLevel();
        Assert.True(tu.Jiff1.activeSelf && tu.obstaculo.activeSelf && Suena(tu.MusicET1));
        tu.OnSiguienteExi();
        Assert.False(tu.Jiff1.activeSelf);
        tu.OnMozo();
        Assert.True(tu.Hick.activeSelf);

        MesasTuto2 bandeja = Cuerpo("Bandeja", 0, 0).AddComponent<MesasTuto2>();
        Engine.FillBlanks(bandeja);
        SacarMesa("MesaT1", bandeja.mt1);

        tu.OnRouteButton();
        Assert.True(tu.routeManager.activeSelf && tu.collhink.enabled && tu.Comiendo.activeSelf && !tu.negarDrag.activeSelf);
        Assert.True(Suena(tu.SfxAmbiente) && !Suena(tu.MusicET1));
        tu.OnPlayButton();
        Assert.False(tu.routeManager.activeSelf);
        Assert.True(tu.GetComponent<PjComponentController>().enabled && tu.ZonaSpawn.activeSelf);

        HinkLlevaA<Scena2>("TutoLvl3");
    }

    [Fact]
    public void Tutorial3ScoresGroldThenEndsWithTheLastHint()
    {
        Tutorial3 tu = Tutorial<Tutorial3>("TutoLvl3");
        // A clock and a scoring trigger at (8, 8). Grold enters the trigger 5 s after play, so the
        // popup must read 5 segs.
        DescontarTuto3 reloj = Script<DescontarTuto3>("Reloj");
        DesempeñoTuto puntaje = Cuerpo("Puntaje", 8, 8, true).AddComponent<DesempeñoTuto>();
        puntaje.SFX_victory = Sonido("SFX_victory");
        puntaje.MusicLVL = Sonido("MusicLVL");
        Engine.FillBlanks(puntaje);
        reloj.gameObject.SetActive(true);
        Engine.Frame(Paso);

        tu.OnRouteButton();
        tu.OnPlayButton();
        Frames(5);
        Cuerpo("Grold", 8, 8);
        Engine.Frame(Paso);
        Assert.Equal("5 segs", puntaje.goblinTime.text);
        // Scoring opens the popup, plays the victory sound, shows the third helmet and sets
        // timeScale to 0. The clock text must stay the same for the next second.
        Assert.True(puntaje.desempeño_PopUp.activeSelf && Suena(puntaje.SFX_victory));
        Assert.True(puntaje.casco3.activeSelf);
        Assert.Equal(0, Time.timeScale);
        string quedan = reloj.Relojito.text;
        Frames(1);
        Assert.Equal(quedan, reloj.Relojito.text);
        Assert.False(DescontarTuto3.activarCronometroGoblinPlay);

        tu.OnExitButton();
        Assert.True(tu.UltimoJiff.activeSelf);
        // UltimoJiff must show JiffFinal between 1.9 and 2.1 s after it starts.
        UltimoJiff ultimo = tu.UltimoJiff.AddComponent<UltimoJiff>();
        Engine.FillBlanks(ultimo);
        Frames(1.9f);
        Assert.False(ultimo.JiffFinal.activeSelf);
        Frames(0.2f);
        Assert.True(ultimo.JiffFinal.activeSelf);
        tu.OnUltimoBoton();
        Assert.True(tu.PantallaCarga.activeSelf);
        Engine.Frame(Paso);
        Assert.Equal("MenuPrincipal", Escena);
    }

    [Fact]
    public void Tutorial3ClockTurnsYellowRedOpensThePopupAtZeroAndReplayStartsItAgain()
    {
        // The clock turns yellow at 30 s and red at 45 s. At 60 s it opens the popup and sets
        // timeScale to 0.
        Tutorial3 tu = Tutorial<Tutorial3>("TutoLvl3");
        DescontarTuto3 reloj = Script<DescontarTuto3>("Reloj");
        Frames(29.9f);
        Assert.NotEqual(Color.yellow, reloj.Relojito.color);
        Frames(0.2f);
        Assert.Equal(Color.yellow, reloj.Relojito.color);
        Frames(14.8f);
        Assert.Equal(Color.yellow, reloj.Relojito.color);
        Frames(0.2f);
        Assert.Equal(Color.red, reloj.Relojito.color);
        Frames(14.8f);
        Assert.False(reloj.desempeño_PopUp.activeSelf);
        Frames(0.2f);
        Assert.True(reloj.desempeño_PopUp.activeSelf);
        Assert.Equal(0, Time.timeScale);

        // Replay restores timeScale 1, and a second later the clock reads 59, so the countdown has
        // started again from its full value.
        tu.OnReplayButton();
        Frames(1);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("59", reloj.Relojito.text.Trim());

        // Sale con el reloj en 0 y vuelve a cargar el tutorial 3: el reloj empieza otra vez.
        Frames(60);
        tu.OnCilckSiExit();
        Engine.Frame(Paso);
        Assert.Equal("MenuPrincipal", Escena);
        // After 60 more seconds, an exit and a reload, the new clock must again read 59 with its
        // popup hidden. Its static state therefore has to start fresh on load.
        Tutorial<Tutorial3>("TutoLvl3");
        reloj = Script<DescontarTuto3>("Reloj");
        Frames(1);
        Assert.Equal("59", reloj.Relojito.text.Trim());
        Assert.False(reloj.desempeño_PopUp.activeSelf);
    }

    /// <summary>El final del tutorial 3 en la zona dada, con sus sonidos y la música del nivel.</summary>
    static DesenpenoTuto3 Fin(GameObject zona)
    {
        // The three sounds are set before FillBlanks, which fills in the remaining references.
        DesenpenoTuto3 fin = zona.AddComponent<DesenpenoTuto3>();
        fin.SFX_victory = Sonido("SFX_victory");
        fin.SFX_derrota = Sonido("SFX_derrota");
        fin.MusicLVL = Sonido("MusicLVL");
        Engine.FillBlanks(fin);
        return fin;
    }

    [Fact]
    public void Tutorial3EndShowsTheTutorialClocksTimes()
    {
        // Grold waits at (3, 0). 8 s pass before the route, 3 s before play, and 4 s after play,
        // so the goblin time must read 4 segs and the total time 15 segs, that is 8 + 3 + 4.
        Tutorial3 tu = Tutorial<Tutorial3>("TutoLvl3");
        Script<DescontarTuto3>("Reloj");
        Caja(tu.ZonaSpawn, 0.5f, 0.5f, true);
        DesenpenoTuto3 fin = Fin(tu.ZonaSpawn);
        GameObject grold = Cuerpo("Grold", 3, 0);
        Frames(8);
        tu.OnRouteButton();
        Frames(3);
        tu.OnPlayButton();
        Frames(4);
        grold.transform.position = new Vector3(0, 0, 0);
        Engine.Frame(Paso);
        Assert.True(fin.desempeño_PopUp.activeSelf);
        Assert.Equal("4 segs", fin.goblinTime.text);
        Assert.Equal("15 segs", fin.totalTime.text);
        Assert.True(fin.casco3.activeSelf);
    }

    [Fact]
    public void Tutorial3EndWinsWhenEveryTableIsCleanAndLosesOtherwise()
    {
        // One pass with the other table tagged MesaLimpia and one with it still tagged MesaT1.
        foreach (bool limpia in new[] { true, false })
        {
            Engine.Reset();
            DesenpenoTuto3 fin = Fin(Cuerpo("Salida", 0, 0, true));
            Cuerpo(limpia ? "MesaLimpia" : "MesaT1", 5, 5);
            GameObject hink = Cuerpo("Hink", -3, 0), grold = Cuerpo("Grold", 3, 0);
            Frames(0.5f);
            // Hink reaching the exit alone opens neither ending; the ending comes once Grold
            // arrives too.
            hink.transform.position = new Vector3(0, 0, 0);
            Frames(0.2f);
            Assert.False(fin.desempeño_PopUp.activeSelf || fin.Derrota.activeSelf);
            grold.transform.position = new Vector3(0, 0, 0);
            Frames(0.1f);
            // With a clean table, the popup, the third helmet and the victory sound are expected.
            // Otherwise the defeat panel, the condition panel and the defeat sound are expected.
            // Both endings set timeScale to 0.
            Assert.Equal(limpia, fin.desempeño_PopUp.activeSelf && fin.casco3.activeSelf && Suena(fin.SFX_victory));
            Assert.Equal(!limpia, fin.Derrota.activeSelf && fin.condicion.activeSelf && Suena(fin.SFX_derrota));
            Assert.Equal(0, Time.timeScale);
            // The sounds are stopped by hand, and half a second later neither may be playing
            // again, so the ending does not replay them.
            fin.SFX_victory.GetComponent<AudioSource>().Stop();
            fin.SFX_derrota.GetComponent<AudioSource>().Stop();
            Frames(0.5f);
            Assert.False(Suena(fin.SFX_victory) || Suena(fin.SFX_derrota));
        }
    }
}
