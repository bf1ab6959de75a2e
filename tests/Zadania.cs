/*
 * Plays each job through the Gra helpers: a test starts a scene from a chosen save, drives it with
 * tap, wait and touch commands, then reads the controller, scene objects, save and printed output.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One test for each job in the game's list of jobs.
public class Zadania : Gra {

	[Fact]
	public void Intro_loads_main_after_one_second () {
		// 0.9 s keeps the intro and 0.2 s more passes its one second.
		Engine.Load("intro");
		Gram("wait 0.9");
		Assert.Equal("intro", Application.loadedLevelName);
		Gram("wait 0.2");
		Assert.Equal("main", Application.loadedLevelName);
	}

	[Fact]
	public void Tap_adds_points_and_fills_the_bars () {
		Start();
		// Each tap adds 0.001 to the gift bar and 0.01 to the star bar.
		Gram("click Cookie 3");
		Assert.Equal(3, gc.TotalCookies);
		Assert.Equal("3", PlayerPrefs.GetString("totalCiastek"));
		Assert.Equal("1x", Tekst("t"));
		Assert.Equal(0.003f, gc.giftBar.fillAmount, 4);
		Assert.Equal(0.03f, gc.starBar.fillAmount, 4);
		Assert.NotNull(GameObject.Find("balon"));
		Assert.Contains("sound: click", wyjscie.ToString());
	}

	[Fact]
	public void Full_star_bar_doubles_taps_until_it_drains () {
		// The high target keeps the level open while the star bar fills, about 100 taps at 0.01
		// each; 110 leaves a margin.
		Start(("maximumCiastek", "100000"));
		Stukaj(110);
		Assert.True(gc.star.activeSelf);
		Assert.Equal("x2", gc.starText.text);
		long przed = gc.TotalCookies;
		Gram("click Cookie");
		Assert.Equal(przed + 2, gc.TotalCookies);
		Gram("wait 0.6");
		Assert.False(gc.star.activeSelf);
		Assert.Equal(1, gc.ClickPerTap);
		float pasek = gc.starBar.fillAmount;
		Gram("wait 1");
		// One second drains about 0.1, and the range allows for frame timing.
		Assert.InRange(pasek - gc.starBar.fillAmount, 0.09f, 0.11f);
	}

	[Fact]
	public void Next_button_doubles_the_target_and_raises_the_level () {
		Start();
		// Ten taps reach the starting target of 10 without showing the button; the eleventh shows
		// it.
		Gram("click Cookie 10");
		Assert.False(gc.nextButton.activeSelf);
		Gram("click Cookie", "click nextButton");
		Assert.Equal(20, gc.MaximumCookies);
		Assert.Equal(0, gc.TotalCookies);
		Assert.Equal("lvl 2", gc.lvl.text);
		Assert.Equal(2, PlayerPrefs.GetInt("nrLevel"));
	}

	[Fact]
	public void Ad_counts_down_and_returns_to_main () {
		Engine.Load("ads");
		Assert.Contains("ad: ", wyjscie.ToString());
		Assert.Equal("5s", Tekst("textCzas"));
		Gram("wait 4.9");
		// With 0.1 s left, the countdown still reads 1s.
		Assert.Equal("1s", Tekst("textCzas"));
		Gram("wait 0.2");
		Assert.Equal("main", Application.loadedLevelName);
	}

	[Fact]
	public void Full_gift_bar_opens_a_random_gift () {
		// 0.9995 plus one tap's 0.001 passes 1, so one tap fills the bar.
		Start(("giftPoziom", 0.9995f));
		Gram("click Cookie");
		Assert.True(gc.nagroda.activeSelf);
		wyborSprite wybor = wyborSprite.instance;
		int rodzaj = PlayerPrefs.GetInt("rodzajPrezentuSave");
		Sprite[] sprity = new[] { wybor.fruits, wybor.candy, wybor.toys }[rodzaj];
		Assert.Same(sprity[PlayerPrefs.GetInt("lpGiftSave")], wybor.GetComponent<SpriteRenderer>().sprite);
		// Kinds 0, 1 and 2 show pytanie 2, 0 and 1.
		Assert.True(gc.pytanie[new[] { 2, 0, 1 }[rodzaj]].activeSelf);
		Assert.True(Mozna("wygrana"));
		Assert.False(gc.prezent.activeSelf);
		Gram("wait 2");
		Assert.True(gc.prezent.activeSelf);
		Gram("wait 2");
		Assert.False(gc.nagroda.activeSelf);
	}

	[Fact]
	public void Fruit_doubles_taps_for_its_time () {
		Start(("rodzajPrezentuSave", 0), ("lpGiftSave", 1), ("maximumCiastek", "1000"));
		Gram("click wygrana", "click Cookie 2", "wait 3");
		Assert.Equal(3, gc.TotalCookies);
		// The fruit timer reads 7 after 3 s, so it lasts 10 s; once it runs out, two taps add only
		// 2.
		Assert.Equal("7", gc.owoceText.text);
		Gram("wait 7", "click Cookie 2");
		Assert.False(gc.star2.activeSelf);
		Assert.Equal(5, gc.TotalCookies);
	}

	[Fact]
	public void Sweets_fly_to_the_present_until_none_is_left () {
		Start(("rodzajPrezentuSave", 1), ("lpGiftSave", 0), ("slodyczeSave", 2), ("maximumCiastek", "1000"));
		Assert.Equal("x2", Tekst("odliczanie"));
		Gram("click wygrana");
		Assert.Equal("x1", Tekst("odliczanie"));
		Gram("wait 5");
		// Each click uses one saved sweet; those flown over 5 s add 20 to 60 points, and using the
		// last one disables the button and deletes the saved kind.
		Assert.InRange(gc.TotalCookies, 20, 60);
		Gram("click wygrana");
		Assert.Equal("", Tekst("odliczanie"));
		Assert.False(Mozna("wygrana"));
		Assert.False(PlayerPrefs.HasKey("rodzajPrezentuSave"));
	}

	[Fact]
	public void Toy_fills_the_bar_for_the_next_level () {
		Start(("rodzajPrezentuSave", 2), ("lpGiftSave", 0));
		Gram("click wygrana");
		// A toy sets the total to the target, so one more tap shows the next button.
		Assert.Equal(gc.MaximumCookies, gc.TotalCookies);
		Gram("click Cookie", "click nextButton");
		Assert.Equal("lvl 2", gc.lvl.text);
	}

	[Fact]
	public void Used_gift_brings_snow_then_the_igloo () {
		Start(("rodzajPrezentuSave", 0), ("lpGiftSave", 0));
		Gram("click wygrana", "wait 10");
		Assert.True(gc.snieg.activeSelf);
		Gram("wait 20");
		Assert.True(gc.sniegExtra.activeSelf);
		// The igloo stays through 200 clicks and goes on the 201st.
		Gram("click iglo 200");
		Assert.NotNull(GameObject.Find("iglo"));
		Gram("click iglo");
		Assert.Null(GameObject.Find("iglo"));
	}

	[Fact]
	public void Balloons_of_the_challenge_colour_complete_it () {
		// The fixed seed makes the random draws repeat; with one balloon left in the challenge,
		// touching it completes the challenge.
		UnityEngine.Random.InitState(3);
		Start(("zadanieBalony", 1), ("wartoscKolor", 0), ("balonyStartowe", 10));
		Gram("click Cookie 12");
		Dotknij(true);
		Assert.Contains("sound: balonSound", wyjscie.ToString());
		Assert.NotNull(GameObject.Find("baloon(Clone)"));
		Assert.Equal("3", PlayerPrefs.GetString("ClickTap"));
		Assert.Equal(3, gc.ClickPerTap);
		Assert.Equal("x20", Tekst("textBalony"));
		Gram("wait 15");
		Assert.Null(GameObject.Find("balon"));
	}

	[Fact]
	public void Upgrades_take_their_cost_and_apply_their_effect () {
		Start(("maximumCiastek", "1000"), ("totalCiastek", "700"));
		Gram("wait 1");
		for (int x = 0; x < 6; x++) Gram("click ulepszenie" + x);
		// The six upgrades cost 630 of the 700 points; one of them doubles the gift bar's 0.001
		// per tap.
		Assert.Equal(70, gc.TotalCookies);
		Assert.Equal(20, PlayerPrefs.GetInt("lpSlodyczy"));
		Assert.Equal(35, gc.owoceCzas);
		Assert.Equal(4, gc.wartoscGwiazki);
		Gram("click Cookie");
		Assert.Equal(0.002f, gc.giftBar.fillAmount, 4);
		for (int x = 0; x < 6; x++) {
			Assert.False(Mozna("ulepszenie" + x));
			Assert.True(GameObject.Find("ulepszenie" + x).transform.FindChild("PaidImg").GetComponent<Image>().enabled);
		}
	}

	[Fact]
	public void Items_raise_points_per_second_and_show_their_icon () {
		Start(("maximumCiastek", "1000"), ("totalCiastek", "100"));
		Gram("wait 1", "click item1");
		// The item costs 50 of the 100 points and adds 5 per second.
		Assert.Equal(50, gc.TotalCookies);
		Assert.Equal("5", PlayerPrefs.GetString("CiastkaPerSecond"));
		Assert.Equal("x1", Tekst("icoItem1"));
		Gram("wait 1");
		Assert.Equal(55, gc.TotalCookies);
	}

	[Fact]
	public void Sound_switches_mute_effects_together_and_music_alone () {
		Start();
		SoundManager dzwieki = SoundManager.instance;
		// Reflection gathers every public AudioSource field of SoundManager except muzyka, so all
		// effect sources are checked.
		AudioSource[] efekty = typeof(SoundManager).GetFields().Where(pole => pole.FieldType == typeof(AudioSource) && pole.Name != "muzyka")
			.Select(pole => (AudioSource)pole.GetValue(dzwieki)).ToArray();
		Gram("click soundsOff");
		Assert.All(efekty, efekt => Assert.True(efekt.mute));
		Assert.False(dzwieki.muzyka.mute);
		Gram("click muzykaOff", "click soundsOn");
		Assert.All(efekty, efekt => Assert.False(efekt.mute));
		Assert.True(dzwieki.muzyka.mute);
		Gram("click muzykaOn");
		Assert.False(dzwieki.muzyka.mute);
	}

	[Fact]
	public void Play_again_wipes_progress_but_the_medal () {
		// A finished game at the last target restarts at target 10 and level 1, keeping the medal.
		Start(("maximumCiastek", "100000000000000"), ("totalCiastek", "100000000000000"), ("nrLevel", 44), ("koniec", 1));
		Gram("click playAgainButton");
		Assert.Equal(1, PlayerPrefs.GetInt("medal"));
		Assert.False(PlayerPrefs.HasKey("koniec"));
		Assert.Equal(10, gc.MaximumCookies);
		Assert.Equal("lvl 1", gc.lvl.text);
		Assert.True(gc.medal.activeSelf);
		Assert.False(gc.playAgainButton.activeSelf);
	}

	[Fact]
	public void Progress_comes_back_at_the_next_start () {
		Start(("maximumCiastek", "1000"), ("totalCiastek", "400"), ("giftPoziom", 0.9995f), ("nrLevel", 3));
		Gram("wait 1", "click ulepszenie2", "click item0", "click Cookie 2");
		object[] stan = Stan();
		// Restart reopens the same file without clearing it, so the snapshot must match element by
		// element.
		Restart();
		Assert.Equal(stan, Stan());
		Assert.False(Mozna("ulepszenie2"));
	}

	object[] Stan () {
		return new object[] { gc.TotalCookies, gc.MaximumCookies, gc.lvl.text, gc.giftBar.fillAmount, gc.ClickPerTap, gc.CookiePerSecond,
			Tekst("textBalony"), GameObject.Find("wyzwania").GetComponent<Image>().color, gc.nrBonus, Mozna("wygrana"), gc.wartoscPrezent, Tekst("icoItem0") };
	}

	[Fact]
	public void Hover_gives_the_main_button_its_pressed_size () {
		Start();
		RectTransform przycisk = GameObject.Find("Cookie").GetComponent<RectTransform>();
		Vector2 zwykly = przycisk.sizeDelta;
		Gram("hover Cookie");
		// Hovering sets the button's pressed size, gc.newPos; leaving restores the size read
		// before.
		Assert.Equal(gc.newPos, przycisk.sizeDelta);
		Gram("leave Cookie");
		Assert.Equal(zwykly, przycisk.sizeDelta);
	}

	[Fact]
	public void Effects_remove_themselves_and_the_background_turns () {
		Start();
		Transform tlo = GameObject.Find("tlo").transform;
		float kat = tlo.localRotation.eulerAngles.z;
		Gram("click Cookie");
		Assert.NotNull(GameObject.Find("fight(Clone)"));
		Gram("wait 0.5");
		Assert.Null(GameObject.Find("fight(Clone)"));
		// The background has turned 5.2 degrees by 0.5 s after the tap.
		Assert.Equal(kat + 5.2f, tlo.localRotation.eulerAngles.z, 2);
	}
}
