/*
 * Checks the rules the jobs combine: stacked multipliers, ad spacing and the last level, a toy at
 * a full bar, challenge colours, upgrade prices and saved gifts, and short forms of large counts.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The rules that the jobs rest on, where a fault could hide.
public class Zasady : Gra {

	[Fact]
	public void Star_and_fruit_multiply_together () {
		Start(("maximumCiastek", "100000"), ("gwiazkaWartosc", 1), ("rodzajPrezentuSave", 0), ("lpGiftSave", 0));
		// Stukaj stops as soon as the star shows, so the fruit starts while the star is active.
		Stukaj(110);
		Gram("click wygrana", "click Cookie");
		Assert.Equal("x4", gc.starText.text);
		long przed = gc.TotalCookies;
		Gram("click Cookie");
		Assert.Equal(przed + 8, gc.TotalCookies);
	}

	[Fact]
	public void Ads_come_less_often_as_the_target_grows_and_the_last_level_ends_the_game () {
		foreach (string cel in new[] { "10", "1000", "1000000" }) {
			Start(("maximumCiastek", cel), ("ClickTap", cel));
			// Level-ups before the ad: 4, 3 or 2 for targets 10, 1000 and 1000000; a ClickTap
			// equal to the target keeps each level short.
			int co = cel == "10" ? 4 : cel == "1000" ? 3 : 2;
			for (int x = 1; x < co; x++) Awans();
			Assert.Equal("main", Application.loadedLevelName);
			Awans();
			Assert.Equal("ads", Application.loadedLevelName);
			Assert.Equal(co + 1, PlayerPrefs.GetInt("nrLevel"));
		}
		// At this target, advancing ends the game and the target is not doubled.
		Start(("maximumCiastek", "100000000000000"), ("totalCiastek", "100000000000000"));
		Gram("click nextButton");
		Assert.Equal(1, PlayerPrefs.GetInt("koniec"));
		Assert.True(gc.textMaster.activeSelf);
		Assert.True(Mozna("playAgainButton"));
		Assert.False(gc.nextButton.activeSelf);
		Assert.Equal(100000000000000, gc.MaximumCookies);
	}

	[Fact]
	public void Toy_at_a_full_bar_is_kept () {
		// 10 points already meet the starting target of 10, so the toy is kept unused.
		Start(("totalCiastek", "10"), ("rodzajPrezentuSave", 2), ("lpGiftSave", 0));
		Gram("click wygrana");
		Assert.True(Mozna("wygrana"));
		Assert.True(PlayerPrefs.HasKey("rodzajPrezentuSave"));
		Assert.Equal("lvl 1", gc.lvl.text);
	}

	[Fact]
	public void Challenge_ignores_other_colours_and_saves_its_count () {
		UnityEngine.Random.InitState(5);
		Start(("zadanieBalony", 5), ("wartoscKolor", 1), ("balonyStartowe", 10));
		Gram("click Cookie 12");
		Dotknij(false);
		Assert.Equal("x5", Tekst("textBalony"));
		Dotknij(true);
		Assert.Equal("x4", Tekst("textBalony"));
		Assert.Equal(4, PlayerPrefs.GetInt("zadanieBalony"));
	}

	[Fact]
	public void Upgrades_can_be_bought_only_when_affordable_and_once () {
		// 30 points can't buy ulepszenie2 but do buy ulepszenie1 for 20, which stays bought after
		// Restart.
		Start(("maximumCiastek", "1000"), ("totalCiastek", "30"));
		Gram("wait 1", "click ulepszenie2");
		Assert.Contains("ulepszenie2 can't be pressed now", wyjscie.ToString());
		Gram("click ulepszenie1");
		Assert.Equal(10, gc.TotalCookies);
		Restart();
		Gram("wait 1");
		Assert.False(Mozna("ulepszenie1"));
		Assert.True(GameObject.Find("ulepszenie1").transform.FindChild("PaidImg").GetComponent<Image>().enabled);
		Assert.True(Mozna("ulepszenie0"));
	}

	[Fact]
	public void A_won_gift_of_sweets_comes_back_with_what_is_left () {
		// Wygraj reseeds until the draw is sweets, which start at five; using one leaves four for
		// the next start.
		Wygraj(1);
		Assert.Equal("x5", Tekst("odliczanie"));
		Gram("wait 4", "click wygrana");
		Restart();
		Assert.Equal("x4", Tekst("odliczanie"));
		Assert.True(Mozna("wygrana"));
		Assert.Equal(1, gc.nrBonus);
	}

	[Fact]
	public void Item_icons_show_large_counts_short () {
		// Millions and billions show one decimal with M or B; smaller counts keep a thousands
		// separator.
		foreach (var (liczba, widac) in new[] { ("1234", "x1,234"), ("2500000", "x2.5M"), ("7500000000", "x7.5B") }) {
			Start(("nazwaItemuicoItem0", 1), ("textIcoItemuicoItem0", liczba));
			Assert.Equal(widac, Tekst("icoItem0"));
		}
	}
}
