using UnityEngine;

/// <summary>
/// After 8 seconds swaps dialogue Jiff3 for Jiff5 and shows the route-marking control.
/// </summary>
public class Cambio2 : MonoBehaviour
{
    public GameObject MarcarRuta;

    public GameObject Jiff3;
    public GameObject Jiff5;

    private float tiempo_Start;
    private float tiempo_End = 8;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The condition stays true once reached, so the same SetActive calls repeat every frame
        // afterwards.
        tiempo_Start += Time.deltaTime;
        if (tiempo_Start >= tiempo_End)
        {
            Jiff3.SetActive(false);
            Jiff5.SetActive(true);
            MarcarRuta.SetActive(true);
        }
    }
}
