/*
 * Runs a reward sprite whose behaviour depends on the type read from rodzajNagrody each time it is
 * enabled. Type 1 appears at a random spot and flies toward target; type 2 waits a random time and
 * then returns itself to ObjectPool. Touching a prezent trigger pays out through GameController
 * and also returns it to the pool.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class nagrodaGo : MonoBehaviour {
	public GameObject icoWygrana;
	public int nrNagrody;
	public int czas;

	public Transform target;
	public float speed;

	void Start () {
	}

	void OnEnable(){
		nrNagrody = rodzajNagrody.instance.nrNagrody;
		gameObject.GetComponent<SpriteRenderer> ().sprite = icoWygrana.GetComponent<Image> ().sprite;
		// Integer Random.Range excludes the upper bound, so czas is 5 to 9 seconds.
		czas = Random.Range (5, 10);

		if(nrNagrody==1){
			transform.position= new Vector2(Random.Range(-7,7),Random.Range(-6,6));
			rodzajNagrody.instance.odlicz();
		}


		if(nrNagrody==2){
			StartCoroutine (stopNagroda (czas));
		}




	}


		void Update () {
		if (nrNagrody == 1) {
			float step = speed * Time.deltaTime;
			transform.position = Vector2.MoveTowards (transform.position, target.position, step);
		}	
	}

	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag == "prezent") {
			SoundManager.instance.cukierkiHit.Play();
			Vector2 whereto= new Vector2(gameObject.transform.position.x, gameObject.transform.position.y);
			Instantiate(Resources.Load("hit",typeof(GameObject)), whereto, Quaternion.identity);

			GameController.instance.StartCoroutine ("resize");
			GameController.instance.GiveCoockieSlodycze ();


			transform.position = new Vector2 (0, 0);
			
			ObjectPool.instance.PoolObject(transform.gameObject);
			transform.gameObject.SetActive (false);
			
		}


		
	}

	/// <summary>
	/// Deactivating the object on a prezent hit stops this coroutine, so a caught sprite is not
	/// pooled a second time.
	/// </summary>
	IEnumerator stopNagroda (int odlicz){ 
	yield return new WaitForSeconds(odlicz);
		transform.position = new Vector2 (0, 0);
		
		ObjectPool.instance.PoolObject(transform.gameObject);
		transform.gameObject.SetActive (false);
	}



}
