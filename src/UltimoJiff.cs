using UnityEngine;

/// <summary>
/// Shows JiffFinal once 2 seconds of real time have passed since this object became active.
/// </summary>
public class UltimoJiff : MonoBehaviour
{
    /// <summary>
    /// tiempo de fin
    /// </summary>
    private float tiempo_End = 2;
    /// <summary>
    /// tiempo de comienzo
    /// </summary>
    private float tiempo_Start;

    /// <summary>
    /// referencia al nuevo jifft
    /// </summary>
    public GameObject JiffFinal;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Real time, since every way this panel opens leaves Time.timeScale at 0.
        tiempo_Start += Time.unscaledDeltaTime;

        if (tiempo_Start >= tiempo_End)
        {
            // Called every frame after the delay; it never hides the panel again.
            JiffFinal.SetActive(true);
        }
    }
}
