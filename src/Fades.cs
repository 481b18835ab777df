/*
 * Runs a timed scene change: after about five seconds it starts the "Fade Out" animation, and
 * about three seconds later it loads the scene named by scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Fades : MonoBehaviour {

    float segSt;
    float segCh;
    bool fadeOutOn = false;
    public string scene;
    
     void Update()
    {
        if (segSt <= 5)
        {
            segSt += Time.deltaTime;
        }
        else
        {
            FadeOut();
        }

        if (fadeOutOn)
        {
            segCh += Time.deltaTime;
        }

        if (segCh >= 3)
        {
            SceneManager.LoadScene(scene);
        }
    }

    void FadeOut()
    {
        GetComponent<Animator>().Play("Fade Out");
        fadeOutOn = true;
    }
}
