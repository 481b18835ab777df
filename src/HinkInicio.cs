/*
 * One second after the "rManager" object first touches it, it disables its box collider and retags
 * itself "BlueShade", so Hink_IA can find it.
 */
using UnityEngine;

public class HinkInicio : MonoBehaviour
{
	
    void OnCollisionEnter(Collision Collider)
    {
        if (Collider.gameObject.tag == "rManager")
        {
            Invoke("CollisionDelay",1f);
            
        }
    }
    void CollisionDelay(){
    
           gameObject.GetComponent<BoxCollider>().enabled = false;
            gameObject.tag = "BlueShade";
    
    }
}
