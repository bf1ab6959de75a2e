/*
 * Drives one shop button that buys a one-time upgrade with cookies from GameController. Awake
 * builds the PlayerPrefs key that marks the purchase, finds the child texts and image, and wires
 * the click to GainItem; Start registers the cost in GameController.instance.itemy under
 * nrItemuBonus. A purchase applies the effect chosen by nrItemuBonus, saves the key and subtracts
 * the cost, after which the button stays disabled with the paid image shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpdateItem : MonoBehaviour {
	GameController gameController;
	Button myButton;
	Image paidImg;

	public string ItemTitle;
	public string itemBonusSave;
	public long ItemCost;

	int lpSlodycze;
	int owoceCzas;

	private Text titleTxt;
	private Text costTxt;


	public long nrItemuBonus;

	/// <summary>
	/// Only unbought items follow the cookie balance; a bought item keeps the disabled state set by
	/// SetTexts or GainItem. It relies on Awake having found gameController first.
	/// </summary>
	void OnEnable (){
		if (!PlayerPrefs.HasKey (itemBonusSave)) {
			if (gameController.TotalCookies >= ItemCost) {
				GetComponent<Button> ().interactable = true;
			} else {
				GetComponent<Button> ().interactable = false;
			}
		} 
	}

	public void Refresh(){
		if (!PlayerPrefs.HasKey (itemBonusSave)) {
			if (gameController.TotalCookies >= ItemCost) {
				GetComponent<Button> ().interactable = true;
			} else {
				GetComponent<Button> ().interactable = false;
			}
		}
	}

	void Awake ()
	{
		// The key is the title plus a fixed suffix, so two items with the same title share one
		// purchase flag.
		itemBonusSave = ItemTitle + "bonusSave";
		Init ();
		myButton.onClick.AddListener(() =>{
			GainItem();
		});
	}

	void Start (){
		GameController.instance.itemy[nrItemuBonus] = ItemCost;
	}
	void Init (){
		if (gameController == null) {
			gameController = GameObject.Find ("System").GetComponent<GameController>();
		}
		titleTxt = transform.FindChild ("Title").GetComponent<Text>();
		costTxt = transform.FindChild ("Cost").GetComponent<Text>();
		paidImg = transform.FindChild ("PaidImg").GetComponent<Image>();
		myButton = GetComponent<Button>();

		SetTexts ();
	}

	void GainItem (){
		if (gameController.TotalCookies >= ItemCost) {
			gameController.nextButton.SetActive(false);
			switch (nrItemuBonus) {
			case 0:
				// With no stored value the base is 5, so a first purchase stores 10; if 10 is
				// already stored it becomes 15.
				if (!PlayerPrefs.HasKey ("lpSlodyczy")) {
					lpSlodycze = 5;
				} else {
					lpSlodycze = PlayerPrefs.GetInt ("lpSlodyczy");
				}
				lpSlodycze = lpSlodycze + 5;
				PlayerPrefs.SetInt ("lpSlodyczy", lpSlodycze);
				break;
			case 1:
				// The base is 10 when unset, so a first purchase stores 20, and the new value is
				// pushed to GameController right away.
				if (!PlayerPrefs.HasKey ("owoceCzas")) {
					owoceCzas = 10;
				} else {
					owoceCzas = PlayerPrefs.GetInt ("owoceCzas");
				}
				owoceCzas = owoceCzas + 10;
				PlayerPrefs.SetInt ("owoceCzas", owoceCzas);
				gameController.owoceCzas = owoceCzas;
				break;
			case 2:
				PlayerPrefs.SetInt ("prezentWartosc", 1);
				gameController.wartoscPrezent = 0.002f;
				break;
			case 3:
				if (!PlayerPrefs.HasKey ("lpSlodyczy")) {
					lpSlodycze = 5;
				} else {
					lpSlodycze = PlayerPrefs.GetInt ("lpSlodyczy");
				}
				lpSlodycze = lpSlodycze + 10;
				PlayerPrefs.SetInt ("lpSlodyczy", lpSlodycze);
				break;
			case 4:
				if (!PlayerPrefs.HasKey ("owoceCzas")) {
					owoceCzas = 10;
				} else {
					owoceCzas = PlayerPrefs.GetInt ("owoceCzas");
				}
				owoceCzas = owoceCzas + 15;
				PlayerPrefs.SetInt ("owoceCzas", owoceCzas);
				gameController.owoceCzas = owoceCzas;
				break;
			case 5:
				PlayerPrefs.SetInt ("gwiazkaWartosc", 1);
				gameController.wartoscGwiazki = 4;
				break;
			}



			// Written after the bonus, so OnEnable, Refresh and SetTexts treat this item as bought
			// from now on, including in later sessions.
			PlayerPrefs.SetInt (itemBonusSave, 1);

			gameController.TotalCookies -= ItemCost;
			myButton.interactable = false;
			paidImg.enabled = true;
			SoundManager.instance.kupione.Play ();
		} else {Debug.Log ("Not enough money");
		}
	}


	public void SetTexts (){
		
		if (!PlayerPrefs.HasKey (itemBonusSave)) {
			paidImg.enabled = false;
			myButton.interactable = true;
		} else {          
			myButton.interactable = false;
			paidImg.enabled = true;
		}
		

		
		titleTxt.text = ItemTitle;
		costTxt.text = ItemCost.ToString();
	}
}
