using UnityEngine;

/// <summary>
/// After 8 seconds shows the last dialogue, Jiff11, with the play button.
/// </summary>
public class Cambio6 : MonoBehaviour
{
    public GameObject Jiff10;
    public GameObject Jiff11;
    public GameObject BotonPlay;

    private float tiempo_Start;
    private float tiempo_End = 8;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Because the swap repeats every frame, anything else that hides BotonPlay afterwards is
        // undone on the next frame.
        tiempo_Start += Time.deltaTime;
        if (tiempo_Start >= tiempo_End)
        {
            Jiff10.SetActive(false);
            Jiff11.SetActive(true);
            BotonPlay.SetActive(true);
        }
    }
}
