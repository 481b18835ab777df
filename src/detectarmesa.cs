/*
 * While a collider tagged "MesaT1" or "MesaT2" stays in the trigger, col is hidden and coltra
 * shown; when it leaves, the two swap back.
 */
using UnityEngine;

public class detectarmesa : MonoBehaviour
{
    public GameObject col;
    public GameObject coltra;
    private void OnTriggerStay(Collider other) {
        if (other.gameObject.tag == "MesaT2") {
            col.SetActive(false);
            coltra.SetActive(true);
        }
        if(other.gameObject.tag== "MesaT1"){ 
col.SetActive(false);
            coltra.SetActive(true);}
    }

    /// <summary>
    /// Leaving colliders with any other tag change neither object.
    /// </summary>
    private void OnTriggerExit(Collider other) {
        if (other.gameObject.tag == "MesaT2") {
            col.SetActive(true);
            coltra.SetActive(false);
        }
                if(other.gameObject.tag== "MesaT1"){ 
col.SetActive(true);
            coltra.SetActive(false);}
       
    }
}
