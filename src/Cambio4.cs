using UnityEngine;

/// <summary>
/// After 8 seconds moves from dialogue Jiff8 to Jiff9 and shows the timer frame.
/// </summary>
public class Cambio4 : MonoBehaviour
{
    public GameObject MarcoTiempo;

    public GameObject Jiff8;
    public GameObject Jiff9;

    private float tiempo_Start;
    private float tiempo_End = 8;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Counting starts when this component first updates, not at scene load, if it is enabled
        // later.
        tiempo_Start += Time.deltaTime;
        if (tiempo_Start >= tiempo_End)
        {
            Jiff8.SetActive(false);
            Jiff9.SetActive(true);
            MarcoTiempo.SetActive(true);
        }
    }
}
