using UnityEngine;
using System.Collections;

/// <summary>
/// Intro screen that moves on to the main scene after one second.
/// </summary>
public class intro : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		StartCoroutine("czekaj");
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	IEnumerator czekaj()
	{
		yield return new WaitForSeconds(1.0f);
		Application.LoadLevel("main");
	}
}
