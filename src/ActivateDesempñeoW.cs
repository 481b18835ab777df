/*
 * Decides when a level ends and, on a win, shows the performance panel with per-goblin times and
 * distances, a space score and a one-to-three helmet rating that is kept in PlayerPrefs. Start
 * rebuilds the stored helmet total from the per-level keys. Every frame, Update counts the
 * table-tagged and goblin-tagged objects. Once as many goblins have entered this object's trigger
 * (counted in OnTriggerEnter) as are tagged, it declares victory if no table-tagged object remains
 * and defeat otherwise. Paso makes either outcome run once, then time is frozen. Values are read
 * from statics on UI_Ingame_Manager, the _IA classes and AlmNumMesas.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Timers;

public class ActivateDesempñeoW : MonoBehaviour
{

    /// <summary>
    /// Static, so it is shared by every instance and still holds the last rated scene name after a
    /// scene change; it is used as the PlayerPrefs key for that level's best helmet count.
    /// </summary>
    public static string nombreNivel = "";

    /// <summary>
    /// Added unchanged to the space score; nothing in this class assigns it beyond its initializer,
    /// and being static it keeps any value set elsewhere.
    /// </summary>
    public static int compensacion = 0;

    public GameObject desempeño_PopUp;

    public Text space, totalTime, tiempoRuta, tiempoUbicacionMesas;

    public float espacio;

    /// <summary>
    /// Sum of each active goblin's distance times 100; it only grows, and the Paso guard keeps it
    /// from being added to on more than one frame.
    /// </summary>
    public float espacioAux;

    public Text textTiempoHink, textTiempoGrold, textTiempoHagob, textTiempoImox, textTiempoShagal;

    public Text textDistanciaHink, textDistanciaGrold, textDistanciaHagob, textDistanciaImox, textDistanciaShagal;

    public GameObject casco1, casco2, casco3;

    public GameObject SFX_victory, SFX_derrota;

    public GameObject MusicLVL;

    public GameObject[] CantT1_Sucias, CantT2_Sucias;

    private int MesasSucias;

    public GameObject Derrota;

    public GameObject condicion;

    /// <summary>
    /// Refreshed every frame by tag search, so a goblin counts as present only while its object
    /// carries the tag; the lengths are summed into GoblinsActivos.
    /// </summary>
    GameObject[] HinkDet, GroldDet, HagobDet, ShagalDet, ImoxDet;

    /// <summary>
    /// GoblinsOnTrigger only ever increases, by one per goblin-tagged trigger entry; GoblinsActivos
    /// is recomputed each frame and compared with it.
    /// </summary>
    private int GoblinsOnTrigger, GoblinsActivos;

    /// <summary>
    /// Set on the first frame an outcome is applied so that victory or defeat, with its sounds,
    /// panels and saves, happens only once.
    /// </summary>
    private bool Paso;

    public int temporalComparacion;

    /// <summary>
    /// Total helmets across all levels, rebuilt in Start and raised only by the gain when a level
    /// gets a better rating.
    /// </summary>
    public int contadorCascos, cantidadCascos;

    /// <summary>
    /// Set by GoblinsSeleccionados and decide whether a goblin's row shows its figures or the 'No
    /// limpió.' text.
    /// </summary>
    public bool HinkActivo = false;
    public bool GroldActivo = false;
    public bool HagobActivo = false;
    public bool ShagalActivo = false;
    public bool ImoxActivo =  false;

    /// <summary>
    /// Chosen by scene family on victory; minus the table term it forms the divisor of the space
    /// score.
    /// </summary>
    public int celdasEstapa;

    public string indiceAuxiliar1="";
     public string indiceAuxiliar2="";
      public string indiceAuxiliar3="";



    // Start is called before the first frame update
    void Start()
    {
        // Removed before the sums so the stored total is rebuilt purely from the per-level keys
        // below.
        PlayerPrefs.DeleteKey("cantidadCascos");

        // Levels 1 to 9 of each area are summed.
        for(int i=1; i<10; i++)
        {
            indiceAuxiliar1 = i.ToString();
            // A missing key reads as 0, so unplayed levels add nothing; e.g. stored ratings 3, 2
            // and 1 in three levels give a total of 6.
            cantidadCascos = cantidadCascos + PlayerPrefs.GetInt("Taberna_LVL"+indiceAuxiliar1, 0);

        }

        for(int i=1; i<10; i++)
        {
            indiceAuxiliar2 = i.ToString();
            cantidadCascos = cantidadCascos + PlayerPrefs.GetInt("Feria_LVL"+indiceAuxiliar2, 0);

        }

        for(int i=1; i<10; i++)
        {
            indiceAuxiliar3 = i.ToString();
            cantidadCascos = cantidadCascos + PlayerPrefs.GetInt("Castillo_LVL"+indiceAuxiliar3, 0);

        }

        PlayerPrefs.SetInt("cantidadCascos", cantidadCascos);
    }

    // Update is called once per frame
    void Update()
    {
        CantT1_Sucias = GameObject.FindGameObjectsWithTag("MesaT1");
        CantT2_Sucias = GameObject.FindGameObjectsWithTag("MesaT2");

        MesasSucias = CantT1_Sucias.Length + CantT2_Sucias.Length;


        HinkDet = GameObject.FindGameObjectsWithTag("Hink");

        GroldDet = GameObject.FindGameObjectsWithTag("Grold");

        HagobDet = GameObject.FindGameObjectsWithTag("Hagob");

        ShagalDet= GameObject.FindGameObjectsWithTag("Shagal");

        ImoxDet = GameObject.FindGameObjectsWithTag("Imox");

        // Must run after the five arrays are refreshed, because it reads their lengths.
        GoblinsSeleccionados();


        GoblinsActivos = HinkDet.Length + GroldDet.Length + ShagalDet.Length + HagobDet.Length + ImoxDet.Length;



        // Outcomes are checked only on frames where the trigger entries equal the goblin-tagged
        // objects, e.g. 3 tagged goblins and 3 entries; until then neither branch runs.
        if (GoblinsActivos == GoblinsOnTrigger)
        {


            if (MesasSucias == 0 && !Paso)
            {
                
                SFX_victory.GetComponent<AudioSource>().Play();

                MusicLVL.GetComponent<AudioSource>().Stop();


                desempeño_PopUp.SetActive(true);

                UI_Ingame_Manager.activarCronometroGoblinRuta = false;
                UI_Ingame_Manager.activarCronometroGoblinPlay = false;

                // Elapsed level time as tiempoNivel minus tiempo, e.g. 120 - 95 = 25, which is the
                // value tested against the helmet time limits below.
                UI_Ingame_Manager.tiempoEnPartida = UI_Ingame_Manager.tiempoNivel - UI_Ingame_Manager.tiempo;

                if(HinkActivo)
                    {
                    // Each active goblin adds its distance times 100 to the score sum and shows
                    // its distance times 1.2 in metres; e.g. distanciaHink 3.5 adds 350 and
                    // displays '4.20 m'.
                    espacioAux += (Hink_IA.distanciaHink * 100);

                    textTiempoHink.text = Hink_IA.tiempoHink.ToString("f0") + " segs";

                    textDistanciaHink.text = (Hink_IA.distanciaHink * 1.2f).ToString("f2") + " m";
                    }

                if(GroldActivo)
                    {
                    espacioAux += (Grold_IA.distanciaGrold * 100);

                    textTiempoGrold.text = Grold_IA.tiempoGrold.ToString("f0") + " segs";

                    textDistanciaGrold.text = (Grold_IA.distanciaGrold * 1.2f).ToString("f2") + " m";
                    }

                if(HagobActivo)
                    {
                    espacioAux += (Hagob_IA.distanciaHagob * 100);

                    textTiempoHagob.text = Hagob_IA.tiempoHagob.ToString("f0") + " segs";

                    textDistanciaHagob.text = (Hagob_IA.distanciaHagob * 1.2f).ToString("f2") + " m";
                    }

                if(ImoxActivo)
                    {
                    espacioAux += (Imox_IA.distanciaImox * 100);

                    textTiempoImox.text = Imox_IA.tiempoImox.ToString("f0") + " segs";

                    textDistanciaImox.text = (Imox_IA.distanciaImox * 1.2f).ToString("f2") + " m";
                    }

                if(ShagalActivo)
                    {
                    espacioAux += (Shagal_IA.distanciaShagal * 100);

                    textTiempoShagal.text = Shagal_IA.tiempoShagal.ToString("f0") + " segs";

                    textDistanciaShagal.text = (Shagal_IA.distanciaShagal * 1.2f).ToString("f2") + " m";
                    }

                // Goblins never found by tag show the placeholder text instead of zeros.
                if (HinkActivo == false)
                    {
                        textTiempoHink.text = "No limpió.";

                        textDistanciaHink.text = "No limpió.";
                    }

                    if (GroldActivo == false)
                    {
                        textTiempoGrold.text = "No limpió.";

                        textDistanciaGrold.text = "No limpió.";
                    }

                    if (HagobActivo == false)
                    {
                        textTiempoHagob.text = "No limpió.";

                        textDistanciaHagob.text = "No limpió.";
                    }

                    if (ImoxActivo == false)
                    {
                        textTiempoImox.text = "No limpió.";

                        textDistanciaImox.text = "No limpió.";
                    }

                    if (ShagalActivo == false)
                    {
                        textTiempoShagal.text = "No limpió.";

                        textDistanciaShagal.text = "No limpió.";
                    }



                // A scene name outside these 27 leaves celdasEstapa at its previous value, which
                // comes from the inspector or an earlier assignment.
                if (SceneManager.GetActiveScene().name == "Taberna_LVL1" || SceneManager.GetActiveScene().name == "Taberna_LVL2"
                || SceneManager.GetActiveScene().name == "Taberna_LVL3" || SceneManager.GetActiveScene().name == "Taberna_LVL4"
                || SceneManager.GetActiveScene().name == "Taberna_LVL5" || SceneManager.GetActiveScene().name == "Taberna_LVL6"
                || SceneManager.GetActiveScene().name == "Taberna_LVL7" || SceneManager.GetActiveScene().name == "Taberna_LVL8" || SceneManager.GetActiveScene().name == "Taberna_LVL9")
                {
                    celdasEstapa = 100;
                }

                if  (SceneManager.GetActiveScene().name == "Feria_LVL1" || SceneManager.GetActiveScene().name == "Feria_LVL2"
                || SceneManager.GetActiveScene().name == "Feria_LVL3" || SceneManager.GetActiveScene().name == "Feria_LVL4"
                || SceneManager.GetActiveScene().name == "Feria_LVL5" || SceneManager.GetActiveScene().name == "Feria_LVL6"
                || SceneManager.GetActiveScene().name == "Feria_LVL7" || SceneManager.GetActiveScene().name == "Feria_LVL8" || SceneManager.GetActiveScene().name == "Feria_LVL9")
                {
                    celdasEstapa = 101;
                }

                if  (SceneManager.GetActiveScene().name == "Castillo_LVL1" || SceneManager.GetActiveScene().name == "Castillo_LVL2"
                || SceneManager.GetActiveScene().name == "Castillo_LVL3" || SceneManager.GetActiveScene().name == "Castillo_LVL4"
                || SceneManager.GetActiveScene().name == "Castillo_LVL5" || SceneManager.GetActiveScene().name == "Castillo_LVL6"
                || SceneManager.GetActiveScene().name == "Castillo_LVL7" || SceneManager.GetActiveScene().name == "Castillo_LVL8" || SceneManager.GetActiveScene().name == "Castillo_LVL9")
                {
                    celdasEstapa = 112;
                }


                UI_Ingame_Manager.activarTiempoGeneral = false;

                // Score = 100 - espacioAux / (celdasEstapa - (cantT1 + 2*cantT2)) + compensacion,
                // divided in float. Example: a Taberna scene gives 100, cantT1 4 and cantT2 6
                // leave 100 - 16 = 84, espacioAux 420 gives 420 / 84 = 5, so espacio is 95 and
                // shows '95%'.
                espacio = (100 - (espacioAux/(celdasEstapa -(AlmNumMesas.cantT1 + AlmNumMesas.cantT2*2)))+compensacion) ;

                space.text = espacio.ToString("f0") + "%";

                totalTime.text = UI_Ingame_Manager.tiempoDesdePlay.ToString("f0") + " segs";
                
                tiempoRuta.text = UI_Ingame_Manager.tiempoDesdeRuta.ToString("f0") + " segs";

                // Absolute value, so a negative elapsed time still displays as a positive count.
                tiempoUbicacionMesas.text = Mathf.Abs(UI_Ingame_Manager.tiempoEnPartida).ToString("f0") + " segs";

                // Tiers are tried in order: at most 30 s with a score above 88 earns 3 helmets, at
                // most 40 s above 78 earns 2, any other win earns 1; e.g. 35 s with 90 fails the
                // first test and earns 2.
                if (UI_Ingame_Manager.tiempoEnPartida <= 30 && espacio > 88)
                {
                    casco3.SetActive(true);

                    nombreNivel = SceneManager.GetActiveScene().name;

                // Previous best for this level, 0 if never rated; only a higher rating is stored,
                // and the total grows by new minus old (from 1 to 3 adds 2), so replaying at the
                // same or a lower tier adds nothing.
                temporalComparacion = PlayerPrefs.GetInt(nombreNivel, 0);

                if(temporalComparacion < 3)
                {
                    PlayerPrefs.SetInt(nombreNivel, 3);

                    if(temporalComparacion == 0)
                    {
                        cantidadCascos = cantidadCascos + 3;

                        PlayerPrefs.SetInt("cantidadCascos",cantidadCascos);
                    }

                    if(temporalComparacion == 1)
                    {
                        cantidadCascos = cantidadCascos + 2;

                        PlayerPrefs.SetInt("cantidadCascos",cantidadCascos);
                    }

                    if(temporalComparacion == 2)
                        {
                            cantidadCascos = cantidadCascos + 1;

                            PlayerPrefs.SetInt("cantidadCascos",cantidadCascos);

                        }

                    // Writes both keys to disk immediately; the value read back afterwards is only
                    // used for logging.
                    PlayerPrefs.Save();   
                    temporalComparacion = PlayerPrefs.GetInt(nombreNivel, 0);
                    Debug.Log("EN TU MOCHILA DE CASCOS TENESSSSSS:"+PlayerPrefs.GetInt("cantidadCascos", 0));
                    Debug.Log("SEGUARDO:"+temporalComparacion);
                }

                }

                else if (UI_Ingame_Manager.tiempoEnPartida <= 40 && espacio > 78)
                {
                    casco2.SetActive(true);

                    nombreNivel = SceneManager.GetActiveScene().name;

                temporalComparacion = PlayerPrefs.GetInt(nombreNivel, 0);

                if(temporalComparacion < 2)
                {
                    PlayerPrefs.SetInt(nombreNivel, 2);

                    if(temporalComparacion == 0)
                    {
                        cantidadCascos = cantidadCascos + 2;

                        PlayerPrefs.SetInt("cantidadCascos",cantidadCascos);
                    }

                    if(temporalComparacion == 1)
                    {
                        cantidadCascos = cantidadCascos + 1;

                        PlayerPrefs.SetInt("cantidadCascos",cantidadCascos);
                    }

                    PlayerPrefs.Save();   
                    temporalComparacion = PlayerPrefs.GetInt(nombreNivel, 0);
                    Debug.Log("EN TU MOCHILA DE CASCOS TENESSSSSS:"+ PlayerPrefs.GetInt("cantidadCascos", 0));
                   Debug.Log("SEGUARDO:"+temporalComparacion);
                } 
                }
                else
                {
                    // Fallback tier: any win earns one helmet, stored only if the level had no
                    // rating yet.
                    casco1.SetActive(true);

                    nombreNivel = SceneManager.GetActiveScene().name;

                temporalComparacion = PlayerPrefs.GetInt(nombreNivel, 0);

                if(temporalComparacion < 1)
                {
                    PlayerPrefs.SetInt(nombreNivel, 1);

                    if(temporalComparacion == 0)
                    {
                        cantidadCascos = cantidadCascos + 1;

                        PlayerPrefs.SetInt("cantidadCascos",cantidadCascos);
                    }

                    PlayerPrefs.Save();  
                    temporalComparacion = PlayerPrefs.GetInt(nombreNivel, 0); 
                    Debug.Log("EN TU MOCHILA DE CASCOS TENESSSSSS:"+ PlayerPrefs.GetInt("cantidadCascos", 0));
                    Debug.Log("SEGUARDO:"+temporalComparacion);
                }
                }

                // Update keeps being called with timeScale 0, but Paso now makes both outcome
                // branches skip.
                Paso = true;

                Time.timeScale = 0;
                
            }

            else if (MesasSucias > 0 && !Paso)
            {
                // Defeat: every tagged goblin has arrived yet table-tagged objects remain; no
                // rating or PlayerPrefs value changes.
                Derrota.SetActive(true);
                 condicion.SetActive(true);

                MusicLVL.GetComponent<AudioSource>().Stop();
                
                SFX_derrota.GetComponent<AudioSource>().Play();

                Paso = true;
                Time.timeScale = 0;
            }

        }

    }

    /// <summary>
    /// Each goblin-tagged collider entry adds one to GoblinsOnTrigger and sets that goblin's static
    /// stop flag; every entry event counts, including repeats by the same goblin.
    /// </summary>
    public void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.tag == "Hink")
        {
            GoblinsOnTrigger++;
            Hink_IA.stopHink = true;
            
        }

        if (other.gameObject.tag == "Grold")
        {
            GoblinsOnTrigger++;
            Grold_IA.stopGrold = true;
            
        }

        if (other.gameObject.tag == "Shagal")
        {
            GoblinsOnTrigger++;
            Shagal_IA.stopShagal = true;
            
        }

        if (other.gameObject.tag == "Hagob")
        {
            GoblinsOnTrigger++;
            Hagob_IA.stopHagob = true;
            
        }

        if (other.gameObject.tag == "Imox")
        {
            GoblinsOnTrigger++;
            Imox_IA.stopImox = true;
            
        }
    }

    /// <summary>
    /// Only ever sets flags to true, so a goblin seen once keeps its figures shown even if its tag
    /// later disappears.
    /// </summary>
    public void GoblinsSeleccionados()
    {
        if(HinkDet.Length != 0)
        {
            HinkActivo = true;
            
        }

        if(GroldDet.Length != 0)
        {
            GroldActivo = true;

        }
        
        if(HagobDet.Length != 0)
        {
            HagobActivo = true;

        }


        if(ImoxDet.Length != 0)
        {
            ImoxActivo = true;

        }


        if(ShagalDet.Length != 0)
        {
            ShagalActivo = true;

        }


    }

}
