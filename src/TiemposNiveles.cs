/*
 * Sets the countdown length UI_Ingame_Manager.tiempo and ActivateDesempñeoW.compensacion for the
 * active scene, chosen by its exact name, once when this object starts. Both are statics, so
 * whatever reads them later in the scene sees these values. The three series of nine levels share
 * one time ladder, from 60 seconds at level 1 to 140 at level 9 in steps of 10. Only compensacion
 * differs between the series.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TiemposNiveles : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

        // Names are compared exactly, including case. The checks are separate ifs, but because the
        // names all differ, at most one block runs.
        if (SceneManager.GetActiveScene().name == "Taberna_LVL1")
        {
            // Set in Start, so a script whose own Start runs earlier in the same frame still sees
            // the previous value.
            UI_Ingame_Manager.tiempo = 60f;
            // Level n gets 50 + 10·n seconds: level 1 here gives 60, and level 5 gives 100.
            ActivateDesempñeoW.compensacion = 6;
        }

        if (SceneManager.GetActiveScene().name == "Taberna_LVL2")
        {
            UI_Ingame_Manager.tiempo = 70f;
            ActivateDesempñeoW.compensacion = 6;
        }


        if (SceneManager.GetActiveScene().name == "Taberna_LVL3")
        {
            UI_Ingame_Manager.tiempo = 80f;
            ActivateDesempñeoW.compensacion = 6;
        }


        if (SceneManager.GetActiveScene().name == "Taberna_LVL4")
        {
            UI_Ingame_Manager.tiempo = 90f;
            ActivateDesempñeoW.compensacion = 6;
        }

        if (SceneManager.GetActiveScene().name == "Taberna_LVL5")
        {
            UI_Ingame_Manager.tiempo = 100f;
            // Taberna uses 6 for levels 1 to 4 and 8 from level 5 onward.
            ActivateDesempñeoW.compensacion = 8;
        }

        if (SceneManager.GetActiveScene().name == "Taberna_LVL6")
        {
            UI_Ingame_Manager.tiempo = 110f;
            ActivateDesempñeoW.compensacion = 8;
        }


        if (SceneManager.GetActiveScene().name == "Taberna_LVL7")
        {
            UI_Ingame_Manager.tiempo = 120f;
            ActivateDesempñeoW.compensacion = 8;

        }

        if (SceneManager.GetActiveScene().name == "Taberna_LVL8")
        {
            UI_Ingame_Manager.tiempo = 130f;
            ActivateDesempñeoW.compensacion = 8;
        }

        if (SceneManager.GetActiveScene().name == "Taberna_LVL9")
        {
            UI_Ingame_Manager.tiempo = 140f;
            ActivateDesempñeoW.compensacion = 8;
        }

        

        // Every Feria level uses compensacion 8, with the same times as Taberna.
        if (SceneManager.GetActiveScene().name == "Feria_LVL1")
        {
            UI_Ingame_Manager.tiempo = 60f;
            ActivateDesempñeoW.compensacion = 8;

        }



        if (SceneManager.GetActiveScene().name == "Feria_LVL2")
        {
            UI_Ingame_Manager.tiempo = 70f;
            ActivateDesempñeoW.compensacion = 8;

        }

        if (SceneManager.GetActiveScene().name == "Feria_LVL3")
        {
            UI_Ingame_Manager.tiempo = 80f;
            ActivateDesempñeoW.compensacion = 8;
        }

        if (SceneManager.GetActiveScene().name == "Feria_LVL4")
        {
            UI_Ingame_Manager.tiempo = 90f;
            ActivateDesempñeoW.compensacion = 8;
        }

        if (SceneManager.GetActiveScene().name == "Feria_LVL5")
        {
            UI_Ingame_Manager.tiempo = 100f;
            ActivateDesempñeoW.compensacion = 8;
        }

        if (SceneManager.GetActiveScene().name == "Feria_LVL6")
        {
            UI_Ingame_Manager.tiempo = 110f;
            ActivateDesempñeoW.compensacion = 8;
        }

        if (SceneManager.GetActiveScene().name == "Feria_LVL7")
        {
            UI_Ingame_Manager.tiempo = 120f;
            ActivateDesempñeoW.compensacion = 8;
        }

        if (SceneManager.GetActiveScene().name == "Feria_LVL8")
        {
            UI_Ingame_Manager.tiempo = 130f;
            ActivateDesempñeoW.compensacion = 8;
        }

        if (SceneManager.GetActiveScene().name == "Feria_LVL9")
        {
            // Level 9 in each series gets 140 seconds, the longest of its series.
            UI_Ingame_Manager.tiempo = 140f;
            ActivateDesempñeoW.compensacion = 8;
        }




        // Castillo uses 6 up to level 7 and 8 for levels 8 and 9.
        if (SceneManager.GetActiveScene().name == "Castillo_LVL1")
        {
            UI_Ingame_Manager.tiempo = 60f;
            ActivateDesempñeoW.compensacion = 6;

        }


        if (SceneManager.GetActiveScene().name == "Castillo_LVL2")
        {
            UI_Ingame_Manager.tiempo = 70f;
            ActivateDesempñeoW.compensacion = 6;
        }

        if (SceneManager.GetActiveScene().name == "Castillo_LVL3")
        {
            UI_Ingame_Manager.tiempo = 80f;
            ActivateDesempñeoW.compensacion = 6;
        }

        if (SceneManager.GetActiveScene().name == "Castillo_LVL4")
        {
            UI_Ingame_Manager.tiempo = 90f;
            ActivateDesempñeoW.compensacion = 6;
        }

        if (SceneManager.GetActiveScene().name == "Castillo_LVL5")
        {
            // Castillo level 5 keeps 6, while level 5 of Taberna and Feria uses 8.
            UI_Ingame_Manager.tiempo = 100f;
            ActivateDesempñeoW.compensacion = 6;
        }

        if (SceneManager.GetActiveScene().name == "Castillo_LVL6")
        {
            UI_Ingame_Manager.tiempo = 110f;
            ActivateDesempñeoW.compensacion = 6;
        }

        if (SceneManager.GetActiveScene().name == "Castillo_LVL7")
        {
            UI_Ingame_Manager.tiempo = 120f;
            ActivateDesempñeoW.compensacion = 6;
        }

        if (SceneManager.GetActiveScene().name == "Castillo_LVL8")
        {
            UI_Ingame_Manager.tiempo = 130f;
            ActivateDesempñeoW.compensacion = 8;
        }

        if (SceneManager.GetActiveScene().name == "Castillo_LVL9")
        {
            // For a scene matching none of these names, neither static is touched, and both keep
            // the value from an earlier scene or their initial value.
            UI_Ingame_Manager.tiempo = 140f;
            ActivateDesempñeoW.compensacion = 8;
        }



    }

    // Update is called once per frame
    void Update()
    {

    }
}
