using UnityEngine;

/// <summary>
/// Makes the assigned play button visible when the scene starts.
/// </summary>
public class BotonPlayTuto1 : MonoBehaviour
{
    public GameObject BotonPlay;

    // Start is called before the first frame update
    void Start()
    {
        BotonPlay.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
