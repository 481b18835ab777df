using UnityEngine;

public class Guardado : MonoBehaviour
{


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

   /// <summary>
   /// Public so that a UI event can call it.
   /// </summary>
   public void guardarData(){
        PlayerPrefs.Save();
    }
}
