/*
 * Runs the main menu: intro animations, sound and music settings, character browsing and buying
 * with saved coins, the level grid and the exit prompt. Settings and progress go through
 * PlayerPrefs, including keys the game scene also uses: Sound, rewardvdo, Selectedmode,
 * Selectedlevel, Unlockedmode and UnlockedLevels. Panels are used by index: 0 by play and
 * backcharacter, 1 by Setting, backSetting and backmode, 2 by characterselect and backlevel, 3
 * just before a level loads, and 4 as the exit prompt. characterindex is the character on show;
 * charvalue changes it, and status refreshes its buy buttons, name and bio.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Mainmenu : MonoBehaviour
{

	public GameObject Playbtn, Playbtnpos, Titlepos, Title, Soundbtnpos;
	public GameObject Charanim, Charbuy;
	public GameObject[] Panels;
	public GameObject characters;
	public GameObject[] charactersobj;
	public int[] characterprice;
	public string[] Characterbio;
	public string[] Characternames;
	public GameObject[] Modes;
	public GameObject[] Levels;
	public Sprite[] Levels0, Levels1, Levels2, Levels3;
	public GameObject Soundbtn;
	public GameObject Musicobj;
	public AudioSource Soundobj, Audio;
	public GameObject[] Buybtn;
	public Sprite[] onoff;
	public UnityEngine.UI.Text coinstxt, characterpricetxt;
	/// <summary>
	/// This field is private and not serialized, so it is 0 until Start reads the saved Character.
	/// </summary>
	int characterindex;
	public GameObject Errortext;
	public UnityEngine.UI.Text Characternametxt, Infocharacter;
	void Start()
	{
		Time.timeScale = 1;
		// This runs while characterindex is still 0, so character 0 is marked unlocked on every
		// launch.
		PlayerPrefs.SetInt("characterunlocked" + characterindex, 1);
		// The title, play and sound buttons spring to their marker objects' positions over 1.5
		// seconds after a 0.25 second delay. The ScaleAdd calls then pulse four objects by 0.1,
		// back and forth every 0.8 seconds.
		iTween.MoveTo(Title, iTween.Hash("x", Titlepos.transform.position.x, "y", Titlepos.transform.position.y, "easeType", "spring", "time", 1.5, "Delay", .25));
		iTween.MoveTo(Playbtn, iTween.Hash("x", Playbtnpos.transform.position.x, "y", Playbtnpos.transform.position.y, "easeType", "spring", "time", 1.5, "Delay", .25));
		iTween.MoveTo(Soundbtn, iTween.Hash("x", Soundbtnpos.transform.position.x, "y", Soundbtnpos.transform.position.y, "easeType", "spring", "time", 1.5, "Delay", .25));
		iTween.ScaleAdd(Playbtn, iTween.Hash("x", .1, "y", .1, "z", .1, "easeType", iTween.EaseType.easeInQuad, "loopType", iTween.LoopType.pingPong, "time", .8, "Delay", 0));
		iTween.ScaleAdd(Title, iTween.Hash("x", .1, "y", .1, "easeType", iTween.EaseType.easeInQuad, "loopType", iTween.LoopType.pingPong, "time", .8, "Delay", 0));
		iTween.ScaleAdd(Charanim, iTween.Hash("x", .1, "y", .1, "easeType", iTween.EaseType.easeInQuad, "loopType", iTween.LoopType.pingPong, "time", .8, "Delay", 0));
		iTween.ScaleAdd(Charbuy, iTween.Hash("x", .1, "y", .1, "easeType", iTween.EaseType.easeInQuad, "loopType", iTween.LoopType.pingPong, "time", .8, "Delay", 0));
		characterindex = PlayerPrefs.GetInt("Character", 0);
		coinstxt.text = "" + PlayerPrefs.GetInt("coins", 0);
		// A missing Sound key counts as 1 (on); only the listener on the object named Main Camera
		// is switched.
		if (PlayerPrefs.GetInt("Sound", 1) == 1)
		{
			Soundbtn.GetComponent<UnityEngine.UI.Image>().sprite = onoff[0];
			GameObject.Find("Main Camera").GetComponent<AudioListener>().enabled = true;
		}
		else if (PlayerPrefs.GetInt("Sound", 1) == 0)
		{
			Soundbtn.GetComponent<UnityEngine.UI.Image>().sprite = onoff[1];
			GameObject.Find("Main Camera").GetComponent<AudioListener>().enabled = false;
		}
		// Music is applied 3 seconds later in waitmin. A missing Music key counts as 0, so music
		// stays off until Sound() writes the key.
		Invoke("waitmin", 3);
	}
	void waitmin()
	{
		GameObject Explosion = GameObject.Find("ExplosionMobile");
		if (Explosion != null)
		{ Destroy(Explosion); }

		if (PlayerPrefs.GetInt("Music", 0) == 1)
		{
			Musicobj.SetActive(true);
		}
		else if (PlayerPrefs.GetInt("Music", 0) == 0)
		{
			Musicobj.SetActive(false);
		}
	}

	void Awake()
	{
	}
	void Update()
	{
		// A value of 1 is cleared and adds 300 coins once, so 500 coins become 800; a value of 2
		// is cleared with no reward.
		if (PlayerPrefs.GetInt("rewardvdo", 0) == 1)
		{
			PlayerPrefs.SetInt("rewardvdo", 0);
			PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins", 0) + 300);
		}
		else if (PlayerPrefs.GetInt("rewardvdo", 0) == 2)
		{
			PlayerPrefs.SetInt("rewardvdo", 0);
		}
		// Escape opens the exit prompt, or closes it if Panels[4] is already showing.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (!Panels[4].activeInHierarchy)
				Exitconfirmation();
			else
				noexit();
		}
		// The coin text is refreshed every frame, so purchases and rewards show without any other
		// update.
		coinstxt.text = "" + PlayerPrefs.GetInt("coins");
	}
	public void play()
	{
		if (PlayerPrefs.GetInt("Sound", 1) == 1)
		{
			Soundobj.Play();
		}
		charactersobj[characterindex].SetActive(true);
		Panels[0].SetActive(true);
		characters.SetActive(true);
		status();
	}
	public void characterselect()
	{
		if (PlayerPrefs.GetInt("Sound", 1) == 1)
		{
			Soundobj.Play();
		}
		PlayerPrefs.SetInt("Character", characterindex);
		characters.SetActive(false);
		Panels[2].SetActive(true);
		// Each mode holds five levels, so the last open grid index is UnlockedLevels +
		// Unlockedmode * 5. With mode 2 and level 3, that is 13: buttons 0 to 13 are enabled with
		// their first child hidden, while 14 to 19 are disabled with it shown. Levels needs at
		// least 20 entries.
		int LevelvalueUnlocked = PlayerPrefs.GetInt("Unlockedmode", 0) * 5;
		print(PlayerPrefs.GetInt("Unlockedmode", 0) + " " + LevelvalueUnlocked + " " + PlayerPrefs.GetInt("UnlockedLevels", 0));
		for (int i = 0; i <= 19; i++)
		{
			if (PlayerPrefs.GetInt("UnlockedLevels", 0) + LevelvalueUnlocked >= i)
			{
				Levels[i].GetComponent<UnityEngine.UI.Button>().enabled = true;
				Levels[i].transform.GetChild(0).gameObject.SetActive(false);
			}
			else
			{
				Levels[i].GetComponent<UnityEngine.UI.Button>().enabled = false;
				Levels[i].transform.GetChild(0).gameObject.SetActive(true);
			}
		}
		AdsTest._ShowAdmobIntertitial();
	}
	public void charvalue(int charval)
	{
		if (PlayerPrefs.GetInt("Sound", 1) == 1)
		{
			Soundobj.Play();
		}
		// The previous model is hidden before characterindex changes. charval must be a valid
		// index into charactersobj, characterprice, Characternames and Characterbio.
		charactersobj[characterindex].SetActive(false);
		characterindex = charval;
		charactersobj[characterindex].SetActive(true);
		status();
	}
	public void buycharacter()
	{
		if (PlayerPrefs.GetInt("Sound", 1) == 1)
		{
			Soundobj.Play();
		}
		// With 500 coins and a price of 300, 200 coins remain and the character is marked
		// unlocked. With too few coins, Errortext shows until errordelay hides it 2 seconds later.
		if (PlayerPrefs.GetInt("coins", 0) >= characterprice[characterindex])
		{
			PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - characterprice[characterindex]);
			PlayerPrefs.SetInt("characterunlocked" + characterindex, 1);
			status();
		}
		else
		{
			Errortext.SetActive(true);
			Invoke("errordelay", 2);

		}
	}
	void errordelay()
	{
		Errortext.SetActive(false);
	}
	public void charactererrorclose()
	{
		Errortext.SetActive(false);
		characters.SetActive(true);
	}
	void status()
	{
		// Buybtn[0] shows for an unlocked character; Buybtn[1] and the price show for a locked
		// one.
		if (PlayerPrefs.GetInt("characterunlocked" + characterindex, 0) == 1)
		{
			Buybtn[0].SetActive(true);
			Buybtn[1].SetActive(false);
		}
		else
		{
			Buybtn[0].SetActive(false);
			Buybtn[1].SetActive(true);
			characterpricetxt.text = "Coins : " + characterprice[characterindex];
		}
		Characternametxt.text = "" + Characternames[characterindex];
		Infocharacter.text = "" + Characterbio[characterindex];

	}
	public void backcharacter()
	{
		if (PlayerPrefs.GetInt("Sound", 1) == 1)
		{
			Soundobj.Play();
		}
		Panels[0].SetActive(false); characters.SetActive(false);
	}
	public void Modebtn(int val)
	{
		PlayerPrefs.SetInt("Selectedmode", val);
	}
	public void backmode()
	{
		Panels[1].SetActive(false); characters.SetActive(true);
	}
	/// <summary>
	/// Only the level is stored here; the mode comes from Modebtn or an earlier saved value. Scene
	/// 1 is the same index that GameManager's Restart and Next load.
	/// </summary>
	public void Levelbtn(int val)
	{
		Panels[3].SetActive(true);
		PlayerPrefs.SetInt("Selectedlevel", val);
		Application.LoadLevel(1);
	}
	public void backlevel()
	{
		Panels[2].SetActive(false);
	}
	public void Setting()
	{
		if (PlayerPrefs.GetInt("Sound", 1) == 1)
		{
			Soundobj.Play();
		}
		Panels[1].SetActive(true);
	}
	public void backSetting()
	{
		if (PlayerPrefs.GetInt("Sound", 1) == 1)
		{
			Soundobj.Play();
		}
		Panels[1].SetActive(false);
	}
	public void More()
	{
		if (PlayerPrefs.GetInt("Sound", 1) == 1)
		{
			Soundobj.Play();
		}
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Publisher");
	}
	public void Rateus()
	{
		if (PlayerPrefs.GetInt("Sound", 1) == 1)
		{
			Soundobj.Play();
		}
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplepublisher.secretagentprisonescape");
	}
	public void Watchvideo()
	{
		if (PlayerPrefs.GetInt("Sound", 1) == 1)
		{
			Soundobj.Play();
		}
		AdsTest.ShowUnityRewardedvideo();
	}
	public void Leaderboard()
	{
		if (PlayerPrefs.GetInt("Sound", 1) == 1)
		{
			Soundobj.Play();
		}
		Social.ShowLeaderboardUI();
	}
	public void Sound()
	{
		// The click plays before the toggle, so it is heard when turning sound off but not when
		// turning it on; Sound and Music always flip together.
		if (PlayerPrefs.GetInt("Sound", 1) == 1)
		{
			Soundobj.Play();
		}
		if (PlayerPrefs.GetInt("Sound", 1) == 1)
		{
			PlayerPrefs.SetInt("Sound", 0);
			PlayerPrefs.SetInt("Music", 0);
			Musicobj.SetActive(false);
			Soundbtn.GetComponent<UnityEngine.UI.Image>().sprite = onoff[1];
			GameObject.Find("Main Camera").GetComponent<AudioListener>().enabled = false;
		}
		else if (PlayerPrefs.GetInt("Sound", 1) == 0)
		{
			PlayerPrefs.SetInt("Sound", 1);
			PlayerPrefs.SetInt("Music", 1);
			Musicobj.SetActive(true);
			Soundbtn.GetComponent<UnityEngine.UI.Image>().sprite = onoff[0];
			GameObject.Find("Main Camera").GetComponent<AudioListener>().enabled = true;
		}
	}
	public void Exitconfirmation()
	{
		if (PlayerPrefs.GetInt("Sound", 1) == 1)
		{
			Soundobj.Play();
		}
		Panels[4].SetActive(true);
	}
	public void yesexit()
	{
		if (PlayerPrefs.GetInt("Sound", 1) == 1)
		{
			Soundobj.Play();
		}
		Application.Quit();
	}
	public void noexit()
	{
		if (PlayerPrefs.GetInt("Sound", 1) == 1)
		{
			Soundobj.Play();
		}
		Panels[4].SetActive(false);
	}

}
