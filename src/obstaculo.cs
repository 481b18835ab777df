using UnityEngine;

/// <summary>
/// Places one obstacle prefab at one of the six points p1 to p6 when the scene starts.
/// </summary>
public class obstaculo : MonoBehaviour
{
    public GameObject p1, p2, p3,p4,p5, p6;
    public GameObject[] puntos;

    GameObject puntoEvento1;

    public GameObject ObstaculoPrefab1;

    int k;
    int l;
    int i;

    public bool Evento;
    // Start is called before the first frame update
    void Start()
    {
        Evento = true;
        // puntos must be given at least six slots in the inspector or these assignments throw.
        puntos[0] = p1;
        puntos[1] = p2;
        puntos[2] =p3;
        puntos[3] = p4;
        puntos[4] = p5;
        puntos[5] = p6;

        probabilidadEvento();
       
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void probabilidadEvento()
    {
        k = 15;

        // k is set to 15 just above, so this branch always runs.
        if (k <= 20)
        {
            Evento = true;
            lugarEvento();
        }
        


    }

    void lugarEvento()
    {
        if (Evento == true)
        {
            // The integer overload of Random.Range excludes 6, so indices 0 to 5 cover p1 to p6.
            l = Random.Range(0, 6);
            i = Random.Range(0, 6);
            if (i == l)
            {
                l = Random.Range(0, 6);
                i = Random.Range(0, 6);
            }
            puntoEvento1 = puntos[l];
           
            Instantiate(ObstaculoPrefab1, puntoEvento1.transform.position, puntoEvento1.transform.rotation);
            
        }



      
    }

  
        
    }
