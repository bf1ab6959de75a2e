/*
 * Destroys its object lifeTime seconds after it starts.
 */
using UnityEngine;

public class deleteFx : MonoBehaviour {
	public float lifeTime;
	
	void Start () {
		Invoke ("DeleteText", lifeTime);
	}
	
	void Update () {
	
	}
	
	
	void DeleteText () {
		Destroy (gameObject);
	}
	
	
}
