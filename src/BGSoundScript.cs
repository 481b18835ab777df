/*
 * Keeps one persistent instance: the first object to wake is stored and survives scene loads, and
 * any later copy destroys its own GameObject in Awake.
 */
using UnityEngine;

public class BGSoundScript : MonoBehaviour
{

    private static BGSoundScript instance;

    // Start is called before the first frame update
    void Start()
    {

        }


    public static BGSoundScript Instance
    {
        get { return instance; }
    }

    void Awake()
    {
        if (instance != null && instance != this)
        {
            Destroy(this.gameObject);
            return;
        }
        else
        {
            instance = this;
        }
        DontDestroyOnLoad(this.gameObject);
    }
}
