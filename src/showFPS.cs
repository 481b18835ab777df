using UnityEngine;
using UnityEngine.UI; //To GET UI Text COMPONENT


/// <summary>
/// Shows a smoothed frame rate in a UI Text.
/// </summary>
public class showFPS : MonoBehaviour
{
    public Text fpsText;
    public float deltaTime;

    //Update is called each frame
    void Update()
    {
        //we calculate the time of the last frame using the unity function Time.deltaTime //1/60 frames = 16ms
        deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
        // Example: a smoothed 0.0166 s frame gives about 60.2, and Ceil shows 61.
        float fps = 1.0f / deltaTime;    //to convert frame time to frames per second

        //this function refresh the text field defined as fpsText
        fpsText.text = Mathf.Ceil(fps).ToString();
    }
}
