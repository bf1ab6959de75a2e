/*
 * Moves a pooled balloon sprite along its own tilted up direction and lets the player pop it by
 * clicking. Each activation picks a random start below the screen, a tilt and a colour; a
 * belkaBalon trigger or a click returns it to ObjectPool.
 */
using UnityEngine;
using UnityEngine.UI;

public class balonGo : MonoBehaviour {
	private float posY;
	public float speed;
	private Vector2 position ;
	

	public Rigidbody2D rb;
	public Quaternion rotation = Quaternion.identity;

	public Color[] kolory;
	int wartoscKolor;

	
	void OnEnable() {
		// The y lands between -30 and -10, so balloons enter at staggered times; the integer tilt
		// range gives -25 to 24 degrees.
		rb.transform.position = new Vector2 (Random.Range (-6.5f, 6.5f), Random.Range(-10f,-30f));
		transform.localRotation = Quaternion.Euler(0, 0, Random.Range(-25,25));
		wartoscKolor = Random.Range(0,kolory.Length);

		gameObject.GetComponent<SpriteRenderer> ().color = kolory [wartoscKolor];
	}
	
	
	void Awake (){
		
		rb = GetComponent<Rigidbody2D> ();
		rb.transform.position = new Vector2 (Random.Range (-6.5f, 6.5f), -10f);
		transform.localRotation = Quaternion.Euler(0, 0, Random.Range(-25,25));
		speed = Random.Range (1f, 5f);
		

	}
	
	void Update () {
		
		
	}
	
	void FixedUpdate () {
		// Moves along local up at 4 units per second, so the random tilt sets the path.
		rb.MovePosition (transform.position + transform.up *  Time.fixedDeltaTime * 4f);
	}
	
	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag == "belkaBalon") {
		
			ObjectPool.instance.PoolObject(transform.gameObject);
			transform.gameObject.SetActive (false);
		}

	}

	void OnCollisionEnter2D(Collision2D other){

		if (other.gameObject.tag == "prezent") {
			print("balon");
			SoundManager.instance.balonTrig.Play();
		}


	}
	

	
	void OnMouseDown (){
		// Passes the colour index picked in OnEnable to wyzwania before the balloon is pooled.
		wyzwania.instance.addBaloon(wartoscKolor);
		Vector2 whereto= new Vector2(gameObject.transform.position.x, gameObject.transform.position.y);
		Instantiate(Resources.Load("baloon",typeof(GameObject)), whereto, Quaternion.identity);
		SoundManager.instance.balon.Play();

		ObjectPool.instance.PoolObject(transform.gameObject);
		transform.gameObject.SetActive (false);
	}
	

}
