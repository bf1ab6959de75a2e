// The host that does Unity's part: it loads the scenes, takes typed touches and waits, and prints
// what the screen shows. No game rule lives here.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public static class Gracz {

	static void Main (string[] args) {
		// The first argument names the save file; without one it is .klikacz-zapis.txt in the
		// user's home folder.
		string plik = args.Length > 0 ? args[0] : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".klikacz-zapis.txt");
		// This comes before the first scene, so that scene's scripts find the saved values already
		// read.
		PlayerPrefs.UseFile(plik);
		Sceny.Zarejestruj();
		Engine.Load("intro");
		string linia;
		while ((linia = Console.ReadLine()) != null && linia.Trim() != "quit") Wykonaj(linia);
	}

	/// <summary>
	/// wait and look act at once, while the four pointer commands fall through to one shared
	/// lookup. A missing word or a bad number throws, and the catch prints the usage line. For
	/// example, wait 0.5 runs 25 frames of 0.02 s, and wait alone fails on slowa[1].
	/// </summary>
	public static void Wykonaj (string linia) {
		string[] slowa = linia.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try {
			if (slowa.Length == 0) return;
			switch (slowa[0]) {
			case "wait":
				Engine.Run(double.Parse(slowa[1], CultureInfo.InvariantCulture));
				return;
			case "look":
				Pokaz();
				return;
			case "click": case "touch": case "hover": case "leave":
				break;
			default:
				Console.WriteLine("error: unknown command " + slowa[0]);
				return;
			}
			// For click the third word counts presses, but for touch it picks the k-th object of
			// that name; touch star 2 touches the second active star once.
			int ile = slowa.Length > 2 ? int.Parse(slowa[2]) : 1;
			GameObject go = Znajdz(slowa[1], slowa[0] == "touch" ? ile : 1);
			if (go == null) {
				Console.WriteLine("error: no active object named " + slowa[1]);
				return;
			}
			// Multiplying by 100 undoes Camera.ScreenToWorldPoint's hundred pixels per unit, so
			// converting back gives the object's x and y while the camera sits at 0, 0.
			Input.mousePosition = go.transform.position * 100f;
			EventTrigger najazd = go.GetComponent<EventTrigger>();
			if (slowa[0] == "click") {
				// A frame follows each press, and the first refused press ends the loop, so later
				// presses are not tried.
				for (int x = 0; x < ile; x++) {
					Button przycisk = go.GetComponent<Button>();
					if (przycisk == null || !przycisk.Press()) {
						Console.WriteLine(slowa[1] + " can't be pressed now");
						return;
					}
					Engine.Frame();
				}
				return;
			}
			if (slowa[0] == "touch") Engine.Send(go, "OnMouseDown", null);
			if (slowa[0] == "hover" && najazd != null) najazd.pointerEnter();
			if (slowa[0] == "leave" && najazd != null) najazd.pointerExit();
			Engine.Frame();
		} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is OverflowException) {
			Console.WriteLine("error: use click NAME [N], touch NAME [K], hover NAME, leave NAME, wait S, look or quit");
		}
	}

	// The k-th active object of that name, in the order the scene made them.
	static GameObject Znajdz (string nazwa, int k) {
		// k counts down on each match, so k = 1 gives the first match; a k of zero or below never
		// reaches zero and gives null.
		foreach (GameObject go in Engine.objects)
			if (go.name == nazwa && go.activeInHierarchy && --k == 0) return go;
		return null;
	}

	/// <summary>
	/// Prints one line per active object with something visible: its text, a fill below 1, a sprite
	/// name, a non-white colour, snow or its button state. An object with none of these is left
	/// out.
	/// </summary>
	static void Pokaz () {
		Console.WriteLine("scene " + Application.loadedLevelName);
		foreach (GameObject go in Engine.objects) {
			if (!go.activeInHierarchy) continue;
			string widac = "";
			Text tekst = go.GetComponent<Text>();
			if (tekst != null && tekst.text != "") widac += " \"" + tekst.text + "\"";
			Image obraz = go.GetComponent<Image>();
			if (obraz != null && obraz.enabled) {
				if (obraz.fillAmount < 1f) widac += " fill " + obraz.fillAmount.ToString("0.000", CultureInfo.InvariantCulture);
				if (obraz.sprite != null) widac += " " + obraz.sprite.name;
				if (!obraz.color.Equals(Color.white)) widac += " " + obraz.color;
			}
			SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
			if (sprite != null && sprite.enabled) {
				widac += " " + (sprite.sprite == null ? "sprite" : sprite.sprite.name) + " at " + (Vector2)go.transform.position;
				if (!sprite.color.Equals(Color.white)) widac += " " + sprite.color;
			}
			ParticleSystem snieg = go.GetComponent<ParticleSystem>();
			if (snieg != null && snieg.enableEmission) widac += " snowing";
			Button przycisk = go.GetComponent<Button>();
			if (przycisk != null) widac += przycisk.interactable ? " [press]" : " [can't press]";
			if (widac != "") Console.WriteLine(go.name + ":" + widac);
		}
	}
}
