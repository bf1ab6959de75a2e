/*
 * Shows an ad through AdBuddizBinding, then counts down from five seconds on a Text label and
 * loads the main scene at zero.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class reklamy : MonoBehaviour {
	private int czas;
	public Text textCzas;

	// Use this for initialization
	void Start () 
	{
		czas = 5;
		textCzas.text = czas + "s";
		AdBuddizBinding.ShowAd ();
		StartCoroutine("czekaj");
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	IEnumerator czekaj()
	{
		yield return new WaitForSeconds(1.0f);
		czas--;
		textCzas.text = czas + "s";
		if (czas == 0)
		{
			Application.LoadLevel("main");
		}
		else
		{
			// Each tick starts a new run of this coroutine, so the label shows 4, 3, 2, 1, 0.
			StartCoroutine("czekaj");
		}
	}
	
}
