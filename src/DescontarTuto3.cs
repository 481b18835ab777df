using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Countdown for tutorial 3; the static fields can be read from the scoring scripts.
/// </summary>
public class DescontarTuto3 : MonoBehaviour
{

    /// <summary>
    /// Static, so the value survives a scene reload; Start sets it back to 60 on every load.
    /// </summary>
    public static float tiempo = 60f;


    public static float tiempoNivel;

    public static float tiempoEnPartida;

    public static float tiempoDesdeRuta;

    public static float tiempoDesdePlay;

    private float tiempoAmarillo;
    private float tiempoRojo;

    public static bool activarCronometroGoblinRuta = false;

    public static bool activarCronometroGoblinPlay = false;

    public GameObject desempeño_PopUp;

    public Text Relojito;
    // Start is called before the first frame update
    void Start()
    {
        // Only Update counts these, so a new load starts them again, even after the countdown ran out.
        tiempo = 60f;
        tiempoDesdeRuta = 0;
        tiempoDesdePlay = 0;
        Relojito.text = "" + tiempo;

        tiempoNivel = tiempo;
        // The timer turns yellow at half time and red at a quarter; for 60 s these are 30 and 15.
        tiempoAmarillo = tiempo / 2;
        tiempoRojo = tiempo / 4;

    }

    // Update is called once per frame
    void Update()
    {
        tiempo -= Time.deltaTime;
        // "f0" rounds to whole seconds, so 0.4 shows as " 0" before the time has run out.
        Relojito.text = " " + tiempo.ToString("f0");

        if (activarCronometroGoblinRuta == true)
        {
            tiempoDesdeRuta += Time.deltaTime;
        }

        if (activarCronometroGoblinPlay == true)
        {
            tiempoDesdePlay += Time.deltaTime;
        }

        if (tiempo <= tiempoAmarillo)
		{
            Relojito.color = Color.yellow;
        }

        // Checked after yellow so red wins once both thresholds are passed.
        if (tiempo <= tiempoRojo)
        {
            Relojito.color = Color.red;
        }

        // timeScale 0 makes deltaTime zero, so tiempo stops just below zero and this block runs
        // again every frame.
        if (tiempo <= 0)
        {
            Debug.Log("Paro");
            Time.timeScale = 0;
            desempeño_PopUp.SetActive(true);
        }

    }
}
