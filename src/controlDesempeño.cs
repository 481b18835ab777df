/*
 * Shows one of five head objects at a time, chosen by cont, which ChangeSigPj and ChangeAntPj step
 * up or down. Update wraps cont and activates the matching head while deactivating the other four.
 */
using UnityEngine;

public class controlDesempeño : MonoBehaviour
{

    public GameObject CabezaHink,CabezaGrold,CabezaShagal,CabezaHagob,CabezaImox;

    /// <summary>
    /// Display range is 0 to 4; -1 and 5 last at most one frame before Update wraps them.
    /// </summary>
    int  cont=0;





    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
       


         // Downward wrap is handled before the display checks, so stepping back from 0 shows index
         // 4 in the same frame.
         if(cont == -1)
        {
            cont=4;
        }




        if(cont == 0)
        {
           CabezaHink.SetActive(true);
           CabezaGrold.SetActive(false);
           CabezaShagal.SetActive(false);
           CabezaHagob.SetActive(false);
           CabezaImox.SetActive(false);


        }

        if(cont == 1)
        {
           CabezaHink.SetActive(false);
           CabezaGrold.SetActive(true);
           CabezaShagal.SetActive(false);
           CabezaHagob.SetActive(false);
           CabezaImox.SetActive(false);


        }
        if(cont == 2)
        {
            CabezaHink.SetActive(false);
            CabezaGrold.SetActive(false);
            CabezaShagal.SetActive(true);
            CabezaHagob.SetActive(false);
            CabezaImox.SetActive(false);


        }
        if(cont == 3)
        {
           CabezaHink.SetActive(false);
            CabezaGrold.SetActive(false);
            CabezaShagal.SetActive(false);
            CabezaHagob.SetActive(true);
            CabezaImox.SetActive(false);


        }
        if(cont == 4)
        {
            CabezaHink.SetActive(false);
            CabezaGrold.SetActive(false);
            CabezaShagal.SetActive(false);
            CabezaHagob.SetActive(false);
            CabezaImox.SetActive(true);


        }
         // Upward wrap is checked after the display checks, so on the frame cont is 5 no head
         // changes and the previous one stays; index 0 shows on the next frame.
         if(cont == 5)
        {
            cont=0;
        }
        

    }
    public void ChangeSigPj()
    {
        cont +=1;
    }
    public void ChangeAntPj()
    {
        cont -=1;
    }
    

}
