/*
 * Exercises the board-stage scripts by building the objects each one needs, advancing engine
 * frames, driving the pointer with press, move and release helpers, and then asserting on tags,
 * positions, active flags, animator states and sound playback. Several tests loop over goblins or
 * script types and call Engine.Reset at the start of each pass so that objects from one pass are
 * not counted in the next. Many fields are read or written through Type.GetField with a plain
 * name, which finds only public fields. A renamed field therefore fails at run time as a null
 * reference, not as a compile error. Position checks go through tag lookups, so they depend on the
 * tags the scripts assign.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Taberna;

/// <summary>Goblin choice, tables, routes, walking, cleaning, interlude, obstacle, HUD.</summary>
public class TableroTests : Prueba
{
    /// <summary>
    /// Builds a z = 0 vector. Positions from transforms are compared with these values exactly, so
    /// the objects must sit at z 0 to match.
    /// </summary>
    static Vector3 V(float x, float y) { return new Vector3(x, y, 0); }

    /// <summary>
    /// Returns one position per object carrying the tag, in whatever order the lookup yields them.
    /// Callers that compare several positions sort both sides by x first.
    /// </summary>
    static Vector3[] Donde(string tag) { return GameObject.FindGameObjectsWithTag(tag).Select(g => g.transform.position).ToArray(); }

    static GameObject PuntoEn(float x, float y)
    {
        // Grid cells carry either pgW or pgB, and the setups alternate between the two. First
        // throws if no cell sits exactly at (x, y), so asking for a missing cell fails at the
        // lookup rather than at the assertion.
        return GameObject.FindGameObjectsWithTag("pgW").Concat(GameObject.FindGameObjectsWithTag("pgB"))
            .First(g => g.transform.position == V(x, y));
    }

    /// <summary>
    /// Reads whether one child marker of a grid point is shown. The tests expect child 1 for the
    /// small table and child 3 for the medium table on a free point, and children 0 and 2 on a
    /// restricted point.
    /// </summary>
    static bool Marcador(GameObject punto, int hijo) { return punto.transform.GetChild(hijo).gameObject.activeSelf; }

    [Fact]
    public void PickedGoblinsTakeTheNextSlotAndTheirButtonsLock()
    {
        // The selector is created at (-30, -30) with its references filled in, so the slot
        // transforms already exist and only need positions.
        SeleccionPJ s = Script<SeleccionPJ>("Seleccion");
        // Route slots sit at x 1, 2 and 3 on y 0, door slots on y 5, and the exit door at (9, 9).
        // The expected positions below are these same values, which shows the order in which picks
        // take the slots.
        s.gPunto1.position = V(1, 0); s.gPunto2.position = V(2, 0); s.gPunto3.position = V(3, 0);
        s.gP_1.position = V(1, 5); s.gP_2.position = V(2, 5); s.gP_3.position = V(3, 5);
        s.gP_PuertaSalida.position = V(9, 9);
        foreach (string g in new[] { "Hink", "Grold", "Hagob", "Shagal", "Imox" })
        {
            // Each of the five goblins gets its route and door templates by field name. The door
            // template sits at (7, 7), which is why one PuertaGrold position further down is (7,
            // 7) next to the placed door at (1, 5) and the exit copy at (9, 9).
            typeof(SeleccionPJ).GetField("prefab_Ruta" + g).SetValue(s, Prefab(Objeto("Ruta" + g, 0, 0, "Ruta" + g)));
            typeof(SeleccionPJ).GetField("puerta" + g).SetValue(s, Prefab(Objeto("Puerta" + g, 7, 7, "Puerta" + g)));
            var boton = (GameObject)typeof(SeleccionPJ).GetField(g + "But").GetValue(s);
            // Each button starts tagged Unlock with its Button disabled. Picking a goblin is
            // expected to retag its button Lock, and OnRoutePress is expected to enable all five
            // Buttons.
            boton.tag = "Unlock";
            boton.AddComponent<Button>().enabled = false;
        }

        // Trace: Grold takes slot 1, Hink slot 2, the second Grold click adds nothing (RutaGrold
        // stays a single object), and Imox takes slot 3.
        s.OnClickGrold();
        s.OnClickHink();
        s.OnClickGrold();
        s.OnClickImox();
        Assert.Equal(new[] { V(1, 0) }, Donde("RutaGrold"));
        Assert.Equal(new[] { V(1, 5), V(7, 7), V(9, 9) }, Donde("PuertaGrold").OrderBy(p => p.x));
        Assert.Equal(new[] { V(2, 0) }, Donde("RutaHink"));
        Assert.Contains(V(2, 5), Donde("PuertaHink"));
        Assert.Equal(new[] { V(3, 0) }, Donde("RutaImox"));
        Assert.Equal("Lock", s.GroldBut.tag);

        // With all three slots taken, Shagal gets no route, yet its button still turns Lock.
        s.OnClickShagal();
        Assert.Empty(Donde("RutaShagal"));
        Assert.Equal("Lock", s.ShagalBut.tag);

        s.OnRoutePress();
        Assert.True(new[] { s.HinkBut, s.GroldBut, s.HagobBut, s.ShagalBut, s.ImoxBut }.All(b => b.GetComponent<Button>().enabled));
    }

    [Fact]
    public void TablesDraggedOutOfTheTrayLandOnTheBoardAndMarkTheGrid()
    {
        Taberna t = Construir();
        GameObject col = Objeto("col", 0, 0), coltra = Objeto("coltra", 0, 0);
        coltra.SetActive(false);
        // The detector's trigger at (3, 3) is where the small table is dropped. While a table
        // overlaps it, col should be off and coltra on. Once the table is dragged away, the
        // reverse should hold.
        detectarmesa detector = Cuerpo("Detector", 3, 3, true).AddComponent<detectarmesa>();
        detector.col = col;
        detector.coltra = coltra;
        // After one frame the tray counts one table of each size, and the route button stays
        // hidden until both are out.
        Engine.Frame(Paso);
        Assert.Equal("1", t.almacen.mt1.text);
        Assert.Equal("1", t.almacen.mt2.text);
        Assert.False(t.almacen.BotonRuta.activeSelf);

        // borraVisual is a static flag expected to be true during a drag and false once the
        // pointer is released.
        Apretar(t.mesaPequena.transform.position);
        Assert.True(dragNdrop.borraVisual);
        Mover(V(2, 0));
        // Hovering over the free point at (2, 0) lights its small-table marker. Dropping the table
        // off the grid at (3, 3) must turn that marker off again.
        Assert.True(Marcador(PuntoEn(2, 0), 1));
        Mover(V(3, 3));
        Soltar();
        Assert.False(dragNdrop.borraVisual);
        Assert.False(Marcador(PuntoEn(2, 0), 1));
        Assert.Equal(V(3, 3), t.mesaPequena.transform.position);
        Assert.True(!col.activeSelf && coltra.activeSelf);

        // The medium table uses marker child 3 at (6, 0) and lands at (6, 4), off the grid.
        Apretar(t.mesaMediana.transform.position);
        Mover(V(6, 0));
        Assert.True(Marcador(PuntoEn(6, 0), 3));
        Mover(V(6, 4));
        Soltar();
        Assert.False(Marcador(PuntoEn(6, 0), 3));
        Assert.Equal(V(6, 4), t.mesaMediana.transform.position);
        // With both tables out of the tray, both counters read 0 and BotonRuta appears.
        Assert.Equal("0", t.almacen.mt1.text);
        Assert.Equal("0", t.almacen.mt2.text);
        Assert.True(t.almacen.BotonRuta.activeSelf);

        // The drag starts 0.4 right of the small table's centre and still picks the table up.
        // Moving it to (1, 3) takes it off the detector.
        Arrastrar(V(3.4f, 3), V(1, 3));
        Assert.True(col.activeSelf && !coltra.activeSelf);
    }

    [Fact]
    public void RestrictedGridPointsShowTheBlockedMarker()
    {
        Taberna t = Construir();
        GameObject punto = PuntoEn(2, 0), otro = PuntoEn(4, 0);
        // Both the object's tag and its pGrilla tags field become pgRestricted. The expected
        // markers then switch to child 0 for the small table and child 2 for the medium one.
        punto.tag = otro.tag = punto.GetComponent<pGrilla>().tags = otro.GetComponent<pGrilla>().tags = "pgRestricted";
        Apretar(t.mesaPequena.transform.position);
        Mover(V(2, 0));
        Assert.True(Marcador(punto, 0) && !Marcador(punto, 1));
        Soltar();
        Apretar(t.mesaMediana.transform.position);
        Mover(V(4, 0));
        Assert.True(Marcador(otro, 2) && !Marcador(otro, 3));
    }

    [Fact]
    public void RouteLaysBlueShadesAfterTheFirstPointWhileTheClockWaitsForTheMeal()
    {
        // Picks Hink, places the tables and presses the route button. The 2.5 seconds that follow
        // must leave the clock unchanged, because it waits until a route is drawn.
        Taberna t = Construir();
        t.seleccion.OnClickHink();
        t.UbicarMesas();
        t.ui.OnRouteButton();
        Engine.Frame(Paso);
        // reloj keeps the clock value after setup. The final assertion expects the clock to have
        // moved below it once the route is released.
        float reloj = UI_Ingame_Manager.tiempo;
        Frames(2.5f);
        Assert.Equal(reloj, UI_Ingame_Manager.tiempo);

        GameObject inicio = GameObject.FindGameObjectsWithTag("pIncioHink").Single();
        // Holding the press on the start point turns it into a shade only after about a second. At
        // 0.5 s it is still tagged pIncioHink, and at 1.1 s it is BlueShade with its collider off.
        Apretar(V(-1, 2));
        Frames(0.5f);
        Assert.Equal("pIncioHink", inicio.tag);
        Frames(0.6f);
        Assert.Equal("BlueShade", inicio.tag);
        Assert.False(inicio.GetComponent<BoxCollider>().enabled);
        Mover(V(9, 2));
        // Un salto rápido del puntero hasta un punto lejano no deja sombra allí.
        Input.mousePosition = V(8, 0);
        Engine.Frame(Paso);
        Soltar();
        Engine.Frame(Paso);
        // Expected shades are the start point at (-1, 2) plus one at each x from 1 to 9 along y 2,
        // and none at (8, 0), where the pointer jumped. Both sides are sorted by x because the
        // lookup order is not fixed.
        var esperadas = new[] { V(-1, 2) }.Concat(Enumerable.Range(1, 9).Select(x => V(x, 2)));
        Assert.Equal(esperadas.OrderBy(p => p.x), Donde("BlueShade").OrderBy(p => p.x));
        Assert.True(UI_Ingame_Manager.tiempo < reloj);
    }

    [Fact]
    public void OtherStartPointsTurnIntoTheirShadeWhenThePointerLeaves()
    {
        // One row per goblin: the start tag, the start script type, the shade tag, and the
        // RouteManager field that holds that goblin's shade template.
        var goblins = new (string inicio, Type script, string sombra, string campo)[]
        {
            ("pInicioGrold", typeof(GroldIncio), "RedShade", "prefabRedShade"),
            ("pInicioHagob", typeof(HagobInicio), "GreenShade", "prefabGreenShade"),
            ("pInicioShagal", typeof(ShagalInicio), "PinkShade", "prefabPinkShade"),
            ("pInicioImox", typeof(ImoxInicio), "LblueShade", "prefabLblueShade"),
        };
        foreach (var g in goblins)
        {
            // Each pass resets the world so that shades from the previous goblin are not counted.
            // The pointer object is named RouteManager and carries a 0.2 box.
            Engine.Reset();
            GameObject puntero = Objeto("RouteManager", -10, -10);
            Caja(puntero, 0.2f, 0.2f);
            RouteManager ruta = puntero.AddComponent<RouteManager>();
            typeof(RouteManager).GetField(g.campo).SetValue(ruta, Prefab(Objeto(g.sombra, 0, 0, g.sombra)));
            // Four grid points at x 0 to 3 on y 0, tagged pgW on even x and pgB on odd x.
            for (int x = 0; x < 4; x++) Punto(x, 0, x % 2 == 0 ? "pgW" : "pgB");
            GameObject inicio = Cuerpo(g.inicio, -1, 0);
            Agregar(inicio, g.script);
            Engine.Frame(Paso);
            puntero.SetActive(true);

            // A press of only 0.3 s leaves the start tag unchanged. Moving to (3, 0) and releasing
            // still turns the start point into the goblin's shade.
            Apretar(V(-1, 0));
            Frames(0.3f);
            Assert.Equal(g.inicio, inicio.tag);
            Mover(V(3, 0));
            Soltar();
            Assert.Equal(g.sombra, inicio.tag);
            Assert.False(inicio.GetComponent<BoxCollider>().enabled);
            // Expected shades are the start at (-1, 0) and x 1, 2 and 3. No shade is expected on
            // the grid point at x 0.
            Assert.Equal(new[] { V(-1, 0), V(1, 0), V(2, 0), V(3, 0) }, Donde(g.sombra).OrderBy(p => p.x));
        }
    }

    [Fact]
    public void OlderRouteMakerPlacesShadesOnStraightMovesOnly()
    {
        GameObject puntero = Objeto("CreadorRuta", -10, -10);
        Caja(puntero, 0.2f, 0.2f);
        // The older route maker reads pg0 and pgR cells rather than pgW and pgB. Hink's body at
        // the origin is where the press starts.
        CreadorRuta creador = puntero.AddComponent<CreadorRuta>();
        creador.prefabBlueShade = Prefab(Objeto("Azul", 0, 0, "BlueShade"));
        Engine.FillBlanks(creador);
        Cuerpo("Hink", 0, 0);
        Cuerpo("pgR", 1, 0);
        Cuerpo("pg0", 2, 0);
        Cuerpo("pg0", 2, 1);
        Engine.Frame(Paso);
        puntero.SetActive(true);

        Apretar(V(0, 0));
        Mover(V(2, 0));
        // A straight move from (0, 0) to (2, 0) leaves one shade, at the pg0 cell (2, 0), and none
        // on the pgR cell at (1, 0).
        Assert.Equal(new[] { V(2, 0) }, Donde("BlueShade"));
        Mover(V(1.5f, 0.5f));
        // Reaching (2, 1) by a diagonal detour through (1.5, 0.5) must not add a shade, so the
        // count stays one.
        Mover(V(2, 1));
        Soltar();
        Assert.Single(Donde("BlueShade"));
    }

    [Fact]
    public void HinkWalksHisRoutePausesAtEachTableAndStopsAtTheExit()
    {
        // Starts a playable level with Hink set up, and one frame lets his scripts start before
        // the walk is checked.
        Taberna t = NivelTests.Jugar();
        Engine.Frame(Paso);
        Assert.Equal("Hink", t.hink.tag);
        Assert.True(t.hink.GetComponent<BoxCollider>().enabled && t.hinkIA.enabled);
        SpriteRenderer sprite = t.hinkIA.Player.GetComponent<SpriteRenderer>();
        float oculto = 0;
        var pausas = new System.Collections.Generic.List<float>();
        bool caminoDerecha = false;
        // The loop runs at most 400 frames and stops early once Hink_IA disables itself at the
        // exit.
        for (int i = 0; i < 400 && t.hinkIA.enabled; i++)
        {
            Engine.Frame(Paso);
            caminoDerecha |= t.hinkIA.HinkAnim.state == "WalkX2";
            // Hidden-sprite time is summed frame by frame, and a run is recorded as a pause only
            // when the sprite shows again. A hide that lasts until the loop ends is therefore not
            // counted.
            if (!sprite.enabled) oculto += Paso;
            else if (oculto > 0) { pausas.Add(oculto); oculto = 0; }
        }
        Assert.True(caminoDerecha);
        // Two pauses are expected, about 1 s and then about 2 s. These are Hink's times for the
        // small and the medium table in the next test, with up to 0.15 s allowed for frame steps.
        Assert.Equal(2, pausas.Count);
        Assert.InRange(pausas[0], 0.99f, 1.15f);
        Assert.InRange(pausas[1], 1.99f, 2.15f);
        Assert.Equal("Idle", t.hinkIA.HinkAnim.state);
        Assert.True(Hink_IA.stopHink);
        // After the walk, at least nine points carry pg0, and distanciaHink reads 10.
        Assert.True(Donde("pg0").Length >= 9);
        Assert.Equal(10, Hink_IA.distanciaHink);
    }

    [Fact]
    public void EachGoblinPausesForItsOwnTimeAndStopsWithItsClockAtTheExit()
    {
        // Columns: IA type, body tag, shade tag, the animator state for walking right, the pause
        // at a MesaT1 table, the pause at a MesaT2 table, and the names of the static stop flag
        // and static clock. For example, Grold should pause 0.5 s at MesaT1 and 1.5 s at MesaT2.
        var goblins = new (Type ia, string tag, string sombra, string derecha, float pequena, float mediana, string parada, string reloj)[]
        {
            (typeof(Hink_IA), "Hink", "BlueShade", "WalkX2", 1f, 2f, "stopHink", "tiempoHink"),
            (typeof(Grold_IA), "Grold", "RedShade", "WalkX2", 0.5f, 1.5f, "stopGrold", "tiempoGrold"),
            (typeof(Hagob_IA), "Hagob", "GreenShade", "WalkRight", 0.75f, 1.75f, "stopHagob", "tiempoHagob"),
            (typeof(Shagal_IA), "Shagal", "PinkShade", "WalkRight", 1.25f, 2.25f, "stopShagal", "tiempoShagal"),
            (typeof(Imox_IA), "Imox", "LblueShade", "WalkRight", 1.5f, 2.5f, "stopImox", "tiempoImox"),
        };
        // Calls Taberna.Goblin<T>(tag, 0, 0) through reflection, because the IA type is only known
        // from the table row at run time.
        MonoBehaviour Goblin(Type ia, string tag) { return (MonoBehaviour)typeof(Taberna).GetMethod("Goblin").MakeGenericMethod(ia).Invoke(null, new object[] { tag, 0f, 0f }); }
        foreach (var g in goblins)
            foreach (string mesa in new[] { "MesaT1", "MesaT2" })
            {
                // Every goblin and table pair starts from an empty world with its own UI manager,
                // and the UI sound buttons get Animators. activarCronometroGoblinPlay is switched
                // on before the walk, and each goblin's clock is later expected to exceed its
                // pause.
                Engine.Reset();
                UI_Ingame_Manager ui = Script<UI_Ingame_Manager>("UI");
                ui.ButtonSFX_Ingame.AddComponent<Animator>();
                ui.ButtonMusic_Ingame.AddComponent<Animator>();
                UI_Ingame_Manager.activarCronometroGoblinPlay = true;
                // The stop flag is static, and the previous pass leaves it true, so it is cleared
                // here before the assertion further down expects it true again.
                g.ia.GetField(g.parada).SetValue(null, false);
                var ia = Goblin(g.ia, g.tag);
                ia.tag = g.tag;
                ia.enabled = true;
                ia.GetComponent<BoxCollider>().enabled = true;
                // The table sits at x 1.5, and the shade and the exit trigger both sit at x 4, so
                // the goblin walks right, pauses once and stops at the exit.
                Cuerpo(mesa, 1.5f, 0);
                Cuerpo(g.sombra, 4, 0);
                Cuerpo("ZonaSalida", 4, 0, true);
                SpriteRenderer sprite = ia.transform.GetChild(0).GetComponent<SpriteRenderer>();
                Animator anim = ia.GetComponent<Animator>();
                float oculto = 0;
                bool derecha = false;
                // Capped at 200 frames; the loop ends early once the goblin disables itself.
                for (int i = 0; i < 200 && ia.enabled; i++)
                {
                    Engine.Frame(Paso);
                    derecha |= anim.state == g.derecha;
                    if (!sprite.enabled) oculto += Paso;
                }
                float pausa = mesa == "MesaT1" ? g.pequena : g.mediana;
                // Example: Hagob at MesaT2 must stay hidden between 1.74 and 1.90 s.
                Assert.InRange(oculto, pausa - 0.01f, pausa + 0.15f);
                Assert.True(derecha, g.tag);
                Assert.False(ia.enabled);
                Assert.Equal("Idle", anim.state);
                Assert.True((bool)g.ia.GetField(g.parada).GetValue(null));
                object reloj = g.ia.GetField(g.reloj).GetValue(null);
                // Half a second after the stop, the clock must still hold the same value, so it
                // has frozen at the exit.
                Frames(0.5f);
                Assert.Equal(reloj, g.ia.GetField(g.reloj).GetValue(null));
                Assert.True((float)reloj > pausa);
                // The clock is static, so it is zeroed here. Otherwise the next pass's check
                // against its pause would pass on this pass's time.
                g.ia.GetField(g.reloj).SetValue(null, 0f);
            }

        // Una ruta que termina antes de la salida: el goblin espera en su última sombra, sin errores.
        var errores = new System.IO.StringWriter();
        // Console.Error is captured for the short-route runs. Restoring it in finally keeps later
        // tests writing to the real stream even if an assertion here throws.
        var consola = Console.Error;
        Console.SetError(errores);
        try
        {
            foreach (var g in goblins)
            {
                Engine.Reset();
                var ia = Goblin(g.ia, g.tag);
                ia.enabled = true;
                // A single shade at (1, 0) and no exit. After one second the goblin must be
                // standing on that shade, and nothing may have been written to the error stream.
                Cuerpo(g.sombra, 1, 0);
                Frames(1);
                Assert.Equal(V(1, 0), ia.transform.position);
            }
        }
        finally { Console.SetError(consola); }
        // An empty capture means no goblin logged an error while waiting at the end of its route.
        Assert.Equal("", errores.ToString());
    }

    /// <summary>Una mesa sucia con su sonido de limpieza, como en la escena; "NegarDrag" visible.</summary>
    static GameObject MesaSucia(string tag, out GameObject negarDrag, out GameObject limpieza)
    {
        negarDrag = Objeto("NegarDrag", 0, 0);
        limpieza = Sonido("LimpiezaMesa");
        GameObject mesa = Mesa(tag, 0, 0);
        // One frame lets the table's script start before the caller continues.
        Engine.Frame(Paso);
        return mesa;
    }

    [Fact]
    public void DirtyTableShowsAfterTheMealAndIsCleanedOnce()
    {
        // The medium table at the origin is the one expected to turn dirty, and rapida is a small
        // table at (5, 5).
        GameObject mesa = MesaSucia("MesaT2", out GameObject negarDrag, out GameObject limpieza);
        AnimMesas anim = mesa.GetComponent<AnimMesas>();
        GameObject rapida = Mesa("MesaT1", 5, 5);
        Engine.Frame(Paso);
        negarDrag.SetActive(false);
        Frames(1);
        // Hink is placed beside the small table a second after NegarDrag is hidden.
        Cuerpo("Hink", 5.5f, 5);
        Frames(1.9f);
        Assert.False(anim.MesaMedianaSucia.activeSelf);
        // The medium table's dirty sprite appears between 1.9 and 2.1 s after Hink is placed. The
        // small table is retagged MesaLimpia and shows no dirty sprite.
        Frames(0.2f);
        Assert.True(anim.MesaMedianaSucia.activeSelf);
        Assert.Equal("MesaLimpia", rapida.tag);
        Assert.False(rapida.GetComponent<AnimMesas>().MesaPequeñasSucia.activeSelf);

        // Grold beside the dirty table starts cleaning within 0.1 s. The dirty sprite and the
        // collider go off, the tag becomes MesaLimpia, and the cleaning sound starts.
        Cuerpo("Grold", 0.5f, 0);
        Frames(0.1f);
        Assert.Equal("LimpiezaGrold", anim.Mesa_Child_Grold.state);
        Assert.True(Suena(limpieza));
        Assert.False(anim.MesaMedianaSucia.activeSelf || mesa.GetComponent<BoxCollider>().enabled);
        Assert.Equal("MesaLimpia", mesa.tag);
        // The cleaning sound is still playing about 1.4 s in. By about 1.6 s, Grold's animator is
        // back to Idle and the sound has stopped.
        Frames(1.3f);
        Assert.True(Suena(limpieza));
        Frames(0.2f);
        Assert.Equal("Idle", anim.Mesa_Child_Grold.state);
        Assert.False(Suena(limpieza));
    }

    [Fact]
    public void TutorialTablesCleanForHinkAndTurnTheirColliderOff()
    {
        // The three tutorial table scripts share the field names CleanSFX and Mesa_Child_Hink, so
        // one loop drives all three through reflection.
        foreach (Type tipo in new[] { typeof(MesasAnim), typeof(AnimMesasTu), typeof(MesasTutorial1) })
        {
            Engine.Reset();
            GameObject limpieza = Sonido("LimpiezaMesa");
            GameObject mesa = Cuerpo("MesaT1", 0, 0);
            var script = (MonoBehaviour)Agregar(mesa, tipo);
            tipo.GetField("CleanSFX").SetValue(script, limpieza.GetComponent<AudioSource>());
            Engine.FillBlanks(script);
            // Within 0.1 s of Hink's arrival, Hink's animator shows LimpiezaHink, the sound plays
            // and the collider is off. About a second later, the animator is Idle and the sound
            // has stopped.
            var hink = (Animator)tipo.GetField("Mesa_Child_Hink").GetValue(script);
            Engine.Frame(Paso);
            Cuerpo("Hink", 0.3f, 0);
            Frames(0.1f);
            Assert.Equal("LimpiezaHink", hink.state);
            Assert.True(Suena(limpieza));
            Assert.False(mesa.GetComponent<BoxCollider>().enabled);
            Frames(1f);
            Assert.Equal("Idle", hink.state);
            Assert.False(Suena(limpieza));
        }
    }

    [Fact]
    public void MealEndsWithMusicAndDirtyTables()
    {
        // Only the ambient sound is playing at the start. TransicionComiendo is expected to swap
        // it for the music at about 3 s.
        GameObject comiendo = Objeto("Comiendo", 0, 0), ambiente = Sonido("Ambiente"), musica = Sonido("Musica");
        ambiente.GetComponent<AudioSource>().Play();
        TransicionComiendo transicion = comiendo.AddComponent<TransicionComiendo>();
        transicion.Comiendo = comiendo;
        transicion.SfxAmbientacion = ambiente;
        transicion.MusicaEta = musica;
        Comiendo2 comiendo2 = Script<Comiendo2>();
        Cambio7 cambio7 = Script<Cambio7>();
        foreach (MonoBehaviour s in new MonoBehaviour[] { comiendo2, cambio7 })
        {
            // Comiendo2 and Cambio7 declare the same field names, so each gets its own meal object
            // and sounds by reflection.
            s.GetType().GetField("Comiendo").SetValue(s, Objeto("Comiendo", 0, 0));
            s.GetType().GetField("SfxAmbientacion").SetValue(s, Sonido("Ambiente"));
            s.GetType().GetField("MusicaEta").SetValue(s, Sonido("Musica"));
        }
        // Jiff7 is turned on so that Cambio7 can be seen turning it off at the end.
        cambio7.Jiff7.SetActive(true);
        // At 2.9 s, the general clock is still off and the meal is shown. By 3.1 s, the clock is
        // on, the meal is hidden, the ambience has stopped and the music is playing.
        Frames(2.9f);
        Assert.False(UI_Ingame_Manager.activarTiempoGeneral);
        Assert.True(comiendo.activeSelf);
        Frames(0.2f);
        Assert.True(UI_Ingame_Manager.activarTiempoGeneral);
        Assert.False(comiendo.activeSelf || Suena(ambiente));
        Assert.True(Suena(musica));

        // Cumulative time: at 5.9 s Comiendo2 has not yet acted, and by 6.1 s both scripts have.
        Frames(2.8f);
        Assert.True(comiendo2.Comiendo.activeSelf && !comiendo2.MesasSuciasMedianas.activeSelf);
        Frames(0.2f);
        // Each tuple holds the meal object that must be hidden, the music that must play, and the
        // objects that must then be shown.
        foreach (var s in new[] { (comiendo2.Comiendo, comiendo2.MusicaEta, new[] { comiendo2.MesasSuciasPequeñas, comiendo2.MesasSuciasPequeñas2, comiendo2.MesasSuciasPequeñas3, comiendo2.MesasSuciasMedianas, comiendo2.MesasSuciasMedianas2 }),
                                  (cambio7.Comiendo, cambio7.MusicaEta, new[] { cambio7.MesasSuciasPequeñas, cambio7.MesasSuciasMedianas2, cambio7.Jiff4, cambio7.Mozos }) })
        {
            Assert.False(s.Item1.activeSelf);
            Assert.True(Suena(s.Item2));
            Assert.True(s.Item3.All(g => g.activeSelf));
        }
        Assert.False(cambio7.Jiff7.activeSelf);
    }

    [Fact]
    public void ObstacleLandsOnEachOfItsSixPointsAndTurnsTheGridPointOff()
    {
        GameObject prefab = Prefab(Objeto("Obstaculo", 0, 0, "Obstaculo"));
        Caja(prefab, 0.5f, 0.5f, true);
        // Six grid points at x 0, 2, 4, 6, 8 and 10 on y 5. Each obstacle script gets its own
        // anchors p1 to p6 at these same positions.
        var puntos = Enumerable.Range(0, 6).Select(i => Punto(i * 2, 5, "pgW").gameObject).ToArray();
        // 150 scripts each place one obstacle. The assertions require every one of the six points
        // to be used at least once, and none outside them.
        for (int vez = 0; vez < 150; vez++)
        {
            obstaculo o = Script<obstaculo>("Evento");
            o.puntos = new GameObject[6];
            o.ObstaculoPrefab1 = prefab;
            for (int i = 0; i < 6; i++) typeof(obstaculo).GetField("p" + (i + 1)).SetValue(o, Objeto("p", i * 2, 5));
            Engine.Frame(Paso);
        }
        Engine.Frame(Paso);
        Vector3[] lugares = Donde("Obstaculo");
        // 150 obstacles are expected, one per script.
        Assert.Equal(150, lugares.Length);
        Assert.All(lugares, p => Assert.Contains(p, puntos.Select(g => g.transform.position)));
        Assert.All(puntos, g => Assert.Contains(g.transform.position, lugares));
        Assert.All(puntos, g => Assert.False(g.activeSelf));

        // MesaIncAnim should leave the animator untouched for about a second and then play
        // ObsMesaIncendiada2.
        GameObject incendiada = Objeto("MesaIncendiada", 0, 0);
        Animator anim = incendiada.AddComponent<Animator>();
        incendiada.AddComponent<MesaIncAnim>();
        Frames(0.9f);
        Assert.Null(anim.state);
        Frames(0.2f);
        Assert.Equal("ObsMesaIncendiada2", anim.state);
        // After another state is set, half a second passes without ObsMesaIncendiada2 being played
        // again.
        anim.Play("Otra");
        Frames(0.5f);
        Assert.Equal("Otra", anim.state);
    }

    [Fact]
    public void FpsCounterFrozenLayerAndResultHeads()
    {
        showFPS fps = Script<showFPS>();
        fps.gameObject.SetActive(true);
        // 300 frames of 0.02 s is 6 s at 50 frames per second. The displayed count must read 50 or
        // 51.
        for (int i = 0; i < 300; i++) Engine.Frame(0.02f);
        Assert.InRange(int.Parse(fps.fpsText.text), 50, 51);

        GameObject capa = Objeto("Capa", 0, 0);
        SpriteRenderer sprite = capa.AddComponent<SpriteRenderer>();
        capa.AddComponent<ColLayer>();
        Engine.Frame(Paso);
        Assert.Equal(0, sprite.sortingOrder);
        // ColLayer keeps sortingOrder 0 while time runs and sets it to 4 once timeScale is 0.
        Time.timeScale = 0;
        Engine.Frame(Paso);
        Assert.Equal(4, sprite.sortingOrder);

        controlDesempeño c = Script<controlDesempeño>();
        Engine.Frame(Paso);
        // The result heads start on Hink. Going back from Hink wraps to Imox, going forward from
        // Imox wraps to Hink, and two forward steps from Hink reach Shagal.
        Assert.True(c.CabezaHink.activeSelf && !c.CabezaImox.activeSelf);
        c.ChangeAntPj();
        Engine.Frame(Paso);
        Assert.True(c.CabezaImox.activeSelf && !c.CabezaHink.activeSelf);
        c.ChangeSigPj();
        Engine.Frame(Paso);
        Engine.Frame(Paso);
        Assert.True(c.CabezaHink.activeSelf && !c.CabezaImox.activeSelf);
        c.ChangeSigPj();
        c.ChangeSigPj();
        Engine.Frame(Paso);
        Assert.True(c.CabezaShagal.activeSelf && !c.CabezaHink.activeSelf);
    }
}
