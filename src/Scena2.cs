using UnityEngine;
using UnityEngine.SceneManagement;

public class Scena2 : MonoBehaviour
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

    /// <summary>
    /// A touch by the waiter tagged "Hink" shows the loading screen and starts the next tutorial
    /// scene.
    /// </summary>
    public void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Hink")
        {
            pantallaCarga.SetActive(true);
            SceneManager.LoadSceneAsync("TutoLvl3");
        } 
    }
}
