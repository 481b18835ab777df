/*
 * Plays "ObsMesaIncendiada2" once, after about one second of accumulated frame time.
 */
using UnityEngine;

public class MesaIncAnim : MonoBehaviour {
	private float timeSt = 0;
	private float timeEnd = 1;
	private bool paso = false;

	// Update is called once per frame
	void Update () {
		timeSt+= Time.deltaTime;

		if(timeSt>=timeEnd&&!paso){
			GetComponent<Animator>().Play("ObsMesaIncendiada2");
			paso = true;

		}
	}
}
