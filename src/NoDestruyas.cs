using UnityEngine;

/// <summary>
/// Keeps its GameObject alive across scene loads; each load of a scene holding another copy adds
/// one more survivor.
/// </summary>
public class NoDestruyas : MonoBehaviour
{
    void Awake(){
        DontDestroyOnLoad(this.gameObject);
    }

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
