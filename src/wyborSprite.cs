/*
 * Picks and shows a random gift from one of three sprite arrays, and on Start restores a saved
 * gift from PlayerPrefs. wybierzGift chooses a category and an index and saves them. It sets this
 * renderer's and the wygrana image's sprites, and tells GameController and rodzajNagrody which
 * reward is active. loadGift repeats these steps from the saved keys. Both methods end by starting
 * odliczGift, which activates prezent after two seconds and deactivates the parent two seconds
 * later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class wyborSprite : MonoBehaviour {

   
	public static wyborSprite instance;
	public Sprite[] fruits, candy, toys;
	/// <summary>
	/// Gift category: 0 uses fruits, 1 candy and 2 toys; lpGift indexes into the chosen array.
	/// </summary>
	private int rodzajPrezentu;
	private int lpGift;
	public int lpSlodyczy;
	public GameObject prezent, wygrana, wygranaWylacz;

	void Awake()
	{
		instance = this;
		wygrana.GetComponent<Image>().color = Color.clear;
		wygranaWylacz.GetComponent<Button>().interactable = false;
	}

	// Use this for initialization
	void Start () 
	{
		// A default of 5 applies when no count has been saved; wybierzGift uses the same default.
		if (!PlayerPrefs.HasKey("lpSlodyczy"))
		{
			lpSlodyczy = 5;
		}
		else
		{
			lpSlodyczy = PlayerPrefs.GetInt("lpSlodyczy");
		}

		// Only a saved gift category triggers a restore; lpGiftSave is read with it because
		// wybierzGift writes both.
		if (!PlayerPrefs.HasKey("rodzajPrezentuSave"))
		{
		}
		else
		{
			rodzajPrezentu = PlayerPrefs.GetInt("rodzajPrezentuSave");
			lpGift = PlayerPrefs.GetInt("lpGiftSave");
			loadGift();
		}
	}
	
	// Update is called once per frame
	void Update () 
	{

	}

	void loadGift()
	{
		switch(rodzajPrezentu)
		{
		case 0:
			gameObject.GetComponent<SpriteRenderer>().sprite = fruits[lpGift];
			wygrana.GetComponent<Image>().sprite = fruits[lpGift];
			GameController.instance.pokazPytanie(2);
			rodzajNagrody.instance.schowaj();
		break;
		case 1:
			gameObject.GetComponent<SpriteRenderer>().sprite = candy[lpGift];
			wygrana.GetComponent<Image>().sprite = candy[lpGift];

			// Restores the remaining candy count rather than the starting one; with no saved value
			// the counter starts at 0.
			if (!PlayerPrefs.HasKey("slodyczeSave"))
			{
				lpSlodyczy = 0;
			}
			else
			{
				lpSlodyczy = PlayerPrefs.GetInt("slodyczeSave");
			}

			rodzajNagrody.instance.dodaj(lpSlodyczy);
			GameController.instance.pokazPytanie(0);
		break;
		case 2:
			gameObject.GetComponent<SpriteRenderer>().sprite = toys[lpGift];
			wygrana.GetComponent<Image>().sprite = toys[lpGift];
			rodzajNagrody.instance.schowaj();
			GameController.instance.pokazPytanie(1);
		break;
		}

		GameController.instance.nrBonus = rodzajPrezentu;
		wygrana.GetComponent<Image>().color = Color.white;
		gameObject.GetComponent<Renderer>().enabled = true;
		wygranaWylacz.GetComponent<Button>().interactable = true;

		rodzajNagrody.instance.pojaw();
		rodzajNagrody.instance.nrNagrody = rodzajPrezentu;
		StartCoroutine("odliczGift");
	}

	public void wybierzGift()
	{
		// Stops a countdown still running from a previous gift, so only one runs at a time.
		StopCoroutine("odliczGift");
		// Integer Random.Range excludes the upper bound, so the category is 0, 1 or 2.
		rodzajPrezentu = Random.Range(0, 3);
		switch(rodzajPrezentu)
		{
		case 0:
		lpGift = Random.Range(0, fruits.Length);
		gameObject.GetComponent<SpriteRenderer>().sprite = fruits[lpGift];
		wygrana.GetComponent<Image>().sprite = fruits[lpGift];
		GameController.instance.pokazPytanie(2);
		rodzajNagrody.instance.schowaj();
		break;
		case 1:
		lpGift = Random.Range(0, candy.Length);
		gameObject.GetComponent<SpriteRenderer>().sprite = candy[lpGift];
		wygrana.GetComponent<Image>().sprite = candy[lpGift];

		if (!PlayerPrefs.HasKey("lpSlodyczy"))
		{
			lpSlodyczy = 5;
		}
		else
		{
			lpSlodyczy = PlayerPrefs.GetInt("lpSlodyczy");
		}

		// Stores the starting candy count as the remaining count, which rodzajNagrody.odlicz then
		// decrements.
		PlayerPrefs.SetInt("slodyczeSave", lpSlodyczy);

		rodzajNagrody.instance.dodaj(lpSlodyczy);
		GameController.instance.pokazPytanie(0);
		break;
		case 2:
		lpGift = Random.Range(0, toys.Length);
		gameObject.GetComponent<SpriteRenderer>().sprite = toys[lpGift];
		wygrana.GetComponent<Image>().sprite = toys[lpGift];
		rodzajNagrody.instance.schowaj();
		GameController.instance.pokazPytanie(1);
		break;
		}

		// Saved so that Start can restore this gift through loadGift after a reload.
		PlayerPrefs.SetInt("rodzajPrezentuSave", rodzajPrezentu);
		PlayerPrefs.SetInt("lpGiftSave", lpGift);

		GameController.instance.nrBonus = rodzajPrezentu;
		wygrana.GetComponent<Image>().color = Color.white;
		gameObject.GetComponent<Renderer>().enabled = true;
		wygranaWylacz.GetComponent<Button>().interactable = true;

		rodzajNagrody.instance.pojaw();
		rodzajNagrody.instance.nrNagrody = rodzajPrezentu;
		StartCoroutine("odliczGift");
	}

	IEnumerator odliczGift()
	{
		yield return new WaitForSeconds(2f);
		prezent.SetActive(true);
		gameObject.GetComponent<Renderer>().enabled = false;
		yield return new WaitForSeconds(2f);
		SoundManager.instance.giftOff.Play();
		transform.parent.gameObject.SetActive(false);
	}
}
