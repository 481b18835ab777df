/*
 * Sets up the three level-select menus once, in Start, from saved PlayerPrefs values. The helmet
 * count under "cantidadCascos" decides which menus open: Taberna is always set up, Feria at 15 or
 * more, Castillo at 30 or more. For each open menu, the stored value of levels 1 to 9 hides one
 * overlay child and shows up to one of three marks on that level's button. A menu that stays
 * closed shows a panel with the count divided by three instead. Values saved later show only when
 * Start runs again.
 */
using UnityEngine;
using UnityEngine.UI;

public class ControladorBotones : MonoBehaviour
{
    public GameObject botonesTaberna;
    public GameObject botonesFeria;
    public GameObject botonesCastillo;
    /// <summary>
    /// Indexed by level number 1 to 9, so slot 0 is never written; auxiliar1 and auxiliar2 do the
    /// same for Feria and Castillo.
    /// </summary>
    public int[] auxiliar = new int[10];
    public int[] auxiliar1 = new int[10];
    public int[] auxiliar2 = new int[10];
    /// <summary>
    /// Hold the current level number as text while the PlayerPrefs keys are built.
    /// </summary>
    public string indiceAuxiliar1="";
    public string indiceAuxiliar2="";
    public string indiceAuxiliar3="";
    public int auxiliarMochilaCascos;
    /// <summary>
    /// Assigned only when the matching menu stays closed.
    /// </summary>
    Text CapaFeria;
    Text CapaCastillo;
    public bool primeraVez;

    void Start()
    {
        // A missing key reads as 0, which keeps both Feria and Castillo closed.
        auxiliarMochilaCascos = PlayerPrefs.GetInt("cantidadCascos", 0);

        // Reads keys "Taberna_LVL1" to "Taberna_LVL9"; a missing key reads as 0 and leaves that
        // level's overlay and marks as they are.
        for (int i = 1; i < 10; i++)
        {
            indiceAuxiliar1 = i.ToString();
            auxiliar[i]=PlayerPrefs.GetInt("Taberna_LVL"+indiceAuxiliar1,0);
            Debug.Log("indice del hijo: "+(i-1) + " CascoAlmacenado: "+auxiliar[i]);
        // Together these nine checks hide child i+10 (children 11 to 19) for any level whose
        // stored value is nonzero, whatever that value is.
        if(i==1 && auxiliar[1]!=0 ){
            botonesTaberna.transform.GetChild(i+10).gameObject.SetActive(false);
        }
        if(i==2 && auxiliar[2]!=0 ){
            botonesTaberna.transform.GetChild(i+10).gameObject.SetActive(false);
        }
        if(i==3 && auxiliar[3]!=0 ){
            botonesTaberna.transform.GetChild(i+10).gameObject.SetActive(false);
        }
        if(i==4 && auxiliar[4]!=0 ){
            botonesTaberna.transform.GetChild(i+10).gameObject.SetActive(false);
        }
        if(i==5 && auxiliar[5]!=0 ){
            botonesTaberna.transform.GetChild(i+10).gameObject.SetActive(false);
        }
        if(i==6 && auxiliar[6]!=0 ){
            botonesTaberna.transform.GetChild(i+10).gameObject.SetActive(false);
        }
        if(i==7 && auxiliar[7]!=0 ){
            botonesTaberna.transform.GetChild(i+10).gameObject.SetActive(false);
        }
        if(i==8 && auxiliar[8]!=0 ){
            botonesTaberna.transform.GetChild(i+10).gameObject.SetActive(false);
        }
        if(i==9 && auxiliar[9]!=0 ){
            botonesTaberna.transform.GetChild(i+10).gameObject.SetActive(false);
        }
        // Values 1, 2 and 3 turn on the first, second or third child of button i-1; for example
        // level 4 stored as 2 hides child 14 and shows child 1 of child 3. Other nonzero values
        // hide the overlay but show no mark.
        if(auxiliar[i]==1){
            botonesTaberna.transform.GetChild(i-1).GetChild(0).gameObject.SetActive(true);
            }
        if(auxiliar[i]==2){
            botonesTaberna.transform.GetChild(i-1).GetChild(1).gameObject.SetActive(true);
            }
        if(auxiliar[i]==3){
            botonesTaberna.transform.GetChild(i-1).GetChild(2).gameObject.SetActive(true);
            }
            }
        if(auxiliarMochilaCascos>=15){
            // Child 11 is hidden as soon as the menu opens; the loop below has no i==1 check, so
            // it hides overlays only for levels 2 to 9, while marks still follow every level's
            // stored value.
            botonesFeria.transform.GetChild(11).gameObject.SetActive(false);
            // Keys "Feria_LVL1" to "Feria_LVL9".
            for (int i = 1; i < 10; i++) //los bucles son arreglos locos que yo hice para que todo eso que esta en la taberna me tome en los demas, son loops para desactivar el candado y la carpa de cascos
            {
            indiceAuxiliar2 = i.ToString();
            auxiliar1[i]=PlayerPrefs.GetInt("Feria_LVL"+indiceAuxiliar2,0);

        if(i==2 && auxiliar1[2]!=0 ){
            botonesFeria.transform.GetChild(i+10).gameObject.SetActive(false);
        }
        if(i==3 && auxiliar1[3]!=0 ){
            botonesFeria.transform.GetChild(i+10).gameObject.SetActive(false);
        }
        if(i==4 && auxiliar1[4]!=0 ){
            botonesFeria.transform.GetChild(i+10).gameObject.SetActive(false);
        }
        if(i==5 && auxiliar1[5]!=0 ){
           botonesFeria.transform.GetChild(i+10).gameObject.SetActive(false);
        }
        if(i==6 && auxiliar1[6]!=0 ){
            botonesFeria.transform.GetChild(i+10).gameObject.SetActive(false);
        }
        if(i==7 && auxiliar1[7]!=0 ){
            botonesFeria.transform.GetChild(i+10).gameObject.SetActive(false);
                    }
        if(i==8 && auxiliar1[8]!=0 ){
            botonesFeria.transform.GetChild(i+10).gameObject.SetActive(false);
        }
        if(i==9 && auxiliar1[9]!=0 ){
            botonesFeria.transform.GetChild(i+10).gameObject.SetActive(false);
        }
        if(auxiliar1[i]==1){
            botonesFeria.transform.GetChild(i-1).GetChild(0).gameObject.SetActive(true);
            }
        if(auxiliar1[i]==2){
            botonesFeria.transform.GetChild(i-1).GetChild(1).gameObject.SetActive(true);
            }
        if(auxiliar1[i]==3){
            botonesFeria.transform.GetChild(i-1).GetChild(2).gameObject.SetActive(true);
            }
            }
        }
        else{
            // The third child of child 20 gets the count divided by three, rounded down by integer
            // division; a count of 14 shows 4.
            botonesFeria.transform.GetChild(20).gameObject.SetActive(true);
            CapaFeria = botonesFeria.transform.GetChild(20).GetChild(2).GetComponent<Text>();
            CapaFeria.text=(auxiliarMochilaCascos/3).ToString();
        }

                // Same layout as the Feria, with a threshold of 30 helmets and keys
                // "Castillo_LVL1" to "Castillo_LVL9".
                if(auxiliarMochilaCascos>=30){
            // Same as the Feria block: child 11 is hidden here and the loop hides overlays for
            // levels 2 to 9.
            botonesCastillo.transform.GetChild(11).gameObject.SetActive(false);
            for (int i = 1; i < 10; i++) //los bucles son arreglos locos que yo hice para que todo eso que esta en la taberna me tome en los demas, son loops para desactivar el candado y la carpa de cascos
            {
            indiceAuxiliar3 = i.ToString();
            auxiliar2[i]=PlayerPrefs.GetInt("Castillo_LVL"+indiceAuxiliar3,0);

        if(i==2 && auxiliar2[2]!=0 ){
            botonesCastillo.transform.GetChild(i+10).gameObject.SetActive(false);
        }
        if(i==3 && auxiliar2[3]!=0 ){
            botonesCastillo.transform.GetChild(i+10).gameObject.SetActive(false);
        }
        if(i==4 && auxiliar2[4]!=0 ){
            botonesCastillo.transform.GetChild(i+10).gameObject.SetActive(false);
        }
        if(i==5 && auxiliar2[5]!=0 ){
            botonesCastillo.transform.GetChild(i+10).gameObject.SetActive(false);
        }
        if(i==6 && auxiliar2[6]!=0 ){
            botonesCastillo.transform.GetChild(i+10).gameObject.SetActive(false);
        }
        if(i==7 && auxiliar2[7]!=0 ){
            botonesCastillo.transform.GetChild(i+10).gameObject.SetActive(false);
        }
        if(i==8 && auxiliar2[8]!=0 ){
            botonesCastillo.transform.GetChild(i+10).gameObject.SetActive(false);
        }
        if(i==9 && auxiliar2[9]!=0 ){
            botonesCastillo.transform.GetChild(i+10).gameObject.SetActive(false);
        }
        if(auxiliar2[i]==1){
            botonesCastillo.transform.GetChild(i-1).GetChild(0).gameObject.SetActive(true);
            }
        if(auxiliar2[i]==2){
            botonesCastillo.transform.GetChild(i-1).GetChild(1).gameObject.SetActive(true);
            }
        if(auxiliar2[i]==3){
            botonesCastillo.transform.GetChild(i-1).GetChild(2).gameObject.SetActive(true);
            }
            }
            
            }
            

            else{
                // Runs whenever the count is under 30, so with 15 to 29 the Feria opens while this
                // panel shows, for example 20 / 3 = 6.
                botonesCastillo.transform.GetChild(20).gameObject.SetActive(true);
                CapaCastillo = botonesCastillo.transform.GetChild(20).GetChild(2).GetComponent<Text>();
                CapaCastillo.text=(auxiliarMochilaCascos/3).ToString();
            }
    }

    
        
    
}
