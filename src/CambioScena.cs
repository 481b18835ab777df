using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Shows the loading screen and loads "TutoLvl2" when Hink enters this trigger.
/// </summary>
public class CambioScena : MonoBehaviour
{

    public GameObject pantallaCarga;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Hink")
        {
            // The loading screen is turned on before the async load so it can be seen while the
            // new scene is loading.
            pantallaCarga.SetActive(true);
            SceneManager.LoadSceneAsync("TutoLvl2");
        }
    }
}
