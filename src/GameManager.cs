/*
 * Holds one game scene's run state: score, kills, weapon icon, pause, camera view and the restart,
 * next-level and menu transitions. Start publishes the static _instance and applies the saved
 * Sound preference. Update re-finds the cameras, Map and UI while they are null, polls the
 * PlayerPrefs flag rewardvdo and applies weapon icon requests. A request is made by setting
 * Weaponname and setting weaponMode to 1 or 2; weaponhandle then resets weaponMode to 0, so each
 * request is applied once.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
	public GameObject Pausepanel;
	GameObject UI;
	public int Score;
	public int Enemieskilled;
	public GameObject Scoretext, Scoreanim;

	public int weaponMode;
	public string Weaponname;
	public GameObject Weapons;
	public Sprite[] Weaponimages;

	public GameObject Joystick, Map;
	public GameObject[] Camera;
	public static GameManager _instance;

	void Start()
	{
		_instance = this;
		UI = GameObject.Find("UI(Clone)");
		if (PlayerPrefs.GetInt("Sound", 1) == 1)
		{
			GameObject.Find("AudioListener").SetActive(true);
		}
		else if (PlayerPrefs.GetInt("Sound", 1) == 0)
		{
			GameObject.Find("AudioListener").SetActive(false);
		}

		Scoretext.GetComponent<UnityEngine.UI.Text>().text = "" + Score;
		Scoreanim.GetComponent<UnityEngine.UI.Text>().text = "";

		Joystick = GameObject.FindGameObjectWithTag("Joystick");
		if (Joystick == null)
		{
			// Getjoystick retries every 2 seconds until an object tagged Joystick exists, with no
			// limit.
			Invoke("Getjoystick", 2);
		}

	}
	private void Getjoystick()
	{
		Joystick = GameObject.FindGameObjectWithTag("Joystick");
		if (Joystick == null)
		{
			Invoke("Getjoystick", 2);
		}
	}
	void Update()
	{
		// Camera[0] and Camera[1] are the first two children of the object tagged MainCamera, so
		// the array needs two slots.
		if (Camera[0] == null)
		{
			Camera[0] = GameObject.FindGameObjectWithTag("MainCamera").transform.GetChild(0).gameObject;
		}
		if (Camera[1] == null)
		{
			Camera[1] = GameObject.FindGameObjectWithTag("MainCamera").transform.GetChild(1).gameObject;
		}
		if (Map == null)
		{
			Map = GameObject.FindGameObjectWithTag("Map");
		}
		// The flag is cleared before acting, so a value of 1 grants exactly one Lifesuccess call;
		// 2 is cleared with no effect.
		if (PlayerPrefs.GetInt("rewardvdo", 0) == 1)
		{
			PlayerPrefs.SetInt("rewardvdo", 0);
			Lifesuccess();
		}
		else if (PlayerPrefs.GetInt("rewardvdo", 0) == 2)
		{
			PlayerPrefs.SetInt("rewardvdo", 0);
		}


		if (UI == null)
		{
			UI = GameObject.Find("UI(Clone)");
		}

		if (weaponMode == 1 || weaponMode == 2)
		{
			weaponhandle();
		}
	}
	public void ChangeCamera()
	{
		if (Camera[0].activeInHierarchy)
		{
			Camera[0].SetActive(false); Camera[1].SetActive(true);
		}
		else if (Camera[1].activeInHierarchy)
		{
			Camera[1].SetActive(false);
			Camera[0].SetActive(true);
		}
	}
	public void Pause()
	{
		Map.SetActive(false);
		Joystick.SetActive(false);
		Pausepanel.SetActive(true);
		// A time scale of 0 also holds back pending Invoke retries until Resume sets it back to 1.
		Time.timeScale = 0f;
	}
	public void Resume()
	{
		Map.SetActive(true);
		Joystick.SetActive(true);
		Pausepanel.SetActive(false);
		Time.timeScale = 1f;
	}
	public void Restart()
	{
		Destroy(UI);
		PlayerCombat.isDead = false;
		Application.LoadLevel(1);

	}
	public void Watchvideo()
	{
		AdsTest.ShowUnityRewardedvideo();
	}
	/// <summary>
	/// Map is re-enabled on every attempt, before the panel check; GameObject.Find returns only
	/// active objects, so life is given only while LifePanel is showing.
	/// </summary>
	public void Lifesuccess()
	{
		Map.SetActive(true);
		GameObject LifePanel = GameObject.Find("LifePanel");
		if (LifePanel != null)
		{
			LifePanel.SetActive(false);
			PlayerSpawnPoint._instance.Givelife();
			Joystick.SetActive(true);
		}
		else
		{
			// If LifePanel is not active yet, this tries again 2 seconds later, as Getjoystick does.
			Invoke("Lifesuccess", 2);
		}
	}
	public void Skip()
	{
		UIManager uiManager = FindObjectOfType<UIManager>();
		uiManager.ShowMenu("GameOver");
		AdsTest._ShowAdmobIntertitial();
	}
	public void Next()
	{
		Destroy(UI);
		// Levels run 0 to 4 within a mode and modes 0 to 3: level 2 becomes 3, level 4 of mode 1
		// becomes level 0 of mode 2, and level 4 of mode 3 stays.
		if (PlayerPrefs.GetInt("Selectedlevel") < 4)
		{
			PlayerPrefs.SetInt("Selectedlevel", PlayerPrefs.GetInt("Selectedlevel") + 1);
		}
		else if (PlayerPrefs.GetInt("Selectedlevel") == 4)
		{
			if (PlayerPrefs.GetInt("Selectedmode") < 3)
			{
				PlayerPrefs.SetInt("Selectedmode", PlayerPrefs.GetInt("Selectedmode") + 1);
				PlayerPrefs.SetInt("Selectedlevel", 0);
			}
		}
		// Unless Unlockedmode is 3 and UnlockedLevels is 4, both selections are replaced: with
		// Unlockedmode 1 and UnlockedLevels 2, the next load is mode 1, level 2.
		if (PlayerPrefs.GetInt("Unlockedmode") != 3 || PlayerPrefs.GetInt("UnlockedLevels") != 4)
		{
			PlayerPrefs.SetInt("Selectedmode", PlayerPrefs.GetInt("Unlockedmode"));
			PlayerPrefs.SetInt("Selectedlevel", PlayerPrefs.GetInt("UnlockedLevels"));
		}
		Application.LoadLevel(1);

	}
	public void Mainmenu()
	{
		Destroy(UI);
		PlayerCombat.isDead = false;
		Application.LoadLevel(0);

	}
	public void AddEnemy()
	{
		Enemieskilled++;
	}
	public void Addscore()
	{
		// Integer Range excludes the maximum, so rolls are 100 to 399; with Score 1000 and a roll
		// of 250, Score becomes 1250 and "+250" shows until Wait hides it after 0.5 seconds.
		int addscoreval = Random.Range(100, 400);
		Score += addscoreval;
		Scoretext.GetComponent<UnityEngine.UI.Text>().text = "" + Score;
		Scoreanim.SetActive(true);
		Scoreanim.GetComponent<Animator>().enabled = true;
		Scoreanim.GetComponent<UnityEngine.UI.Text>().text = "+" + addscoreval;
		Invoke("Wait", 0.5f);
	}
	void Wait()
	{
		Scoreanim.SetActive(false);
	}
	void weaponhandle()
	{
		// A Weaponname other than these three leaves the sprite unchanged but still clears
		// weaponMode; Weaponimages needs four entries.
		if (weaponMode == 1)
		{
			if (Weaponname == "Knife")
			{
				Weapons.GetComponent<UnityEngine.UI.Image>().overrideSprite = Weaponimages[0];
			}
			else if (Weaponname == "BaseballBat")
			{
				Weapons.GetComponent<UnityEngine.UI.Image>().overrideSprite = Weaponimages[1];
			}
			else if (Weaponname == "Gun")
			{
				Weapons.GetComponent<UnityEngine.UI.Image>().overrideSprite = Weaponimages[2];
			}
			weaponMode = 0;
		}
		else if (weaponMode == 2)
		{
			Weapons.GetComponent<UnityEngine.UI.Image>().overrideSprite = Weaponimages[3];
			weaponMode = 0;
		}


	}
}
