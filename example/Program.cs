using System;
using UnityEngine;

/// <summary>
/// Juega el nivel 1 de la taberna como lo harían el motor (aquí el sustituto de stubs/UnityEngine) y un
/// jugador, e imprime lo que el jugador leería.
/// </summary>
public static class Program
{
    public static void Main()
    {
        // Menu runs before Construir, so the menu's sound objects already exist when the level
        // scene loads.
        Taberna.Menu();
        Taberna t = Taberna.Construir();
        Console.WriteLine("Escena: " + UnityEngine.SceneManagement.SceneManager.GetActiveScene().name + ", reloj " + t.Reloj + " (congelado: " + (Time.timeScale == 0) + "); bandeja: " + t.almacen.mt1.text + " pequeña, " + t.almacen.mt2.text + " mediana");

        t.ui.OnPlayStLevel();
        t.seleccion.OnClickHink();
        // 0.5 s is ten frames of Taberna.Paso (0.5 / 0.05).
        Taberna.Frames(0.5f);
        Console.WriteLine("Hink elegido, punto de inicio: " + GameObject.FindGameObjectsWithTag("pIncioHink").Length + "; reloj " + t.Reloj);

        t.UbicarMesas();
        Console.WriteLine("Mesas en la bandeja: " + t.almacen.mt1.text + " pequeñas, " + t.almacen.mt2.text + " medianas; botón de ruta visible: " + t.almacen.BotonRuta.activeSelf + "; reloj " + t.Reloj);

        t.ui.OnRouteButton();
        t.DibujarRuta();
        // 1.5 s is thirty frames of 0.05 s.
        Taberna.Frames(1.5f);
        Console.WriteLine("Sombras de la ruta de Hink: " + GameObject.FindGameObjectsWithTag("BlueShade").Length + "; reloj " + t.Reloj);

        t.ui.OnPlayButton();
        // Stops at the first frame that shows the win panel, the dirty-table defeat or the
        // time-out defeat; 2000 frames of 0.05 s cap play at 100 simulated seconds, the case the
        // last branch reports.
        for (int i = 0; i < 2000 && !t.desempeno.desempeño_PopUp.activeSelf && !t.desempeno.Derrota.activeSelf && !t.ui.DerrotaS.activeSelf; i++)
            Engine.Frame(Taberna.Paso);
        Console.WriteLine("Reloj al final: " + t.Reloj);

        ActivateDesempñeoW d = t.desempeno;
        if (d.desempeño_PopUp.activeSelf)
        {
            Console.WriteLine("Victoria (suena: " + d.SFX_victory.GetComponent<AudioSource>().isPlaying + ")");
            Console.WriteLine("Espacio: " + d.space.text + ", tiempo total: " + d.totalTime.text + ", ruta: " + d.tiempoRuta.text + ", ubicación de mesas: " + d.tiempoUbicacionMesas.text);
            Console.WriteLine("Hink: " + d.textTiempoHink.text + ", " + d.textDistanciaHink.text + "; Grold: " + d.textTiempoGrold.text);
            Console.WriteLine("Cascos: " + (d.casco3.activeSelf ? 3 : d.casco2.activeSelf ? 2 : d.casco1.activeSelf ? 1 : 0));
        }
        else if (d.Derrota.activeSelf) Console.WriteLine("Derrota: quedaron mesas sucias (" + GameObject.FindGameObjectsWithTag("MesaT1").Length + GameObject.FindGameObjectsWithTag("MesaT2").Length + ")");
        else if (t.ui.DerrotaS.activeSelf) Console.WriteLine("Derrota: se acabó el tiempo");
        else Console.WriteLine("Sin resultado: Hink no llegó a la salida");
        Console.WriteLine("Guardado: Taberna_LVL1 = " + PlayerPrefs.GetInt("Taberna_LVL1") + ", cantidadCascos = " + PlayerPrefs.GetInt("cantidadCascos") + " (" + PlayerPrefs.file + ")");
    }
}
