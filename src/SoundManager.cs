/*
 * Holds the game's audio sources and exposes them through a static instance, so other scripts can
 * play an effect directly. Sound effects and the background music are muted separately: the effect
 * toggles leave muzyka alone, and the music toggles change only muzyka.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
	/// <summary>
	/// Assigned in Awake, so it is only usable after this object has awoken; if several exist, the
	/// last to wake wins.
	/// </summary>
	public static SoundManager instance;
	public AudioSource click;
	public AudioSource giftOn;
	public AudioSource giftOff;
	public AudioSource iglo;
	public AudioSource buttons;
	public AudioSource kupione;
	public AudioSource exitNo;
	public AudioSource exitYes;
	public AudioSource pytania;
	public AudioSource maximum;
	public AudioSource cukierkiHit;
	public AudioSource owoceHit;
	public AudioSource prezentActive;
	public AudioSource useBonus;
	public AudioSource clickIglo;
	public AudioSource igloZnika;
	public AudioSource endGame;
	public AudioSource muzyka;
	public AudioSource balon;
	public AudioSource balonTrig;
	public AudioSource baloonFull;

	void Awake(){
		instance = this;
	}

	/// <summary>
	/// Sets mute rather than stopping clips, so effects can still be started while silent and
	/// simply make no sound; muzyka is not in this list and is handled by muzykaOff.
	/// </summary>
	public void soundsOff (){
		click.mute = true;
		giftOn.mute = true;
		giftOff.mute = true;
		iglo.mute = true;
		buttons.mute = true;
		kupione.mute = true;
		exitNo.mute = true;
		exitYes.mute = true;
		pytania.mute = true;
		maximum.mute = true;
		cukierkiHit.mute = true;
		owoceHit.mute = true;
		prezentActive.mute = true;
		useBonus.mute = true;
		clickIglo.mute = true;
		igloZnika.mute = true;
		endGame.mute = true;
		balon.mute = true;
		balonTrig.mute = true;
		baloonFull.mute = true;


	}

	public void soundsOn (){
		click.mute = false;
		giftOn.mute = false;
		giftOff.mute = false;
		iglo.mute = false;
		buttons.mute = false;
		kupione.mute = false;
		exitNo.mute = false;
		exitYes.mute = false;
		pytania.mute = false;
		maximum.mute = false;
		cukierkiHit.mute = false;
		owoceHit.mute = false;
		prezentActive.mute = false;
		useBonus.mute = false;
		clickIglo.mute = false;
		igloZnika.mute = false;
		endGame.mute = false;
		balon.mute = false;
		balonTrig.mute = false;
		baloonFull.mute = false;
	}
	public void muzykaOn(){
		muzyka.mute = false;
	}
	public void muzykaOff(){
		muzyka.mute = true;
	}

}
