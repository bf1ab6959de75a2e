/*
 * Holds a reward counter shown as "x" plus a number on a Text label, reachable through a static
 * instance set in Awake. dodaj sets the count and odlicz decrements it and saves it under
 * slodyczeSave. At zero, odlicz clears the saved gift keys, hides the image, disables both buttons
 * and calls GameController.
 */
using UnityEngine;
using UnityEngine.UI;

public class rodzajNagrody : MonoBehaviour 
{
	public static rodzajNagrody instance;

	public int nrNagrody;

	public int wartosc;

	public Text odliczanie;


	// Use this for initialization
	void Awake () 
	{
		instance = this;
		odliczanie.text = string.Empty;
	}
	
	// Update is called once per frame
	void Update () 
	{

	}

	public void dodaj(int value)
	{
		wartosc = value;
		odliczanie.text ="x" + wartosc;
	}

	public void odlicz()
	{
		// Starting from 3, three calls reach 0 and run the branch below; a call made at 0 gives -1
		// and skips it.
		wartosc--;
		odliczanie.text ="x" + wartosc;
		PlayerPrefs.SetInt("slodyczeSave", wartosc);

		if (wartosc == 0)
		{
			PlayerPrefs.SetInt("slodyczeSave", 0);
			GameController.instance.activeIglo();

			odliczanie.text = string.Empty;
			gameObject.GetComponent<Image>().color = Color.clear;
			transform.parent.gameObject.GetComponent<Button>().interactable = false;
			gameObject.GetComponent<Button>().interactable = false;
			PlayerPrefs.DeleteKey("lpGiftSave");
			PlayerPrefs.DeleteKey("rodzajPrezentuSave");

			GameController.instance.schowajPytanie(0);
		}
	}

	public void pojaw()
	{
		gameObject.GetComponent<Button>().interactable = true;
	}

	public void schowaj()
	{
		wartosc = 0;
		odliczanie.text = string.Empty;
		gameObject.GetComponent<Button>().interactable = false;
	}

	public void schowajOwoc()
	{
		gameObject.GetComponent<Image>().color = Color.clear;
		transform.parent.gameObject.GetComponent<Button>().interactable = false;
		gameObject.GetComponent<Button>().interactable = false;
	}
}
