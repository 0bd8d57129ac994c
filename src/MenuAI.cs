/*
 * Main-menu behaviour that seeds saved progress in PlayerPrefs on a fresh install, wipes and
 * reseeds it on restart, toggles sound through GameManager.bMute, and slides a settings submenu in
 * and out. Awake writes the defaults before Start runs. Start then shifts the submenu objects 44
 * units along x and hides the background and about panel. onSetting tweens the objects back by the
 * same amount, and blocks further clicks until an Invoke of cClick.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.Advertisements;

public class MenuAI : MonoBehaviour {

	public static bool isVideoPlayed = false;
	/// <summary>
	/// True while the settings submenu is open; only onSetting flips it.
	/// </summary>
	bool bSetting;
	public tk2dSprite muteSprite;
	public tk2dButton muteButtons;
	/// <summary>
	/// Every object here moves by exactly 44 on x, once from hidePodMenu and then from each tween
	/// in onSetting, so the offsets must stay equal or the objects drift.
	/// </summary>
	public GameObject[] podMenuObject;
	public GameObject podFon;
	public GameObject aboutCont;
	public GameObject play;
	/// <summary>
	/// True while the about panel is shown; opening settings resets it to false so the next onInfo
	/// shows the panel.
	/// </summary>
	bool bAbout;
	
	void Awake () {
		// GetInt returns 0 for a missing key, so 0 means no save yet; once "level" is 1 this block
		// never runs again.
		if(PlayerPrefs.GetInt("level") == 0){
			PlayerPrefs.SetInt("skip", 0);
			PlayerPrefs.SetInt("level", 1);
			PlayerPrefs.SetInt("coins", 500);
			PlayerPrefs.SetInt("bonus1", 3);
			PlayerPrefs.SetInt("bonus2", 3);
			PlayerPrefs.SetInt("bonus3", 3);
			PlayerPrefs.SetInt("bonus4", 3);
			//блокировка всех слайдов в начале первого запуска
			PlayerPrefs.SetInt("tut_1", 1);
			PlayerPrefs.SetInt("tut_2", 1);
			PlayerPrefs.SetInt("tut_3", 1);
			PlayerPrefs.SetInt("tut_4", 1);
			PlayerPrefs.SetInt("tut_5", 1);
			PlayerPrefs.SetInt("tut_6", 1);
			PlayerPrefs.SetInt("tut_7", 1);
			PlayerPrefs.SetInt("tut_8", 1);
			PlayerPrefs.SetInt("tut_9", 1);
			PlayerPrefs.SetInt("tut_22", 1);
			PlayerPrefs.SetInt("tut_23", 1);
			PlayerPrefs.SetInt("tut_24", 1);
			PlayerPrefs.SetInt("tut_25", 1);
			PlayerPrefs.SetInt("tut_26", 1);
			PlayerPrefs.SetInt("tut_27", 1);
			PlayerPrefs.SetInt("tut_28", 1);
			PlayerPrefs.SetInt("tut_29", 1);
			PlayerPrefs.SetInt("tut_30", 1);
			PlayerPrefs.SetInt("tut_31", 1);
			PlayerPrefs.SetInt("tut_32", 1);
			PlayerPrefs.SetInt("tut_33", 1);
			PlayerPrefs.SetInt("tut_34", 1);
			PlayerPrefs.SetInt("tut_35", 1);
			PlayerPrefs.SetInt("tut_36", 1);
			PlayerPrefs.SetInt("tut_37", 1);
			// Both dates are stored with the current culture's default format, so whatever parses
			// them must read that format.
			PlayerPrefs.SetString("DateTimeday", DateTime.Now.ToString());
			PlayerPrefs.SetString("DateTimeWeeklychalange", DateTime.Now.ToString());
			// Writes 110 keys, lev_s_1 through lev_s_110.
			for(int i = 1; i <= 110; i++){
				PlayerPrefs.SetInt("lev_s_"+i.ToString(), 0);
			}
			// Flushes to disk at once, so the defaults persist even without a normal quit.
			PlayerPrefs.Save();
		}
	}
	
	// Use this for initialization
	void Start () {
		// Resets time scale so menu tweens and Invoke delays run at normal speed if an earlier
		// scene changed it.
		Time.timeScale = 1;
		hidePodMenu();
		podFon.SetActive(false);
		aboutCont.SetActive(false);
	}
	
	void hidePodMenu(){
		for(int i=0; i<podMenuObject.Length; i++ ){
			Vector3 newPosition = podMenuObject[i].transform.position;
			newPosition.x += 44;
			podMenuObject[i].transform.position = newPosition;
		}
	}
	
	void onLorraria(){
		Application.OpenURL("https://studio.example/");
	}
	
	void onTalrimex(){
		Application.OpenURL("https://social.example/studio");
	}
	
	
	
	
	/// <summary>
	/// After DeleteAll "level" reads 0, so this block always runs and writes the same defaults as
	/// Awake; the two lists must be changed together. The menu's on-screen state is not reset.
	/// </summary>
	void onRestartGame(){
		PlayerPrefs.DeleteAll();
		if(PlayerPrefs.GetInt("level") == 0){
			PlayerPrefs.SetInt("skip", 0);
			PlayerPrefs.SetInt("level", 1);
			PlayerPrefs.SetInt("coins", 500);
			PlayerPrefs.SetInt("bonus1", 3);
			PlayerPrefs.SetInt("bonus2", 3);
			PlayerPrefs.SetInt("bonus3", 3);
			PlayerPrefs.SetInt("bonus4", 3);
				
				//блокировка всех слайдов в начале первого запуска
				PlayerPrefs.SetInt("tut_1", 1);
				PlayerPrefs.SetInt("tut_2", 1);
				PlayerPrefs.SetInt("tut_3", 1);
				PlayerPrefs.SetInt("tut_4", 1);
				PlayerPrefs.SetInt("tut_5", 1);
				PlayerPrefs.SetInt("tut_6", 1);
				PlayerPrefs.SetInt("tut_7", 1);
				PlayerPrefs.SetInt("tut_8", 1);
				PlayerPrefs.SetInt("tut_9", 1);
			
				PlayerPrefs.SetInt("tut_22", 1);
				PlayerPrefs.SetInt("tut_23", 1);
				PlayerPrefs.SetInt("tut_24", 1);
				PlayerPrefs.SetInt("tut_25", 1);
				PlayerPrefs.SetInt("tut_26", 1);
				PlayerPrefs.SetInt("tut_27", 1);
				PlayerPrefs.SetInt("tut_28", 1);
				PlayerPrefs.SetInt("tut_29", 1);
				PlayerPrefs.SetInt("tut_30", 1);
				PlayerPrefs.SetInt("tut_31", 1);
				PlayerPrefs.SetInt("tut_32", 1);
				PlayerPrefs.SetInt("tut_33", 1);
				PlayerPrefs.SetInt("tut_34", 1);
				PlayerPrefs.SetInt("tut_35", 1);
				PlayerPrefs.SetInt("tut_36", 1);
				PlayerPrefs.SetInt("tut_37", 1);
				PlayerPrefs.SetString("DateTimeday", DateTime.Now.ToString());
				PlayerPrefs.SetString("DateTimeWeeklychalange", DateTime.Now.ToString());
                for (int i = 1; i <= 110; i++) {
					PlayerPrefs.SetInt("lev_s_"+i.ToString(), 0);
				}
                PlayerPrefs.Save();

            }
        }
	
	void onCloseGame(){
		Application.Quit();
	}
	
	/// <summary>
	/// Applies the current GameManager.bMute to volume and button sprites without changing it, so
	/// the button matches a state set elsewhere.
	/// </summary>
	void updateMute(){
		if(GameManager.bMute){
			AudioListener.volume = 0;
			muteSprite.SetSprite("_0001_Butt-S-off");
			muteSprite.Build();
			// All three button states get the same sprite, and UpdateSpriteIds is called after the
			// names change.
			muteButtons.buttonDownSprite = "_0001_Butt-S-off";
			muteButtons.buttonPressedSprite = "_0001_Butt-S-off";
			muteButtons.buttonUpSprite = "_0001_Butt-S-off";
			muteButtons.UpdateSpriteIds();
		} else {
			AudioListener.volume = 1;
			muteSprite.SetSprite("_0002_Butt-S-on");
			muteSprite.Build();
			muteButtons.buttonDownSprite = "_0002_Butt-S-on";
			muteButtons.buttonPressedSprite = "_0002_Butt-S-on";
			muteButtons.buttonUpSprite = "_0002_Butt-S-on";
			muteButtons.UpdateSpriteIds();
		}
	}
	
	/// <summary>
	/// Flips the shared flag first, then applies it the same way as updateMute.
	/// </summary>
	void onMute(){
		GameManager.bMute = !GameManager.bMute;
		if(GameManager.bMute){
			AudioListener.volume = 0;
			muteSprite.SetSprite("_0001_Butt-S-off");
			muteSprite.Build();
			muteButtons.buttonDownSprite = "_0001_Butt-S-off";
			muteButtons.buttonPressedSprite = "_0001_Butt-S-off";
			muteButtons.buttonUpSprite = "_0001_Butt-S-off";
			muteButtons.UpdateSpriteIds();
		} else {
			AudioListener.volume = 1;
			muteSprite.SetSprite("_0002_Butt-S-on");
			muteSprite.Build();
			muteButtons.buttonDownSprite = "_0002_Butt-S-on";
			muteButtons.buttonPressedSprite = "_0002_Butt-S-on";
			muteButtons.buttonUpSprite = "_0002_Butt-S-on";
			muteButtons.UpdateSpriteIds();
		}
	}
	
	void onSetting(){
		// Ignores clicks while tweens run. On open, each object waits 0.2 s times its index before
		// a 0.6 s move; with three objects the last ends at 0.4 + 0.6 = 1.0 s, matching the 1 s
		// lock.
		if(canClick){
			canClick = false;
			updateMute();
			bSetting = !bSetting;
			if(bSetting){
				bAbout = false;
				aboutCont.SetActive(false);
				podFon.SetActive(true);
				for(int i = 0; i < podMenuObject.Length; ++i){
					// MoveBy is relative, so this −44 undoes the +44 from hidePodMenu.
					iTween.MoveBy(podMenuObject[i], iTween.Hash("x", -44, "time",0.6f, "easetype",iTween.EaseType.spring, "delay", 0.2f*i));
				}
				Invoke("cClick", 1f);
			} else {
				aboutCont.SetActive(false);
				podFon.SetActive(false);
				for(int i = 0; i < podMenuObject.Length; ++i){
					iTween.MoveBy(podMenuObject[i], iTween.Hash("x", 44, "time",0.6f, "easetype",iTween.EaseType.spring, "delay", 0.1f*i));
				}
				// The last close tween starts at 0.2s and ends at 0.8s.
				Invoke("cClick", 0.8f);
			}
		}
	}
	
	/// <summary>
	/// Not gated by canClick, and does not check whether settings is open.
	/// </summary>
	void onInfo(){
		bAbout = !bAbout;
		if(bAbout){
			aboutCont.SetActive(true);
		} else {
			aboutCont.SetActive(false);
		}
	}
	/// <summary>
	/// Starts true; only cClick, reached through Invoke in onSetting, sets it back to true.
	/// </summary>
	bool canClick = true;
	void cClick(){
		canClick = true;
	}
	
	// Update is called once per frame
	void Update () {
	}
}
