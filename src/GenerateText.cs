using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds text lifetime and speed values; the methods have no body.
/// </summary>
public class GenerateText : MonoBehaviour {

	private GameController gc;
	public float lifeTime;
	public float speed;
	
	// Use this for initialization
	void Start () {

	}

	private void Init()
	{

	}
	// Update is called once per frame
	void Update () 
	{

	}
}
