/*
 * Runs a balloon challenge: a target colour from kolory and a number of balloons to pop. addBaloon
 * decrements the count only for the matching colour. At zero, kolejneZadanie picks a new colour
 * and raises the starting count by 10. When a challenge was already in place, it also raises
 * GameController's per-tap gain by 2 and plays a reward. Progress is kept in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class wyzwania : MonoBehaviour {

	public static wyzwania instance;
	private GameController gameController;

	public long total;
	public long totalPerTapGain;
	public long lpWykonanychZadan;
	public Color[] kolory;
	public string PerTapGainStr;
	private int lpBalony;
	private int wartoscKolor;
	private int lpBalonyStartowa;
	public Text textBalony;

	// Use this for initialization
	void Start () 
	{
		instance = this;

		if (!PlayerPrefs.HasKey("balonyStartowe"))
		{
			lpBalonyStartowa = 0;
		}
		else
		{
			lpBalonyStartowa = PlayerPrefs.GetInt("balonyStartowe");
		}

		// The key spelling lpWykoananychZadan must match the one written in kolejneZadanie; the
		// value is stored as a string so that it can hold a long.
		if (!PlayerPrefs.HasKey("lpWykoananychZadan"))
		{
			lpWykonanychZadan = 0;
		}
		else
		{
			lpWykonanychZadan = long.Parse(PlayerPrefs.GetString("lpWykoananychZadan"));
		}

		// On a first run kolejneZadanie finds no zadanieBalony key, so it skips the reward and
		// only sets up the first challenge.
		if (!PlayerPrefs.HasKey("zadanieBalony"))
		{
			lpBalony = 0;
			kolejneZadanie();
		}
		else
		{
			lpBalony = PlayerPrefs.GetInt("zadanieBalony");
			wartoscKolor = PlayerPrefs.GetInt("wartoscKolor");
			GetComponent<Image>().color = kolory[wartoscKolor];
			textBalony.text = "x" + lpBalony;
		}

		if (gameController == null)
		{
			gameController = GameObject.Find("System").GetComponent<GameController>();
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void kolejneZadanie()
	{
		// The key exists only after a challenge has been set up, so finding it here means one was
		// just completed.
		if (PlayerPrefs.HasKey("zadanieBalony"))
		{
			Instantiate(Resources.Load("star", typeof(GameObject)), new Vector2(0f,0f), Quaternion.identity);
			SoundManager.instance.baloonFull.Play();
			totalPerTapGain = gameController.oldClick + 2;
			gameController.oldClick = totalPerTapGain;
			gameController.oldClickFruits = totalPerTapGain;
			gameController.ClickPerTap = totalPerTapGain;
			PerTapGainStr = totalPerTapGain.ToString();
			PlayerPrefs.SetString("ClickTap", PerTapGainStr);
			lpWykonanychZadan += 2;
			PlayerPrefs.SetString("lpWykoananychZadan", lpWykonanychZadan.ToString());
		}
		wartoscKolor = Random.Range(0, kolory.Length);
		PlayerPrefs.SetInt("wartoscKolor", wartoscKolor);
		GetComponent<Image>().color = kolory[wartoscKolor];

		// Across challenges the start count grows 10, 20, 30 and so on; once it reaches 10000000
		// it stays there.
		if (lpBalonyStartowa < 10000000)
		{
			lpBalonyStartowa += 10;
		}
		else
		{
			lpBalonyStartowa = 10000000;
		}

		lpBalony = lpBalonyStartowa;
		PlayerPrefs.SetInt("balonyStartowe", lpBalonyStartowa);
		PlayerPrefs.SetInt("zadanieBalony", lpBalony);
		textBalony.text = "x" + lpBalony;
	}

	public void addBaloon(int kolor)
	{
		if (kolor == wartoscKolor)
	       {
			lpBalony--;
			if (lpBalony == 0)
			{
				kolejneZadanie();
			}
			else
			{
				PlayerPrefs.SetInt("zadanieBalony", lpBalony);
				textBalony.text = "x" + lpBalony;
			}
		}
	}
}
