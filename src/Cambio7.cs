using UnityEngine;

/// <summary>
/// After 6 seconds ends the eating scene: shows Jiff4 and the waiters, stops ambience, shows the
/// dirty tables and starts the music.
/// </summary>
public class Cambio7 : MonoBehaviour
{
    public GameObject Jiff1;
    public GameObject Jiff2;
    public GameObject Jiff12;

    private float tiempo_Start;
    private float tiempo_End = 6;

    public GameObject Comiendo;
    public GameObject SfxAmbientacion;

    public GameObject MesasSuciasPequeñas;
    public GameObject MesasSuciasPequeñas2;
    public GameObject MesasSuciasPequeñas3;
    public GameObject MesasSuciasMedianas;
    public GameObject MesasSuciasMedianas2;

    public GameObject MusicaEta;

    public GameObject Jiff7;

    public GameObject Jiff4;

    public GameObject Mozos;

    

    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Re-runs every frame after 6 seconds; MusicaEta.Play() is called only while the track is
        // not playing, so it is not restarted each time.
        tiempo_Start += Time.deltaTime;
        if (tiempo_Start >= tiempo_End)
        {

            Jiff4.SetActive(true);
            Mozos.SetActive(true);

            Comiendo.SetActive(false);
            // Only the AudioSource is stopped; the SfxAmbientacion object stays active.
            SfxAmbientacion.GetComponent<AudioSource>().Stop();

            MesasSuciasPequeñas.SetActive(true);
            MesasSuciasPequeñas2.SetActive(true);
            MesasSuciasPequeñas3.SetActive(true);

            MesasSuciasMedianas.SetActive(true);
            MesasSuciasMedianas2.SetActive(true);

            if (!MusicaEta.GetComponent<AudioSource>().isPlaying) MusicaEta.GetComponent<AudioSource>().Play();

            // Jiff7 is hidden every frame after the 6 seconds, overriding anything that turns it
            // back on later.
            Jiff7.SetActive(false);
        }
    }
}
