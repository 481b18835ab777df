/*
 * Holds the general game timer off during a three-second eating transition, then resumes it, hides
 * Comiendo, stops the ambient sound and starts the music.
 */
using UnityEngine;
using UnityEngine.UI;

public class TransicionComiendo : MonoBehaviour
{
    private float tiempo_Start;
    private float tiempo_End = 3f;

    public GameObject Comiendo;
    public GameObject SfxAmbientacion;
    public GameObject MusicaEta;
    // Start is called before the first frame update
    void Start()
    {
        UI_Ingame_Manager.activarTiempoGeneral = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Since tiempo_Start is never reset, once it passes 3 seconds the block below runs again
        // on every later frame.
        tiempo_Start += Time.deltaTime;
        if (tiempo_Start >= tiempo_End)
        {
            UI_Ingame_Manager.activarTiempoGeneral = true;
            Comiendo.SetActive(false);
            SfxAmbientacion.GetComponent<AudioSource>().Stop();
            MusicaEta.GetComponent<AudioSource>().Play();
        }
    }
}
