using UnityEngine;

/// <summary>
/// After 8 seconds replaces dialogue Jiff7 with Jiff8.
/// </summary>
public class Cambio3 : MonoBehaviour
{
    public GameObject Jiff7;
    public GameObject Jiff8;

    private float tiempo_Start;
    private float tiempo_End = 8;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Time.deltaTime scales with timeScale, so a paused game also pauses this countdown.
        tiempo_Start += Time.deltaTime;
        if (tiempo_Start >= tiempo_End)
        {
            Jiff7.SetActive(false);
            Jiff8.SetActive(true);
        }
    }
}
