using UnityEngine;

/// <summary>
/// Tags its own object "BlueShade" in Start, so FindGameObjectsWithTag calls made before then do
/// not see it.
/// </summary>
public class blueshade : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        transform.tag = "BlueShade";
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
