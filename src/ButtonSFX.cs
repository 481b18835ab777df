using UnityEngine;

/// <summary>
/// Has no behaviour; only the component exists.
/// </summary>
public class ButtonSFX : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
