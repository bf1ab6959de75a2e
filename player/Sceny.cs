// The game's scenes, built in code as Unity's scene files would hold them: the names are those that
// the scripts look up, the values the inspector's, made up where the scripts don't fix them. The art
// is missing: sprites are named blanks. No game rule lives here.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Registers the three scene builders and six effect prefabs. Everything made inside a builder
/// waits for Awake and OnEnable until Engine.Load has run the whole builder, so Glowna can set
/// fields in any order before any script sees them.
/// </summary>
public static class Sceny {
	/// <summary>
	/// This flag makes a second Zarejestruj do nothing, so the effect prefabs are not made twice.
	/// </summary>
	static bool zarejestrowane;

	public static void Zarejestruj () {
		if (zarejestrowane) return;
		zarejestrowane = true;
		// Build indexes follow the order of first addition: intro is 0, main is 1 and ads is 2.
		Engine.AddScene("intro", () => new GameObject("intro", typeof(intro)));
		Engine.AddScene("main", Glowna);
		Engine.AddScene("ads", () => {
			new GameObject("reklamy", typeof(reklamy)).GetComponent<reklamy>().textCzas = Ui<Text>("textCzas");
		});
		// Resources.Add takes each effect out of the scene as a prefab, so only copies made from
		// what Resources.Load returns ever run; each copy keeps lifeTime 0.5.
		foreach (string nazwa in new[] { "fight", "igloFX3", "star", "FxIglo", "hit", "baloon" }) {
			GameObject fx = new GameObject(nazwa, typeof(SpriteRenderer), typeof(deleteFx));
			fx.GetComponent<deleteFx>().lifeTime = 0.5f;
			Resources.Add(fx);
		}
	}

	static void Glowna () {
		GameObject kamera = new GameObject("Main Camera", typeof(Camera));
		kamera.tag = "MainCamera";
		kamera.transform.position = new Vector3(0f, 0f, -10f);
		new GameObject("tlo", typeof(RotationBG));

		SoundManager dzwieki = new GameObject("SoundManager", typeof(SoundManager)).GetComponent<SoundManager>();
		// Each public AudioSource field of SoundManager gets a child object named after the field
		// plus Sound. For example, a field named kupione gets the object kupioneSound, which is
		// the name AudioSource.Play prints.
		foreach (FieldInfo pole in typeof(SoundManager).GetFields())
			if (pole.FieldType == typeof(AudioSource))
				pole.SetValue(dzwieki, Ui(pole.Name + "Sound", dzwieki.transform, typeof(AudioSource)).GetComponent<AudioSource>());
		Przycisk("soundsOff", dzwieki.soundsOff);
		Przycisk("soundsOn", dzwieki.soundsOn);
		Przycisk("muzykaOff", dzwieki.muzykaOff);
		Przycisk("muzykaOn", dzwieki.muzykaOn);

		// The gift is made before System, so that wyborSprite starts first and a saved gift is ready.
		GameController gc = null;
		GameObject prezent = new GameObject("prezent", typeof(SpriteRenderer), typeof(Collider2D));
		prezent.tag = "prezent";
		prezent.transform.position = new Vector3(0f, -3f, 0f);
		prezent.GetComponent<SpriteRenderer>().sprite = new Sprite { name = "prezent" };
		prezent.GetComponent<Collider2D>().radius = 1f;
		GameObject wygranaWylacz = Przycisk("wygranaWylacz", null);
		// wygrana sits under wygranaWylacz, so it is active only while that object is, and it
		// starts unpressable.
		GameObject wygrana = Przycisk("wygrana", () => gc.bonusActive(), wygranaWylacz.transform, typeof(Image));
		wygrana.GetComponent<Button>().interactable = false;
		wygrana.AddComponent<rodzajNagrody>().odliczanie = Ui("odliczanie", wygrana.transform, typeof(Text)).GetComponent<Text>();
		GameObject nagroda = new GameObject("nagroda");
		wyborSprite wybor = Ui("gift", nagroda.transform, typeof(SpriteRenderer), typeof(wyborSprite)).GetComponent<wyborSprite>();
		wybor.fruits = Sprity("jablko", "banan", "wisnia");
		wybor.candy = Sprity("lizak", "cukierek", "czekolada");
		wybor.toys = Sprity("mis", "pilka", "autko");
		wybor.prezent = prezent;
		wybor.wygrana = wygrana;
		wybor.wygranaWylacz = wygranaWylacz;

		// System is the name that Item looks up with GameObject.Find.
		gc = new GameObject("System", typeof(GameController)).GetComponent<GameController>();
		gc.giftBar = Ui<Image>("giftBar");
		gc.starBar = Ui<Image>("starBar");
		gc.starFullBar = Ui<Image>("starFullBar");
		gc.starFullBar.transform.localScale = new Vector3(-0.88318f, 0.88318f, 1f);
		gc.starText = Ui<Text>("star");
		gc.star = gc.starText.gameObject;
		gc.owoceText = Ui<Text>("star2");
		gc.star2 = gc.owoceText.gameObject;
		gc.nagroda = nagroda;
		gc.prezent = prezent;
		gc.t = Ui<Text>("t").gameObject;
		// These method groups bind to gc right here, so gc must already exist at this point.
		gc.nextButton = Przycisk("nextButton", gc.updateMaxSize);
		gc.playAgainButton = Przycisk("playAgainButton", gc.resetAll);
		gc.textMaster = Ui<Text>("textMaster").gameObject;
		gc.textMaster.GetComponent<Text>().text = "Mistrz klikania!";
		gc.textPlayAgain = Ui<Text>("textPlayAgain").gameObject;
		gc.textPlayAgain.GetComponent<Text>().text = "Zagraj jeszcze raz";
		gc.lvl = Ui<Text>("lvl");
		gc.snieg = new GameObject("snieg", typeof(ParticleSystem));
		gc.sniegExtra = new GameObject("sniegExtra", typeof(ParticleSystem));
		gc.medal = Ui<Image>("medal").gameObject;
		gc.prezentTriger = new GameObject("prezentTriger");
		gc.pytanie = new[] { Ui<Image>("pytanieSlodycze").gameObject, Ui<Image>("pytanieZabawka").gameObject, Ui<Image>("pytanieOwoc").gameObject };
		// There is one count per upgrade. itemyUpdate doubles from 10 to 320, and its values also
		// set each upgrade's cost below.
		gc.itemy = new long[6];
		gc.itemyUpdate = new long[] { 10, 20, 40, 80, 160, 320 };
		gc.newPos = new Vector2(230f, 230f);
		gc.newPosNext = new Vector2(170f, 70f);
		gc.newPosIglo = new Vector2(230f, 230f);
		gc.nextButton.GetComponent<RectTransform>().sizeDelta = new Vector2(150f, 60f);

		// Cookie's EventTrigger calls gc.MouseEnter and gc.MouseExit, and these are what the
		// host's hover and leave commands fire.
		GameObject cookie = Przycisk("Cookie", null);
		cookie.tag = "Cookie";
		cookie.GetComponent<RectTransform>().sizeDelta = new Vector2(200f, 200f);
		EventTrigger najazd = cookie.AddComponent<EventTrigger>();
		najazd.pointerEnter = gc.MouseEnter;
		najazd.pointerExit = gc.MouseExit;
		GameObject iglo = Przycisk("iglo", null);
		iglo.tag = "iglo";
		iglo.GetComponent<RectTransform>().sizeDelta = new Vector2(200f, 200f);

		// Every balloon copy and wyzwania share this one array, so all of them see the same four
		// colours in the same order.
		Color[] kolory = { new Color(1f, 0f, 0f), new Color(0f, 1f, 0f), new Color(0f, 0f, 1f), new Color(1f, 1f, 0f) };
		wyzwania zadanie = Ui("wyzwania", null, typeof(Image), typeof(wyzwania)).GetComponent<wyzwania>();
		zadanie.kolory = kolory;
		zadanie.textBalony = Ui("textBalony", zadanie.transform, typeof(Text)).GetComponent<Text>();

		// Prefab takes the balloon out of the scene, and SetActive(false) keeps the pooled copies
		// inactive. ObjectPool files its copies under the prefab names balon and obiekty.
		GameObject balon = Engine.Prefab(new GameObject("balon", typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(Collider2D), typeof(balonGo)));
		balon.GetComponent<balonGo>().kolory = kolory;
		balon.SetActive(false);
		GameObject obiekty = Engine.Prefab(new GameObject("obiekty", typeof(SpriteRenderer), typeof(Collider2D), typeof(nagrodaGo)));
		// Being a trigger, this object sends OnTriggerEnter2D on contact rather than
		// OnCollisionEnter2D.
		obiekty.GetComponent<Collider2D>().isTrigger = true;
		nagrodaGo slodycz = obiekty.GetComponent<nagrodaGo>();
		slodycz.icoWygrana = wygrana;
		slodycz.target = prezent.transform;
		slodycz.speed = 5f;
		obiekty.SetActive(false);
		ObjectPool pula = new GameObject("ObjectPool", typeof(ObjectPool)).GetComponent<ObjectPool>();
		pula.objectPrefabs = new[] { balon, obiekty };
		pula.iloscKopii = new[] { 20, 20 };
		// A circle of radius 100 centred at y = 110 reaches down to y = 10 on the centre line, far
		// above the gift at y = -3.
		GameObject belka = new GameObject("belkaBalon", typeof(Collider2D));
		belka.tag = "belkaBalon";
		belka.transform.position = new Vector3(0f, 110f, 0f);
		belka.GetComponent<Collider2D>().radius = 100f;
		belka.GetComponent<Collider2D>().isTrigger = true;

		string[] ulepszenia = { "Wiecej slodyczy", "Dluzsze owoce", "Szybszy prezent", "Jeszcze wiecej slodyczy", "Jeszcze dluzsze owoce", "Mocniejsza gwiazdka" };
		// This makes six upgrades, ulepszenie0 to ulepszenie5. For example, x = 3 gives Jeszcze
		// wiecej slodyczy, costing itemyUpdate[3] = 80, with nrItemuBonus 3.
		for (int x = 0; x < ulepszenia.Length; x++) {
			UpdateItem ulepszenie = Sklep("ulepszenie" + x).AddComponent<UpdateItem>();
			Ui("PaidImg", ulepszenie.transform, typeof(Image));
			ulepszenie.ItemTitle = ulepszenia[x];
			ulepszenie.ItemCost = gc.itemyUpdate[x];
			ulepszenie.nrItemuBonus = x;
		}
		string[] itemy = { "Piekarz", "Cukiernia" };
		gc.icoItemy = new GameObject[itemy.Length];
		gc.icoItemyText = new Text[itemy.Length];
		// item0, Piekarz, costs 10 and adds 1 per second; item1, Cukiernia, costs 50 and adds 5.
		// nrItemuIco picks the matching icoItem text.
		for (int x = 0; x < itemy.Length; x++) {
			gc.icoItemyText[x] = Ui<Text>("icoItem" + x);
			gc.icoItemy[x] = gc.icoItemyText[x].gameObject;
			Item item = Sklep("item" + x).AddComponent<Item>();
			item.ItemTitle = itemy[x];
			item.ItemCost = x == 0 ? 10 : 50;
			item.CiastkaNaSekunde = x == 0 ? 1 : 5;
			item.nrItemuIco = x;
		}
	}

	/// <summary>
	/// RectTransform goes first so that the GameObject takes it as its transform; a null rodzic
	/// leaves the object at the root.
	/// </summary>
	static GameObject Ui (string nazwa, Transform rodzic, params Type[] typy) {
		Type[] wszystkie = new Type[typy.Length + 1];
		wszystkie[0] = typeof(RectTransform);
		typy.CopyTo(wszystkie, 1);
		GameObject go = new GameObject(nazwa, wszystkie);
		go.transform.parent = rodzic;
		return go;
	}

	/// <summary>
	/// Makes a root UI object holding only T and returns that component.
	/// </summary>
	static T Ui<T> (string nazwa) where T : Component {
		return Ui(nazwa, null, typeof(T)).GetComponent<T>();
	}

	/// <summary>
	/// The Button is added after the other types; without an action, the button does only what
	/// scripts later add to it.
	/// </summary>
	static GameObject Przycisk (string nazwa, Action nacisniety, Transform rodzic = null, params Type[] typy) {
		GameObject go = Ui(nazwa, rodzic, typy);
		Button przycisk = go.AddComponent<Button>();
		if (nacisniety != null) przycisk.onClick.AddListener(nacisniety);
		return go;
	}

	/// <summary>
	/// Title and Cost are the child names that Item.Init finds with FindChild.
	/// </summary>
	static GameObject Sklep (string nazwa) {
		GameObject go = Przycisk(nazwa, null);
		Ui("Title", go.transform, typeof(Text));
		Ui("Cost", go.transform, typeof(Text));
		return go;
	}

	/// <summary>
	/// Makes one blank sprite per name, carrying only that name.
	/// </summary>
	static Sprite[] Sprity (params string[] nazwy) {
		return Array.ConvertAll(nazwy, nazwa => new Sprite { name = nazwa });
	}
}
