using UnityEngine;

/// <summary>
/// After 6 seconds ends the eating phase, like Cambio7 without the dialogue and waiter changes.
/// </summary>
public class Comiendo2 : MonoBehaviour
{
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


    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // After the threshold, this block repeats every frame; MusicaEta's Play() is called only
        // while the track is not playing.
        tiempo_Start += Time.deltaTime;
        if (tiempo_Start >= tiempo_End)
        {
            Comiendo.SetActive(false);
            SfxAmbientacion.GetComponent<AudioSource>().Stop();

            MesasSuciasPequeñas.SetActive(true);
            MesasSuciasPequeñas2.SetActive(true);
            MesasSuciasPequeñas3.SetActive(true);

            MesasSuciasMedianas.SetActive(true);
            MesasSuciasMedianas2.SetActive(true);

            if (!MusicaEta.GetComponent<AudioSource>().isPlaying) MusicaEta.GetComponent<AudioSource>().Play();
        }
    }
}
