using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The scripts keep static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a new player would: an empty world (Engine.Reset), the scripts' statics at their
/// first values, and a temporary PlayerPrefs file of its own.
/// </summary>
public abstract class Prueba : IDisposable
{
    static readonly List<(FieldInfo campo, object valor)> iniciales = typeof(UI_Ingame_Manager).Assembly.GetTypes()
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(f => !f.IsLiteral && !f.IsInitOnly && !f.FieldType.IsGenericType)
        .Select(f => (f, f.GetValue(null))).ToList();

    readonly string archivo = Path.GetTempFileName();

    protected Prueba()
    {
        Engine.Reset();
        foreach (var (campo, valor) in iniciales) campo.SetValue(null, valor);
        PlayerPrefs.file = archivo;
    }

    public void Dispose() { File.Delete(archivo); }

    protected static string Escena { get { return UnityEngine.SceneManagement.SceneManager.GetActiveScene().name; } }

    protected static T Script<T>(string nombre = "Script") where T : MonoBehaviour
    {
        var script = Taberna.Objeto(nombre, -30, -30).AddComponent<T>();
        Engine.FillBlanks(script);
        return script;
    }

    protected static Component Agregar(GameObject go, Type tipo)
    {
        return (Component)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(tipo).Invoke(go, null);
    }

    /// <summary>Los sonidos del menú, los dos ya apagados por el jugador.</summary>
    protected static void MenuSilenciado()
    {
        Taberna.Menu();
        GameObject.Find("ButtonSfx").GetComponent<AudioSource>().enabled = false;
        GameObject.Find("MusicMenu").GetComponent<AudioSource>().enabled = false;
    }

    protected static bool Suena(GameObject go) { return go.GetComponent<AudioSource>().isPlaying; }

    /// <summary>Un objeto tocable: etiqueta y caja, o disparador.</summary>
    protected static GameObject Cuerpo(string tag, float x, float y, bool trigger = false)
    {
        GameObject go = Taberna.Objeto(tag, x, y, tag);
        Taberna.Caja(go, 0.5f, 0.5f, trigger);
        return go;
    }
}
