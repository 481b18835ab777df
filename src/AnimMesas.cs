using UnityEngine;

/// <summary>
/// Runs cleaning for one table: plays the cleaning animation of the character that touches it,
/// plays the cleaning sound, clears the dirty overlay and retags the table so it is cleaned only
/// once.
/// </summary>
public class AnimMesas : MonoBehaviour {



	//Reproductor de animaciones de la limpieza para los personajes
	public Animator Mesa_Child_Hink;
	public Animator Mesa_Child_Grold;
	public Animator Mesa_Child_Hagob;
	public Animator Mesa_Child_Shagal;
	public Animator Mesa_Child_Imox;
	//

	GameObject LimpiezaMesa;
	public AudioSource CleanSFX;

	//Determina cuando la mesa es sucia :V
	public GameObject MesaPequeñasSucia;
	public GameObject MesaMedianaSucia;
	public GameObject comiendo;

	public bool cerrarComiendo;
	//

	//Start es llamado cuando la primera frame es actualizada por el juego :v
	void Start () {
		// A null from Find here makes Update throw, because comiendo.activeInHierarchy is read
		// every frame.
		comiendo = GameObject.Find ("NegarDrag");
		Mesa_Child_Hink.GetComponent<Animator>(); //Llamado al animador de la animación de Hink (especifico para cada cliente)
		Mesa_Child_Grold.GetComponent<Animator>();
				// LimpiezaMesa must exist in the scene at Start, or CleanSFX stays unassigned and
				// every cleaning call throws.
				LimpiezaMesa= GameObject.Find("LimpiezaMesa");
		CleanSFX= LimpiezaMesa.GetComponent<AudioSource>();
	}

	void Update () {
		// Once "NegarDrag" goes inactive, the dirty overlay is scheduled 3 seconds later;
		// cerrarComiendo makes this happen once per table.
		if(!comiendo.activeInHierarchy && !cerrarComiendo){
			if(this.gameObject.tag=="MesaT1"){
			Invoke("MesaT1SuciaOn",3.0f);
			}
			if(this.gameObject.tag=="MesaT2"){
				Invoke("MesaT2SuciaOn",3.0f);
			}
			cerrarComiendo = true;
		}
	}

	/// <summary>
	/// OnCollisionStay fires each physics step while in contact, so each branch disables the
	/// BoxCollider and swaps the tag to "MesaLimpia" so the cleaning does not run again.
	/// </summary>
	void OnCollisionStay (Collision colli){ //en el caso de que una persona golpea la mesa que pertenece
//esta mas abajo se reproduce la animación de limpieza
		if(colli.gameObject.tag == "Hink") { // en el caso de gischa colisione

			// The tag is checked before it is changed, so of MesaT1 and MesaT2 only one branch
			// runs per contact.
			if(this.gameObject.tag=="MesaT1"){ //depende de la mesa que colisiona, esta se limpiará y se desactivara la colision de la mesa que esta
				CleanSFX.Play();
				Mesa_Child_Hink.Play("LimpiezaHink"); //reproduccion de la animacion de limpieza
				GetComponent<BoxCollider>().enabled = false; //desactivación de la colision
				Invoke("OnCleanOff_Hink", 1f); //despues de la animación se desarrolla lo de la funcion
				MesaPequeñasSucia.SetActive(false); //se determina si la mesa es sucia o no en la 0003 //es un ensucio falso 
				this.gameObject.tag = "MesaLimpia";
			}
			if(this.gameObject.tag=="MesaT2"){ //lo mismo pero ahora con las mesas medianas
				CleanSFX.Play();
				Mesa_Child_Hink.Play("LimpiezaHink");
				GetComponent<BoxCollider>().enabled = false; 
				Invoke("OnCleanOff_Hink", 2f);
				MesaMedianaSucia.SetActive(false);
				this.gameObject.tag = "MesaLimpia";
			}
			}
			
								


		// The delay passed to Invoke sets how long the cleaning animation and sound last; medium
		// tables (MesaT2) always take one second longer than small ones for the same character.
		if(colli.gameObject.tag == "Grold") { //lo mismo pero con los personajes correspondientes
		 	if(this.gameObject.tag=="MesaT1"){
				
				Mesa_Child_Grold.Play("LimpiezaGrold");
				GetComponent<BoxCollider>().enabled = false;
				CleanSFX.Play();
				Invoke("OnCleanOff_Grold", 0.5f);
				MesaPequeñasSucia.SetActive(false);
				this.gameObject.tag = "MesaLimpia";
			}	
			if(this.gameObject.tag=="MesaT2"){
				
				Mesa_Child_Grold.Play("LimpiezaGrold");
				GetComponent<BoxCollider>().enabled = false;
				CleanSFX.Play();
				Invoke("OnCleanOff_Grold", 1.5f);
				MesaMedianaSucia.SetActive(false);
				this.gameObject.tag = "MesaLimpia";
			}	
		}


		if(colli.gameObject.tag == "Hagob") {
			if(this.gameObject.tag=="MesaT1"){
				Mesa_Child_Hagob.Play("LimpiezaHagob"); //carga la animación de limpieza guideguide
				GetComponent<BoxCollider>().enabled = false;
				CleanSFX.Play();
				Invoke("OnCleanOff_Hagob", 0.75f);
				MesaPequeñasSucia.SetActive(false);
				this.gameObject.tag = "MesaLimpia";
			}		
			if(this.gameObject.tag=="MesaT2"){
				Mesa_Child_Hagob.Play("LimpiezaHagob");
				GetComponent<BoxCollider>().enabled = false;
				CleanSFX.Play();
				Invoke("OnCleanOff_Hagob", 1.75f);
				MesaMedianaSucia.SetActive(false);
				this.gameObject.tag = "MesaLimpia";
			}
		}

		if(colli.gameObject.tag == "Shagal") {
			if(this.gameObject.tag=="MesaT1"){
				Mesa_Child_Shagal.Play("LimpiezaShagal");
				GetComponent<BoxCollider>().enabled = false;
				CleanSFX.Play();
				Invoke("OnCleanOff_Shagal", 1.25f);
				MesaPequeñasSucia.SetActive(false);
				this.gameObject.tag = "MesaLimpia";
			}
			if(this.gameObject.tag=="MesaT2"){
				Mesa_Child_Shagal.Play("LimpiezaShagal");
				GetComponent<BoxCollider>().enabled = false;
				CleanSFX.Play();
				Invoke("OnCleanOff_Shagal", 2.25f);
				MesaMedianaSucia.SetActive(false);
				this.gameObject.tag = "MesaLimpia";
			}
		}

		if(colli.gameObject.tag == "Imox") {
			if(this.gameObject.tag=="MesaT1"){
				Mesa_Child_Imox.Play("LimpiezaImox");
				GetComponent<BoxCollider>().enabled = false;
				CleanSFX.Play();
				Invoke("OnCleanOff_Imox", 1.5f);
				MesaPequeñasSucia.SetActive(false);
				this.gameObject.tag = "MesaLimpia";
		}
			if(this.gameObject.tag=="MesaT2"){
				Mesa_Child_Imox.Play("LimpiezaImox");
				GetComponent<BoxCollider>().enabled = false;
				CleanSFX.Play();
				Invoke("OnCleanOff_Imox", 2.5f);
				MesaMedianaSucia.SetActive(false);
				this.gameObject.tag = "MesaLimpia";
				}
			}
		}
//llamados para reproducir las aniamciones cuando uno de los pers colisiona CON la mesa :v
		void OnCleanOff_Hink(){
		
		Mesa_Child_Hink.Play("Idle");
		CleanSFX.Stop();




	}
			void OnCleanOff_Grold(){
		
		Mesa_Child_Grold.Play("Idle");
		CleanSFX.Stop();
	}		void OnCleanOff_Hagob(){
		
		Mesa_Child_Hagob.Play("Idle");
		CleanSFX.Stop();
	}
	 	void OnCleanOff_Shagal(){

		
		Mesa_Child_Shagal.Play("Idle");
		CleanSFX.Stop();
	}		void OnCleanOff_Imox(){
		
		Mesa_Child_Imox.Play("Idle");
	CleanSFX.Stop();
}
/// <summary>
/// Called by name through Invoke from Update, 3 seconds after "NegarDrag" goes inactive; a table
/// already cleaned by then (tagged "MesaLimpia") stays clean.
/// </summary>
void MesaT1SuciaOn(){
	if(this.gameObject.tag=="MesaT1") MesaPequeñasSucia.SetActive(true);
}
void MesaT2SuciaOn(){
	if(this.gameObject.tag=="MesaT2") MesaMedianaSucia.SetActive(true);
}
}
