using UnityEngine;

/// <summary>
/// After 5 seconds replaces dialogue Jiff6 with Jiff7.
/// </summary>
public class Cambio8 : MonoBehaviour
{
    public GameObject Jiff6;
    public GameObject Jiff7;


    private float tiempo_Start;
    private float tiempo_End = 5;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // 5 seconds here, shorter than the 8-second dialogue steps.
        tiempo_Start += Time.deltaTime;
        if (tiempo_Start >= tiempo_End)
        {
            Jiff6.SetActive(false);
            Jiff7.SetActive(true);
        }
    }
}
