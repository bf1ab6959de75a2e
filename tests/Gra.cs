using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is one static world, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the scenes that the player builds, on a fresh save file, and reads what the
// game printed.
public class Gra : IDisposable {
	protected StringWriter wyjscie = new StringWriter();
	string plik = Path.GetTempFileName();

	public Gra () {
		Console.SetOut(wyjscie);
		Sceny.Zarejestruj();
		PlayerPrefs.UseFile(plik);
	}

	public void Dispose () {
		File.Delete(plik);
	}

	// Starts the main scene from a save that holds only these values.
	protected void Start (params (string klucz, object wartosc)[] zapis) {
		PlayerPrefs.DeleteAll();
		foreach (var (klucz, wartosc) in zapis) {
			if (wartosc is int i) PlayerPrefs.SetInt(klucz, i);
			else if (wartosc is float f) PlayerPrefs.SetFloat(klucz, f);
			else PlayerPrefs.SetString(klucz, (string)wartosc);
		}
		Engine.Load("main");
	}

	// The next start of the game, from what it saved.
	protected void Restart () {
		PlayerPrefs.UseFile(plik);
		Engine.Load("main");
	}

	protected static void Gram (params string[] komendy) {
		foreach (string komenda in komendy) Gracz.Wykonaj(komenda);
	}

	protected static GameController gc { get { return GameController.instance; } }

	protected static string Tekst (string nazwa) {
		return GameObject.Find(nazwa).GetComponent<Text>().text;
	}

	protected static bool Mozna (string nazwa) {
		return GameObject.Find(nazwa).GetComponent<Button>().interactable;
	}

	// Taps as a person does, slower than the 0.1 s of the button's bounce, until the star shows.
	protected static void Stukaj (int razy) {
		for (int x = 0; x < razy && !gc.star.activeSelf; x++) Gram("click Cookie", "wait 0.1");
	}

	// Touches the first balloon of the challenge's colour, or of another.
	protected static void Dotknij (bool kolorZadania) {
		GameObject[] balony = Engine.objects.Where(go => go.name == "balon" && go.activeInHierarchy).ToArray();
		Color kolor = wyzwania.instance.GetComponent<Image>().color;
		Gram("touch balon " + (Array.FindIndex(balony, go => go.GetComponent<SpriteRenderer>().color.Equals(kolor) == kolorZadania) + 1));
	}

	protected static void Awans () {
		while (!gc.nextButton.activeSelf) Gram("click Cookie");
		Gram("click nextButton");
	}

	// Wins a gift of the given kind from a full bar, trying seeds until the draw gives it.
	protected void Wygraj (int rodzaj) {
		for (int seed = 0; ; seed++) {
			UnityEngine.Random.InitState(seed);
			Start(("giftPoziom", 0.9995f));
			Gram("click Cookie");
			if (PlayerPrefs.GetInt("rodzajPrezentuSave") == rodzaj) return;
		}
	}
}
