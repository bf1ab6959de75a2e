/*
 * Runs a clicker game: taps on a cookie button add ClickPerTap to TotalCookies up to
 * MaximumCookies, a repeating timer adds CookiePerSecond every second, and reaching the maximum
 * lets updateMaxSize start a new level whose cap grows by the finished total. Progress lives in
 * PlayerPrefs, with long values kept as strings, read back in Awake and Start and written again as
 * they change. Click also fills a gift bar and a star bar; the spadek coroutine drains the star
 * bar, and the star and fruit bonuses multiply ClickPerTap from the remembered bases oldClick and
 * oldClickFruits. Other scripts reach the controller through the static instance field.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;


public class GameController : MonoBehaviour
{

	/// <summary>
	/// Assigned in Awake, so it is usable from Start onward by any script that needs the
	/// controller.
	/// </summary>
	public static GameController instance;

	public Image giftBar;
	public Image starBar;
	public Image starFullBar;

	public float fillGiftBar;

	/// <summary>
	/// Added once per second by GiveCookiePerSecond and multiplied by the count passed to
	/// podliczCiastka; restored in Awake from a string key.
	/// </summary>
	public long CookiePerSecond; 
	
	/// <summary>
	/// Current gain per tap; Click overwrites it with star and fruit multiples, so it is not always
	/// the saved base value.
	/// </summary>
	public long ClickPerTap;
	private string CookiePerSecondStr;
	
	private string ClickPerTapStr;
	
	public long TotalCookies;
	/// <summary>
	/// TotalCookies equal to this shows the next-level button and lets updateMaxSize advance;
	/// equality, not greater-than, is what those checks test.
	/// </summary>
	public long MaximumCookies;

	public long TotalIglo;
	/// <summary>
	/// Start fixes this at 200 and resets TotalIglo to 0 each launch; the iglo counts are not
	/// saved.
	/// </summary>
	public long MaximumIglo;
	
	private string TotalCoockiesStr;
	private string MaximumCoockiesStr;

	/// <summary>
	/// Picks the branch in bonusActive: 0 starts the fruit bonus, 1 spawns pooled objects, 2 fills
	/// the bar to the maximum.
	/// </summary>
	public int nrBonus;
	/// <summary>
	/// Seconds left of the fruit bonus, counted down by odliczFruit.
	/// </summary>
	public int owoceCzas;
	/// <summary>
	/// Star multiplier: 2 by default, 4 once the gwiazkaWartosc key exists.
	/// </summary>
	public int wartoscGwiazki;
	
	/// <summary>
	/// Sizes applied 0.1 s after a press; the matching old sizes are read from the RectTransforms
	/// in Start and Init.
	/// </summary>
	public Vector2 newPos ;
	public Vector2 newPosNext ;
	public Vector2 newPosIglo ;

	private Vector2 oldPos;
	private Vector2 oldPosNext;
	private Vector2 oldPosIglo;
	
	private GameObject CookieGO;
	private GameObject igloGo;
	
	private Button CookieBtn;
	private Button igloBtn;
	
	private RectTransform CookieTransform;
	private RectTransform nexButtonTransform;
	private RectTransform igloTransform;
	
	public long addClick;
	/// <summary>
	/// oldClick and oldClickFruits hold the base tap value from the last plain tap; multipliers
	/// apply to these, not to ClickPerTap, so they do not compound. With a base of 5 and a star
	/// value of 2, every starred tap gives 10, not 10 then 20.
	/// </summary>
	public long oldClick;
	public long oldClickFruits;
	
	private string str ;
		
	/// <summary>
	/// True while the fruit countdown runs; doubles the tap value in Click.
	/// </summary>
	public bool fruits;
	
	public GameObject star;
	public GameObject star2;
	public GameObject nagroda;
	public GameObject prezent;
	public GameObject t;
	public GameObject nextButton;
	public GameObject playAgainButton;
	public GameObject textMaster;
	public GameObject textPlayAgain;
		
	public GameObject snieg;
	public GameObject sniegExtra;
	public GameObject medal;
	public GameObject prezentTriger;

	private float newTotal;
	
	/// <summary>
	/// Parallel to icoItemyText: the same index addresses an icon and its count label.
	/// </summary>
	public GameObject[] icoItemy;
	public Text[] icoItemyText;
		
	/// <summary>
	/// Added to the gift bar on every counted tap: 0.001 needs 1000 taps to fill it, 0.002 needs
	/// 500.
	/// </summary>
	public float wartoscPrezent;

	/// <summary>
	/// Cookie thresholds; each one reached triggers a refresh of every Item component in
	/// GiveCookiePerSecond.
	/// </summary>
	public long[] itemy;
	public long[] itemyUpdate;
	
	public Text owoceText;
	public Text starText;
	
	public Text lvl;

	/// <summary>
	/// Three panels indexed 0 to 2 by schowajPytanie and pokazPytanie.
	/// </summary>
	public GameObject[] pytanie; 
	
	

	/// <summary>
	/// Keeps activeIglo from starting a second padaSnieg while one is running.
	/// </summary>
	private bool igloAktywne;

	private int level;
	private int wartoscWczytaniaItemu;
	
	private string saveIco;
	private string saveIcoText;

	private string icoLongSave;

	private string nazwaSaveDlaTekstu;
	private string nazwaSavedlaWartosci;

	private long icoTextLong;
	
	/// <summary>
	/// Counts levels finished in this session only; it is never saved and sets how often the ads
	/// scene loads.
	/// </summary>
	private int reklamy;
	
	/// <summary>
	/// Gates the multiplied gain in podliczCiastka; Awake clears it.
	/// </summary>
	private bool pracaWtle;

	// Use this for initialization
	void Awake()
	{

		instance = this;
		pracaWtle = false;
		star2.SetActive (false);
		reklamy = 0;
		// The gift bar resumes where the last counted tap left it.
		if( ! PlayerPrefs.HasKey("giftPoziom") ){
						giftBar.fillAmount = 0f;
			}else{
			giftBar.fillAmount = PlayerPrefs.GetFloat("giftPoziom");
				}
			

		//nahrywanie danych maximum
		if( ! PlayerPrefs.HasKey("maximumCiastek") )
		{
			MaximumCookies = 10;
		} else {
			MaximumCoockiesStr = PlayerPrefs.GetString("maximumCiastek");
			// PlayerPrefs has no long setter, so the value is stored as text; long.Parse throws if
			// the stored text is not a number.
			MaximumCookies = long.Parse (MaximumCoockiesStr);
		}

		//nahrywanie danych Total

		if( ! PlayerPrefs.HasKey("totalCiastek") )
		{
			TotalCookies = 0;
			starFullBar.fillAmount = 0f;

		} else {

			TotalCoockiesStr = PlayerPrefs.GetString("totalCiastek");
			TotalCookies = long.Parse(TotalCoockiesStr);
			// The progress bar is the ratio of total to cap, e.g. 25 of 100 fills it to 0.25.
			starFullBar.fillAmount = ((float)TotalCookies /(float)MaximumCookies);

		}

		if( MaximumCookies == TotalCookies){
			nextButton.SetActive(true);
		}else{
			nextButton.SetActive (false);
		}

		if ( ! PlayerPrefs.HasKey("CiastkaPerSecond") )
		{
			CookiePerSecond = 0;

		}
		else {
			CookiePerSecondStr = PlayerPrefs.GetString("CiastkaPerSecond");
			CookiePerSecond = long.Parse (CookiePerSecondStr);
		}

	


	}

	/// <summary>
	/// Shows the icon at the given index with its count and saves both a flag and the count. The
	/// keys join a prefix with the icon GameObject's string form, so renaming the icon changes its
	/// keys and Start will no longer find the saved state.
	/// </summary>
	public void visibleIcoItem(long nrItemuIco, long wartoscItemu)
	{
			icoItemy[nrItemuIco].SetActive(true);
			icoItemyText[nrItemuIco].text = "x" + FormatCash(wartoscItemu);
			PlayerPrefs.SetInt ("nazwaItemu" + icoItemy[nrItemuIco] , 1);

			nazwaSaveDlaTekstu = "textIcoItemu" + icoItemy[nrItemuIco];
			nazwaSavedlaWartosci = wartoscItemu.ToString ();
			PlayerPrefs.SetString(nazwaSaveDlaTekstu , nazwaSavedlaWartosci);
	}
	
	/// <summary>
	/// Runs after every Awake, so instance and the loaded totals exist; restores icons, level and
	/// bonus values, caches UI through Init, then starts the one-second income timer.
	/// </summary>
	void Start()
	{

				
		for(int x = 0 ; x < icoItemy.Length ; x ++){
				
			// Same key form as visibleIcoItem, so only icons saved there are shown.
			saveIco = "nazwaItemu" + icoItemy[x];
			if(! PlayerPrefs.HasKey( saveIco )){

					icoItemy[x].SetActive(false);
			}else{

					icoItemy[x].SetActive(true);

					saveIcoText = "textIcoItemu" + icoItemy[x];
					icoLongSave = PlayerPrefs.GetString(saveIcoText);
					Debug.Log(PlayerPrefs.GetString(saveIcoText));
					// The count was saved with ToString, so it parses back to the same number.
					icoTextLong = long.Parse (icoLongSave);
					icoItemyText[x].text = "x" + FormatCash( icoTextLong);

				}

				
			}
		//vizualizacja nrLevelu
		if( ! PlayerPrefs.HasKey("nrLevel") ){
			
			level = 1;

		}else{

			level = PlayerPrefs.GetInt ("nrLevel");
		
		}

		lvl.text = "lvl " + level;

		//stworzenie igloobiektu
		igloAktywne = false;
		snieg.GetComponent<ParticleSystem>().enableEmission = false;
		snieg.SetActive(false);
		sniegExtra.GetComponent<ParticleSystem>().enableEmission = false;
		sniegExtra.SetActive(false);
		MaximumIglo = 200;
		TotalIglo = 0;
		pytanie[0].SetActive (false);
		pytanie[1].SetActive (false);
		pytanie[2].SetActive (false);
	
		if( ! PlayerPrefs.HasKey("medal") )
		{
			medal.SetActive (false);
			
		}else{
			medal.SetActive (true);
		}

		//ustalenie wartosci gwiazki
		if( ! PlayerPrefs.HasKey("gwiazkaWartosc") )
		{
			// Only the key's presence matters; its stored value is never read.
			wartoscGwiazki = 2;
			
		}else{
			wartoscGwiazki = 4;
		}

		//ustalenie wartosci prezentu
		if( ! PlayerPrefs.HasKey("prezentWartosc") )
		{
			// As with the star value, presence of the key alone doubles the gift step.
			wartoscPrezent = 0.001f;
			
		}else{
			wartoscPrezent = 0.002f;
		}


		//ustalanie czasu trwania owocu
		if( ! PlayerPrefs.HasKey("owoceCzas") )
		{
			owoceCzas = 10;
		
		}else{
		
			owoceCzas = PlayerPrefs.GetInt ("owoceCzas");
		}

		if( ! PlayerPrefs.HasKey("ClickTap") )
		{
			ClickPerTap = 1;

		}else{
			ClickPerTapStr = PlayerPrefs.GetString("ClickTap");
			ClickPerTap = long.Parse(ClickPerTapStr);
		}
		// The multipliers' base until the first tap records it, so a gift used before any tap works.
		oldClick = oldClickFruits = ClickPerTap;

		
		nagroda.SetActive(false);
		starBar.fillAmount = 0f;
		star.SetActive(false);

		nexButtonTransform = nextButton.GetComponent<RectTransform>();
		// Captured here because Init reads the size again only when the level is already full.
		oldPosNext = nexButtonTransform.sizeDelta;		
		Init ();
		// First call runs immediately, then once per second for the object's lifetime.
		InvokeRepeating("GiveCookiePerSecond", 0f, 1.0f);

		// A finished game hides the gift and next-level buttons even if Awake showed the latter.
		if( ! PlayerPrefs.HasKey("koniec") )
		{
			playAgainButton.SetActive(false);
			textMaster.SetActive(false);
			textPlayAgain.SetActive(false);
		}else{
			prezent.SetActive(false);
			nextButton.SetActive(false);
			playAgainButton.SetActive(true);
			textMaster.SetActive(true);
			textPlayAgain.SetActive(true);

		}

	}

	/// <summary>
	/// Adds liczbaCiastek times CookiePerSecond only when pracaWtle is set, clamped to the cap: 30
	/// × 5 = 150 on a cap of 100 leaves 100. Saving and the bar update happen either way.
	/// </summary>
	public void podliczCiastka(long liczbaCiastek){
		if (pracaWtle == true) {
						TotalCookies = TotalCookies + liczbaCiastek * CookiePerSecond ;
						
						if (TotalCookies > MaximumCookies) {
								TotalCookies = MaximumCookies;

						}
			}
		MaximumCoockiesStr = MaximumCookies.ToString ();
		PlayerPrefs.SetString ("maximumCiastek", MaximumCoockiesStr);
		TotalCoockiesStr =  TotalCookies.ToString ();
		PlayerPrefs.SetString ("totalCiastek" , TotalCoockiesStr);

		starFullBar.fillAmount = ((float) TotalCookies /(float) MaximumCookies);

	}

	// Update is called once per frame
	void Update()
	{

		//zabezpieczene na wypadek przekroczenia kwoty bajtki
		if(TotalCookies > MaximumCookies )
			TotalCookies = MaximumCookies;
	}

	/// <summary>
	/// FindGameObjectWithTag finds only active objects, so the iglo must still be active when this
	/// runs; it is hidden only after being cached.
	/// </summary>
	private void Init()
	{


		if(MaximumCookies == TotalCookies ){
						nexButtonTransform = nextButton.GetComponent<RectTransform> ();
						oldPosNext = nexButtonTransform.sizeDelta;
		}

		CookieGO = GameObject.FindGameObjectWithTag("Cookie");
		igloGo = GameObject.FindGameObjectWithTag("iglo");
		
		igloTransform = igloGo.GetComponent<RectTransform>();
		CookieTransform = CookieGO.GetComponent<RectTransform>();
		
		oldPos = CookieTransform.sizeDelta;
		oldPosIglo = igloTransform.sizeDelta;
		
		CookieBtn = CookieGO.GetComponent<Button>();
		igloBtn = igloGo.GetComponent<Button>();

		igloGo.SetActive(false);
				
		// Listeners accumulate, so calling Init twice would make each tap count twice.
		CookieBtn.onClick.AddListener(() => {Click();});
		igloBtn.onClick.AddListener(() => {ClickIglo();});

	}
	
	/// <summary>
	/// Below the cap a tap pulses and counts; once 200 taps are counted, the next tap hides the
	/// iglo and resets the count.
	/// </summary>
	public void ClickIglo(){

		if(TotalIglo < MaximumIglo){

				SoundManager.instance.clickIglo.Play();
				
				StartCoroutine ("resizeIglo");
				TotalIglo += 1;
				InstantiateFXIglo();
				
		}else{

				SoundManager.instance.igloZnika.Play();
				InstantiateFXigloEnd ();
				igloGo.SetActive(false);
				sniegExtra.GetComponent<ParticleSystem>().enableEmission = false;
				sniegExtra.SetActive (false);
				TotalIglo = 0;
		}
	}

	public void Click(){

		// At the cap a tap adds nothing and only highlights the way to the next level.
		if(TotalCookies < MaximumCookies ){
		
			ObjectPool.instance.GetObjectForType ("balon", true);
			InstantiateFX();
			// The sum can pass the cap for the rest of this frame; Update clamps it afterward.
			TotalCookies = TotalCookies + ClickPerTap ;
		
			giftBar.fillAmount += wartoscPrezent;
		
			PlayerPrefs.SetFloat("giftPoziom" , giftBar.fillAmount);
		 
			// fillAmount is clamped to 1 by Image, so this fires when the bar reaches full.
			if( giftBar.fillAmount >= 1) {

					SoundManager.instance.giftOn.Play();
					nagroda.SetActive(true);
					giftBar.fillAmount = 0f;
				

					wyborSprite.instance.wybierzGift();

					PlayerPrefs.SetFloat("giftPoziom" , giftBar.fillAmount);

					prezent.SetActive (false);
			}

			// Each tap adds 0.01, so 100 taps fill the star bar. Plain taps record the base; fruit
			// taps double it.
			if( starBar.fillAmount < 1) {
				starBar.fillAmount += 0.01f;
				if(fruits == false){

						SoundManager.instance.click.Play();
						oldClick = ClickPerTap;
						oldClickFruits = ClickPerTap;
				}else{

						SoundManager.instance.owoceHit.Play();
						ClickPerTap = oldClickFruits * 2;

				}
				
			}else{

					SoundManager.instance.click.Play();
					star.SetActive(true);
			
					if(fruits == false){

							starText.text = "x" +wartoscGwiazki ;
							// With oldClick 3 and star value 2 a tap gives 6; with fruit active it
							// gives 12.
							ClickPerTap = oldClick * wartoscGwiazki ;
					}else{

							starText.text = "x" +wartoscGwiazki ;
							ClickPerTap = oldClick * wartoscGwiazki * 2;
							
					}

			}
			// resize restarts spadek after 0.1 s, while this stop cancels the running decay, so
			// the bar drains only once tapping pauses.
			StartCoroutine("resize");
			StopCoroutine("spadek");

		}else{

				nextButton.SetActive(true);
				StartCoroutine("resizeStar");
				StartCoroutine ("resizeNextButton");
				str = "Maximum";
		}
		 
		TotalCoockiesStr =  TotalCookies.ToString ();
		PlayerPrefs.SetString ("totalCiastek" , TotalCoockiesStr);

		starFullBar.fillAmount = ((float) TotalCookies /(float) MaximumCookies);



		// Shows the current tap value as text, e.g. "6x".
		str = ClickPerTap.ToString () + "x" ;
		InstantiateText(str);

	}

	/// <summary>
	/// Every 0.1 s while the bar is above zero: restores the base tap value, which also ends fruit
	/// doubling until the next fruit tap, drains 0.01, hides the star below 0.98 and reschedules
	/// itself. A full bar empties in about 10 s.
	/// </summary>
	IEnumerator spadek(){
		yield return new WaitForSeconds (0.1f);
		if(starBar.fillAmount > 0 ) {

			ClickPerTap = oldClick ;
			starBar.fillAmount -= 0.01f;
			if(starBar.fillAmount < 0.98f )
			star.SetActive (false);
			StartCoroutine("spadek");

		}

		}
		


	private void InstantiateText (string str)
	{
		t.GetComponent<Text>().text = str;
									


	}

	/// <summary>
	/// The z value is the depth from the main camera that ScreenToWorldPoint uses to place the
	/// effect.
	/// </summary>
	private void InstantiateFX()
	{
		Vector3 worldPoint = Input.mousePosition;
		
		worldPoint.z = 10f ;
		worldPoint = Camera.main.ScreenToWorldPoint(worldPoint);
		Object.Instantiate(Resources.Load("fight", typeof(GameObject)),
		                   worldPoint, Quaternion.identity);	
	}

	private void InstantiateFXIglo()
	{
		Vector3 worldPoint = Input.mousePosition;
		
		worldPoint.z = 10f ;
		worldPoint = Camera.main.ScreenToWorldPoint(worldPoint);

		Object.Instantiate(Resources.Load("igloFX3", typeof(GameObject)),
		                   worldPoint, Quaternion.identity);	
	}

	/// <summary>
	/// Spawns the effect at the progress bar rather than at the pointer.
	/// </summary>
	private void InstantiateFXtoy()
	{
		Vector2 worldPoint =  starFullBar.transform.position;


		Object.Instantiate(Resources.Load("star", typeof(GameObject)),
		                   worldPoint, Quaternion.identity);	
	}

	private void InstantiateFXigloEnd()
	{
		Vector2 worldPoint =  igloGo.transform.position;
		
		Object.Instantiate(Resources.Load("FxIglo", typeof(GameObject)),
		                   worldPoint, Quaternion.identity);	
	}
	
	/// <summary>
	/// Shows the pressed size for 0.1 s, then the resting size, and starts the star decay.
	/// </summary>
	public IEnumerator resize(){
		CookieTransform.sizeDelta = oldPos;
		yield return new WaitForSeconds(.1f);
		CookieTransform.sizeDelta = newPos;
		StartCoroutine ("spadek");
	}

	public IEnumerator resizeIglo(){
		igloTransform.sizeDelta = oldPosIglo;
		yield return new WaitForSeconds(.1f);
		igloTransform.sizeDelta = newPosIglo;
	
	}

	public IEnumerator resizeNextButton(){
		nexButtonTransform.sizeDelta = oldPosNext;
		yield return new WaitForSeconds(.1f);
		nexButtonTransform.sizeDelta = newPosNext;
		
	}

	/// <summary>
	/// Sets a full-size mirrored scale, then returns to the smaller resting scale after 0.1 s.
	/// </summary>
	public IEnumerator resizeStar(){
		starFullBar.transform.localScale = new Vector2(-1f,1f);
		yield return new WaitForSeconds(.1f);
		starFullBar.transform.localScale = new Vector2(-0.88318f,0.88318f);
		
	}

	public void MouseEnter(){
		// Vector2.Lerp clamps its factor to 1, so 3 makes the size jump straight to newPos.
		CookieTransform.sizeDelta = Vector2.Lerp(CookieTransform.sizeDelta, newPos , 3f);
	}

	public void MouseExit(){
		CookieTransform.sizeDelta = Vector2.Lerp(CookieTransform.sizeDelta, oldPos, 3f );
	}

	public void activeIglo(){

				if( igloAktywne == false ){
						igloAktywne = true;
						StartCoroutine("padaSnieg");
				}
	}



	/// <summary>
	/// Acts only when the bar is full. At a cap of 1e14 or more it ends the game; otherwise it may
	/// load the ads scene, then grows the cap by the total and resets the total: a cap of 10 with
	/// 10 cookies becomes a cap of 20 with 0.
	/// </summary>
	public void updateMaxSize(){
		
				if(TotalCookies == MaximumCookies){
						reklamy = reklamy + 1;		
					if(MaximumCookies >= 100000000000000 ){
						prezent.SetActive (false);
						nextButton.SetActive(false);
						playAgainButton.SetActive(true);
						textMaster.SetActive(true);
						textPlayAgain.SetActive(true);
						SoundManager.instance.endGame.Play();
						PlayerPrefs.SetInt("koniec" ,1);
					}else{	
						
						// Ad frequency falls as the cap grows: every 4th level below 1000, every
						// 3rd below a million, every 2nd after.
						if(reklamy % 4 == 0 && MaximumCookies < 1000)
						{
							Application.LoadLevel ("ads");
						}
						
						if(reklamy % 3 == 0 && MaximumCookies >= 1000 && MaximumCookies <1000000)
						{
							Application.LoadLevel ("ads");
						}
						
						if(reklamy % 2 == 0 && MaximumCookies >=1000000)
						{
							Application.LoadLevel ("ads");
						}
						
						ObjectPool.instance.GetObjectForType ("balon", true);
						level = level + 1;
						PlayerPrefs.SetInt ("nrLevel" , level);
		
						lvl.text = "lvl " + level;
						SoundManager.instance.maximum.Play();
						MaximumCookies = MaximumCookies + TotalCookies;
						MaximumCoockiesStr = MaximumCookies.ToString ();
						PlayerPrefs.SetString ("maximumCiastek", MaximumCoockiesStr);
						
						TotalCookies = 0;
						TotalCoockiesStr = TotalCookies.ToString ();
						PlayerPrefs.SetString ("totalCiastek" , TotalCoockiesStr);
						
						starFullBar.fillAmount = 0f;
						
						nextButton.SetActive(false);
					}
			}	
	}

	/// <summary>
	/// Waits 10 s, snows for 20 s, then shows the iglo with extra snow and frees activeIglo to run
	/// again.
	/// </summary>
	private IEnumerator padaSnieg(){

			yield return new WaitForSeconds(10);
			snieg.SetActive(true);
			snieg.GetComponent<ParticleSystem>().enableEmission = true;
		
			yield return new WaitForSeconds(20);
			SoundManager.instance.iglo.Play();
			snieg.GetComponent<ParticleSystem>().enableEmission = false;
			snieg.SetActive (false);
			sniegExtra.GetComponent<ParticleSystem>().enableEmission = true;
			sniegExtra.SetActive (true);
			
			igloGo.SetActive(true);
			igloAktywne = false;
	
	}

	/// <summary>
	/// Deletes every saved key, then sets medal again so the reloaded scene shows the medal.
	/// </summary>
	public void resetAll(){
		
					PlayerPrefs.DeleteAll();
					PlayerPrefs.SetInt ("medal" , 1);
					Application.LoadLevel(Application.loadedLevel);
			}

	/// <summary>
	/// Adds passive income under the cap, then refreshes all Item and UpdateItem components once
	/// per reached threshold, so three reached thresholds refresh each Item three times.
	/// </summary>
	void GiveCookiePerSecond(){
		
			if(TotalCookies < MaximumCookies){
										TotalCookies = TotalCookies + CookiePerSecond ;
										starFullBar.fillAmount = ((float) TotalCookies /(float) MaximumCookies);
										TotalCoockiesStr =  TotalCookies.ToString ();
										PlayerPrefs.SetString ("totalCiastek" , TotalCoockiesStr);
				}
				for(int x = 0 ; x < itemy.Length ; x ++){
						if(itemy[x] <= TotalCookies ){
								Item[] itemList = FindObjectsOfType(typeof (Item)) as Item[] ;

								foreach (Item newitem in itemList){
										newitem.Refresh ();
								}
						}
				}

				for (int z = 0; z < itemyUpdate.Length ; z ++){
						if(itemyUpdate[z] <= TotalCookies){
								UpdateItem[] UpItemList = FindObjectsOfType(typeof(UpdateItem)) as UpdateItem[];
								foreach(UpdateItem UpItem in UpItemList){
										UpItem.Refresh ();
								}
						}
				}

	}



	public void GiveCoockieSlodycze(){
	
		
		if(TotalCookies < MaximumCookies){
			
			// Adds a random 2% to 6% of the cap, e.g. 20 to 60 on a cap of 1000; the cast drops
			// the fraction and Update clamps any overshoot.
			newTotal = TotalCookies + Random.Range(0.02f * MaximumCookies , 0.06f * MaximumCookies) ;
			
			TotalCookies = (long) newTotal  ;
			
			starFullBar.fillAmount =((float) TotalCookies /(float) MaximumCookies);
			TotalCoockiesStr = TotalCookies.ToString ();
			PlayerPrefs.SetString ("totalCiastek" , TotalCoockiesStr );
		
	}
	}

	public void bonusActive(){
		
		SoundManager.instance.useBonus.Play();

						switch (nrBonus) {
						case 0:
								// Restarts the fruit countdown from the saved duration, or 10 s
								// without one, and clears the saved gift keys.
								rodzajNagrody.instance.schowajOwoc();
								StopCoroutine ("odliczFruit");
								if (!PlayerPrefs.HasKey ("owoceCzas")) {
										
										owoceCzas = 10;
								} else {
										owoceCzas = PlayerPrefs.GetInt ("owoceCzas");
								}
								fruits = true;
								star2.SetActive (true);
								owoceText.text = owoceCzas.ToString ();
								PlayerPrefs.DeleteKey("lpGiftSave");
								PlayerPrefs.DeleteKey("rodzajPrezentuSave");
								schowajPytanie (2);
								activeIglo ();
								StartCoroutine ("odliczFruit");
								break;
						case 1:
								ObjectPool.instance.GetObjectForType ("obiekty", true);
								
								break;
						case 2:
							// With the bar already full only the star pulse plays; otherwise the
							// bar is filled to the cap and saved.
							if(TotalCookies == MaximumCookies){
								StartCoroutine("resizeStar");
							}else{
								activeIglo ();
								schowajPytanie (1);
								PlayerPrefs.DeleteKey("lpGiftSave");
								PlayerPrefs.DeleteKey("rodzajPrezentuSave");
								rodzajNagrody.instance.schowajOwoc();
								ObjectPool.instance.GetObjectForType ("obiekty", true);
								TotalCookies = MaximumCookies;
								starFullBar.fillAmount = 1;

								SoundManager.instance.prezentActive.Play();

								InstantiateFXtoy();
								StartCoroutine("resizeStar");
								TotalCoockiesStr = TotalCookies.ToString ();
								PlayerPrefs.SetString ("totalCiastek" , TotalCoockiesStr);

							}
								break;
						
						}
		
	}

	/// <summary>
	/// Ticks once per second and reschedules itself; at zero it restores the base tap value and
	/// reloads the duration, which GetInt returns as 0 when the key is absent.
	/// </summary>
	IEnumerator odliczFruit(){
		if(owoceCzas == 0){
			star2.SetActive(false);
			ClickPerTap = oldClickFruits;
			fruits = false;
			owoceText.text = string.Empty;
			owoceCzas = PlayerPrefs.GetInt ("owoceCzas");
		}else{
			yield return new WaitForSeconds (1);
			owoceCzas = owoceCzas - 1 ;
			owoceText.text = owoceCzas.ToString ();
			StartCoroutine("odliczFruit");
		}
	}

	public void schowajPytanie(int nrPytania){
				pytanie [nrPytania].SetActive (false);
	}

	public void pokazPytanie(int nrPytania){
				pytanie [nrPytania].SetActive (true);
	}

		/// <summary>
		/// Picks a divisor and suffix by range, e.g. 2,500,000 gives 2.5M with the two-decimal
		/// format. Below a million the number is shown whole with digit grouping.
		/// </summary>
		private static string FormatCash(long num)
		{
				if(num >= 100000000000000000L)
						return (num / 1E15D).ToString("0..#########Q");
				if(num >= 1000000000000000L)
						return (num / 1E15D).ToString("0..#########Q");
				if(num >= 100000000000000L)
						return (num / 1E12D).ToString("0..#######T");
				if(num >= 1000000000000L)
						return (num / 1E12D).ToString("0.#######T");
				if(num >= 100000000000L)
						return (num / 1E9D).ToString("0.#####B");
				if(num >= 1000000000L)
						return (num / 1E9D).ToString("0.#####B");
				if(num >= 100000000L)
						return (num / 1E6D).ToString("0.#M");
				if(num >= 1000000L)
						return (num / 1E6D).ToString("0.##M");

				return num.ToString("#,0");
		}


}
