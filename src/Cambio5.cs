using UnityEngine;

/// <summary>
/// After 8 seconds replaces dialogue Jiff9 with Jiff10.
/// </summary>
public class Cambio5 : MonoBehaviour
{

    public GameObject Jiff9;
    public GameObject Jiff10;

    private float tiempo_Start;
    private float tiempo_End = 8;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Once the 8 seconds pass, the two SetActive calls run again on every later frame.
        tiempo_Start += Time.deltaTime;
        if (tiempo_Start >= tiempo_End)
        {
            Jiff9.SetActive(false);
            Jiff10.SetActive(true);
        }
    }
}
