using UnityEngine;

/// <summary>
/// Hace lo que harían la escena de un nivel de la taberna y el jugador: crea en código los objetos que
/// la escena tendría (las escenas y el arte no están en el repositorio) y mueve el mouse. Lo usan el
/// ejemplo y los tests.
/// </summary>
public class Taberna
{
    public const float Paso = 0.05f;

    public GameObject manager, routeManager, hink, bandeja, mesaPequena, mesaMediana, zonaSalida;
    public GameObject negarDrag, comiendo, musicaNivel, sfxAmbientacion, limpiezaMesa, victoria, derrota;
    public UI_Ingame_Manager ui;
    public SeleccionPJ seleccion;
    public AlmNumMesas almacen;
    public ActivateDesempñeoW desempeno;
    public Hink_IA hinkIA;

    public static GameObject Objeto(string nombre, float x, float y, string tag = "Untagged", GameObject padre = null)
    {
        var go = new GameObject(nombre) { tag = tag };
        go.transform.position = new Vector3(x, y, 0);
        if (padre != null) go.transform.SetParent(padre.transform);
        return go;
    }

    public static BoxCollider Caja(GameObject go, float ancho, float alto, bool trigger = false)
    {
        var caja = go.AddComponent<BoxCollider>();
        caja.size = new Vector3(ancho, alto, 1);
        caja.isTrigger = trigger;
        return caja;
    }

    public static GameObject Sonido(string nombre)
    {
        var go = Objeto(nombre, -20, -20);
        go.AddComponent<AudioSource>();
        return go;
    }

    /// <summary>Lo que deja el menú principal: la música del menú y el sonido de los botones, que sobreviven a las escenas.</summary>
    public static void Menu()
    {
        Sonido("MusicMenu").AddComponent<BGSoundScript>().GetComponent<AudioSource>().Play();
        Sonido("ButtonSfx").AddComponent<NoDestruyas>();
        Engine.Frame(Paso);
    }

    /// <summary>Un punto de la grilla con sus seis marcadores apagados.</summary>
    public static pGrilla Punto(float x, float y, string tag)
    {
        GameObject punto = Objeto("pGrilla", x, y, tag);
        Caja(punto, 0.5f, 0.5f);
        for (int i = 0; i < 6; i++) Objeto("marcador" + i, x, y, "Untagged", punto).SetActive(false);
        return punto.AddComponent<pGrilla>();
    }

    public static void Tablero(int columnas, int filas)
    {
        for (int x = 0; x < columnas; x++)
            for (int y = 0; y < filas; y++)
                Punto(x, y, (x + y) % 2 == 0 ? "pgW" : "pgB");
    }

    public static GameObject Prefab(GameObject go)
    {
        Engine.Prefab(go);
        return go;
    }

    /// <summary>Un goblin como lo deja la escena: IA y colisionador apagados, Animator y el hijo "Player" con su sprite.</summary>
    public static T Goblin<T>(string nombre, float x, float y) where T : MonoBehaviour
    {
        GameObject goblin = Objeto(nombre, x, y);
        Caja(goblin, 0.5f, 0.5f).enabled = false;
        goblin.AddComponent<Animator>();
        Objeto("Player", x, y, "Untagged", goblin).AddComponent<SpriteRenderer>();
        T ia = goblin.AddComponent<T>();
        ia.enabled = false;
        typeof(T).GetField("Player").SetValue(ia, goblin.transform.GetChild(0).gameObject);
        return ia;
    }

    /// <summary>Una mesa con su mesa sucia apagada, que el jugador arrastra: caja y esfera.</summary>
    public static GameObject Mesa(string tag, float x, float y)
    {
        GameObject mesa = Objeto("Mesa", x, y, tag);
        Caja(mesa, 1, 1);
        mesa.AddComponent<SphereCollider>();
        GameObject sucia = Objeto("MesaSucia", x, y, "Untagged", mesa);
        sucia.SetActive(false);
        AnimMesas anim = mesa.AddComponent<AnimMesas>();
        if (tag == "MesaT1") anim.MesaPequeñasSucia = sucia; else anim.MesaMedianaSucia = sucia;
        Engine.FillBlanks(anim);
        mesa.AddComponent<dragNdrop>();
        return mesa;
    }

    public static void Apretar(Vector3 donde)
    {
        Input.mousePosition = donde;
        Input.SetMouseButton(0, true);
        Engine.Frame(Paso);
    }

    /// <summary>Lleva el mouse hasta hasta, de a 0.1 por frame.</summary>
    public static void Mover(Vector3 hasta)
    {
        Vector3 desde = Input.mousePosition, camino = hasta - desde;
        int pasos = (int)Mathf.Ceil(Vector3.Distance(desde, hasta) / 0.1f);
        for (int i = 1; i <= pasos; i++)
        {
            float f = (float)i / pasos;
            Input.mousePosition = new Vector3(desde.x + camino.x * f, desde.y + camino.y * f, desde.z + camino.z * f);
            Engine.Frame(Paso);
        }
    }

    public static void Soltar()
    {
        Input.SetMouseButton(0, false);
        Engine.Frame(Paso);
    }

    public static void Arrastrar(Vector3 desde, Vector3 hasta)
    {
        Apretar(desde);
        Mover(hasta);
        Soltar();
    }

    public static void Frames(float segundos)
    {
        for (int i = (int)System.Math.Round(segundos / Paso); i > 0; i--) Engine.Frame(Paso);
    }

    /// <summary>
    /// Carga la escena y crea el nivel: grilla de 10 x 5, Hink a la izquierda de la fila 2 con su punto
    /// de inicio en gPunto1, una mesa pequeña y una mediana en la bandeja y la salida al final de la fila 2.
    /// </summary>
    public static Taberna Construir(string escena = "Taberna_LVL1")
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene(escena);
        Engine.Frame(Paso);
        var t = new Taberna();
        t.manager = Objeto("Manager", -20, -20);
        t.manager.AddComponent<TiemposNiveles>();
        t.ui = t.manager.AddComponent<UI_Ingame_Manager>();
        t.seleccion = t.manager.AddComponent<SeleccionPJ>();
        t.manager.AddComponent<PjComponentController>().enabled = false;

        t.routeManager = Objeto("RouteManager", -10, -10);
        Caja(t.routeManager, 0.2f, 0.2f);
        RouteManager ruta = t.routeManager.AddComponent<RouteManager>();
        GameObject sombra = Prefab(Objeto("BlueShade", 0, 0, "BlueShade"));
        sombra.AddComponent<blueshade>();
        ruta.prefabBlueShade = sombra;
        Engine.FillBlanks(ruta);

        Tablero(10, 5);

        t.hinkIA = Goblin<Hink_IA>("Hink", -2, 2);
        t.hink = t.hinkIA.gameObject;
        GameObject inicio = Prefab(Objeto("RutaHink", 0, 0, "pIncioHink"));
        Caja(inicio, 0.5f, 0.5f);
        inicio.AddComponent<HinkInicio>();
        t.seleccion.prefab_RutaHink = inicio;
        t.seleccion.puertaHink = Prefab(Objeto("PuertaHink", 0, 0));
        t.seleccion.gPunto1 = Objeto("gPunto1", -1, 2).transform;
        t.seleccion.HinkBut = Objeto("HinkBut", -20, -20, "Unlock");
        t.seleccion.HinkBut.AddComponent<UnityEngine.UI.Button>();
        Engine.FillBlanks(t.seleccion);

        t.negarDrag = Objeto("NegarDrag", -20, -20);
        t.limpiezaMesa = Sonido("LimpiezaMesa");
        t.musicaNivel = Sonido("MusicET1");
        t.sfxAmbientacion = Sonido("SfxAmbientacion");
        t.victoria = Sonido("SFX_victory");
        t.derrota = Sonido("SFXderrota");

        t.bandeja = Objeto("Bandeja", 5, -3);
        Caja(t.bandeja, 4, 2);
        t.mesaPequena = Mesa("MesaT1", 4, -3);
        t.mesaMediana = Mesa("MesaT2", 6, -3);
        t.almacen = t.bandeja.AddComponent<AlmNumMesas>();
        t.almacen.mesasT1 = new[] { t.mesaPequena };
        t.almacen.mesasT2 = new[] { t.mesaMediana };
        Engine.FillBlanks(t.almacen);

        t.comiendo = Objeto("Comiendo", -20, -20);
        t.comiendo.SetActive(false);
        TransicionComiendo transicion = t.comiendo.AddComponent<TransicionComiendo>();
        transicion.Comiendo = t.comiendo;
        transicion.SfxAmbientacion = t.sfxAmbientacion;
        transicion.MusicaEta = t.musicaNivel;

        t.zonaSalida = Objeto("ZonaSalida", 9, 2, "ZonaSalida");
        Caja(t.zonaSalida, 1, 1, true);
        t.zonaSalida.SetActive(false);
        t.desempeno = t.zonaSalida.AddComponent<ActivateDesempñeoW>();
        t.desempeno.SFX_victory = t.victoria;
        t.desempeno.SFX_derrota = t.derrota;
        t.desempeno.MusicLVL = t.musicaNivel;
        Engine.FillBlanks(t.desempeno);

        t.ui.routeManager = t.routeManager;
        t.ui.MusicET1 = t.musicaNivel;
        t.ui.negarDrag = t.negarDrag;
        t.ui.Comiendo = t.comiendo;
        t.ui.SfxAmbientacion = t.sfxAmbientacion;
        t.ui.SFXderrota = t.derrota;
        t.ui.ZonaSalida = t.zonaSalida;
        t.ui.ButtonSFX_Ingame = Objeto("ButtonSFX_Ingame", -20, -20);
        t.ui.ButtonSFX_Ingame.AddComponent<Animator>();
        t.ui.ButtonMusic_Ingame = Objeto("ButtonMusic_Ingame", -20, -20);
        t.ui.ButtonMusic_Ingame.AddComponent<Animator>();
        Engine.FillBlanks(t.ui);
        t.manager.GetComponent<PjComponentController>().Hink = t.hink;
        Engine.FillBlanks(t.manager.GetComponent<PjComponentController>());
        Engine.Frame(Paso);
        return t;
    }

    /// <summary>Lleva cada mesa de la bandeja a su lugar en la fila 2 del tablero.</summary>
    public void UbicarMesas()
    {
        Arrastrar(mesaPequena.transform.position, new Vector3(3, 2, 0));
        Arrastrar(mesaMediana.transform.position, new Vector3(6, 2, 0));
    }

    /// <summary>Dibuja la ruta de Hink desde su punto de inicio, por la fila 2, hasta la salida.</summary>
    public void DibujarRuta()
    {
        Arrastrar(seleccion.gPunto1.position, new Vector3(9, 2, 0));
    }

    public string Reloj { get { return ui.Relojito.text.Trim(); } }
}
