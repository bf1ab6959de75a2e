/*
 * A shop button: when the player has enough points it takes ItemCost, adds CiastkaNaSekunde to
 * GameController's per-second rate and saves that rate, then counts the purchase under a
 * PlayerPrefs key built from the title. OnEnable and each purchase reset whether it can be
 * pressed.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shop entry that earns points every second: each purchase raises the rate and shows its icon with
/// the number bought.
/// </summary>
public class Item : MonoBehaviour {
	GameController gameController;
	Button myButton;

	public string ItemTitle;
	public long ItemCost;
	public long CiastkaNaSekunde;
	public long nrItemuIco;

	private string itemSave;
	private int lpKupionych;

	private Text titleTxt;
	private Text costTxt;

	void Awake ()
	{
		// Awake runs after the scene has set ItemTitle, so for Piekarz the key is PiekarzitemSave.
		itemSave = ItemTitle + "itemSave";
		Init ();
		myButton.onClick.AddListener(() =>{
			GainItem();
		});
	}

	void OnEnable (){
		Refresh ();
	}

	public void Refresh(){
		myButton.interactable = gameController.TotalCookies >= ItemCost;
	}

	void Init (){
		if (gameController == null) {
			gameController = GameObject.Find ("System").GetComponent<GameController>();
		}
		titleTxt = transform.FindChild ("Title").GetComponent<Text>();
		costTxt = transform.FindChild ("Cost").GetComponent<Text>();
		myButton = GetComponent<Button>();

		titleTxt.text = ItemTitle;
		costTxt.text = ItemCost.ToString();
	}

	void GainItem (){
		if (gameController.TotalCookies >= ItemCost) {
			gameController.nextButton.SetActive(false);
			gameController.TotalCookies -= ItemCost;
			gameController.CookiePerSecond += CiastkaNaSekunde;
			PlayerPrefs.SetString ("CiastkaPerSecond", gameController.CookiePerSecond.ToString ());

			// A missing key reads as 0, so the first purchase stores 1.
			lpKupionych = PlayerPrefs.GetInt (itemSave) + 1;
			PlayerPrefs.SetInt (itemSave, lpKupionych);
			gameController.visibleIcoItem (nrItemuIco, lpKupionych);

			SoundManager.instance.kupione.Play ();
			Refresh ();
		} else {Debug.Log ("Not enough money");
		}
	}
}
