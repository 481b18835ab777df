using UnityEngine;

/// <summary>
/// Shows the next button once 3 seconds of scaled time have passed; it is never hidden again.
/// </summary>
public class TiempoBoton : MonoBehaviour
{
    private float tiempo_End = 3;
    private float tiempo_Start;

    public GameObject BotonSiguiente;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Uses scaled time, so it does not advance while Time.timeScale is 0.
        tiempo_Start += Time.deltaTime;

        if(tiempo_Start >= tiempo_End)
        {
            BotonSiguiente.SetActive(true);
        }
    }
}
