using UnityEngine;

/// <summary>
/// When the game is frozen the sprite is moved to sorting order 4.
/// </summary>
public class ColLayer : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

        if(Time.timeScale == 0)
            {
                GetComponent<SpriteRenderer>().sortingOrder = 4;
            }
        
    }
}
