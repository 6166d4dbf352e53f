/*
 * Drives the game from the console. Main opens scene 0 and runs one frame so the scripts get Awake
 * and Start. It then hands each typed line to Do until input ends or a script sets Engine.Quit.
 * Open clears Engine and registers Build as the scene builder, so any later LoadLevel made by a
 * script also rebuilds through Build. Do turns words into frames, key presses, PlayerPrefs or
 * field writes, or a SendMessage to a named active object. Build's helpers make each scene's
 * objects and wire them into the scripts' public fields.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using LunarCatsStudio.SuperCombiner;

/// <summary>
/// Does the host's part that Unity plays for the game: builds the objects of its two scenes as the scenes
/// hold them, runs frames, and taps the scripts' methods as typed, the way a person taps the buttons.
/// </summary>
public static class Example
{
	static void Main()
	{
		Console.WriteLine("Type OBJECT METHOD [ARG], wait SECONDS, key Escape, set KEY VALUE, set OBJECT.FIELD VALUE, show");
		Open(0);
		// Awake and Start only run inside Frame, so without this first frame a typed message could
		// reach a script before its Start.
		Engine.Frame();
		string line;
		// Ends when stdin closes (ReadLine gives null) or after a typed line leads a script to
		// call Application.Quit.
		while (!Engine.Quit && (line = Console.ReadLine()) != null)
		{
			try
			{
				Do(line);
			}
			catch (Exception e)
			{
				// A malformed line throws, for example "wait" with no seconds gives an index
				// error. Only the message is printed and the loop reads on; what scripts throw is
				// already logged inside Message.
				Console.WriteLine(e.Message);
			}
		}
	}
	/// <summary>Starts the game anew, with nothing saved, at scene 0 (the main menu) or 1 (the level).</summary>
	public static void Open(int scene)
	{
		// Reset empties Prefs, so every Open starts as if nothing was ever saved.
		Engine.Reset();
		Engine.BuildScene = Build;
		// LoadLevel destroys all objects, then calls Build; the new scripts get Awake and Start
		// only at the next Frame.
		Application.LoadLevel(scene);
	}
	/// <summary>Carries out one typed line.</summary>
	public static void Do(string line)
	{
		// RemoveEmptyEntries keeps doubled spaces from making empty words, and a blank line gives
		// zero words and is ignored.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
		{
			return;
		}
		if (words[0] == "wait")
		{
			// Run counts frames, not game time: "wait 2" runs 64 frames of Step 1/32 even while
			// timeScale is 0.
			Engine.Run(float.Parse(words[1]));
		}
		else if (words[0] == "key")
		{
			Engine.Press(Enum.Parse<KeyCode>(words[1]));
			// The key counts for this one frame only, because Frame clears keys at its end.
			Engine.Frame();
		}
		else if (words[0] == "set" && words[1].Contains('.'))
		{
			// "GameManager.weaponMode" splits into the object name and the public field name.
			string[] names = words[1].Split('.');
			// Find skips inactive objects, and the first MonoBehaviour on the object is taken; a
			// missing object throws and is reported by Main.
			MonoBehaviour script = GameObject.Find(names[0]).GetComponent<MonoBehaviour>();
			FieldInfo field = script.GetType().GetField(names[1]);
			// Convert.ChangeType parses the text to the field's type, e.g. "2" to an int. No frame
			// runs here, so scripts see the value at the next Frame.
			field.SetValue(script, Convert.ChangeType(words[2], field.FieldType));
		}
		else if (words[0] == "set")
		{
			// Any other set writes an int PlayerPrefs key; a value that is not a whole number
			// throws.
			PlayerPrefs.SetInt(words[1], int.Parse(words[2]));
		}
		else if (words[0] == "show")
		{
			Show();
		}
		else if (GameObject.Find(words[0]) is GameObject target)
		{
			// "Mainmenu charvalue 2" sends int 2, "UIManager ShowMenu LifePanel" sends the string,
			// and a two-word line sends null, which Message passes only to a method that takes a
			// parameter.
			object arg = words.Length < 3 ? null : int.TryParse(words[2], out int number) ? number : words[2];
			target.SendMessage(words[1], arg);
			Engine.Frame();
		}
		else
		{
			// Inactive objects land here too, since Find skips them.
			Console.WriteLine("No active object " + words[0]);
		}
	}
	static void Show()
	{
		// Only objects active in the hierarchy are listed, in creation order.
		foreach (GameObject gameObject in Engine.Objects.Where(o => o.activeInHierarchy))
		{
			string line = gameObject.name;
			if (gameObject.transform.position.magnitude > 0)
			{
				line += " at " + gameObject.transform.position;
			}
			if (gameObject.GetComponent<Text>() is Text text)
			{
				line += " text \"" + text.text + "\"";
			}
			if (gameObject.GetComponent<Image>() is Image image)
			{
				// overrideSprite wins over sprite; with neither set the name prints empty.
				line += " sprite " + (image.overrideSprite ?? image.sprite)?.name;
			}
			if (gameObject.GetComponent<AudioListener>() is AudioListener listener)
			{
				line += listener.enabled ? " listening" : " not listening";
			}
			Console.WriteLine(line);
		}
		// Prefs is a SortedDictionary, so keys print in sorted order.
		Console.WriteLine("PlayerPrefs: " + string.Join(", ", Engine.Prefs.Select(p => p.Key + "=" + p.Value)));
	}
	static void Build(int scene)
	{
		// Every index other than 0 builds the level.
		if (scene == 0)
		{
			BuildMainmenu();
		}
		else
		{
			BuildLevel();
		}
	}
	static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		GameObject gameObject = new GameObject(name);
		// The parent setter also records the child, which lets Destroy and activeInHierarchy reach
		// it.
		gameObject.transform.parent = parent?.transform;
		gameObject.SetActive(active);
		return gameObject;
	}
	static T Make<T>(string name, GameObject parent = null, bool active = true) where T : Component, new()
	{
		return Make(name, parent, active).AddComponent<T>();
	}
	static GameObject At(string name, float x, float y, float z = 0)
	{
		GameObject gameObject = Make(name);
		gameObject.transform.position = new Vector3(x, y, z);
		return gameObject;
	}
	/// <summary>Art is not part of the scripts: a sprite is a blank placeholder with a name.</summary>
	static Sprite Blank(string name)
	{
		return new Sprite { name = name };
	}
	static void BuildMainmenu()
	{
		Make<AudioListener>("Main Camera");
		Make("ExplosionMobile");
		Mainmenu menu = Make<Mainmenu>("Mainmenu");
		menu.Title = At("Title", 0, 8);
		menu.Titlepos = At("Titlepos", 0, 3);
		menu.Playbtn = At("Playbtn", 0, -8);
		menu.Playbtnpos = At("Playbtnpos", 0, -1);
		menu.Soundbtn = At("Soundbtn", 8, -4);
		menu.Soundbtn.AddComponent<Image>();
		menu.Soundbtnpos = At("Soundbtnpos", 4, -4);
		menu.onoff = new[] { Blank("SoundOn"), Blank("SoundOff") };
		menu.Musicobj = Make("Music", null, false);
		menu.Soundobj = Make<AudioSource>("ClickSound");
		menu.coinstxt = Make<Text>("Coins");
		// The order is relied on below: index 0 holds the character texts and buttons, and index 2
		// holds the level buttons.
		menu.Panels = new[] { "CharacterPanel", "SettingPanel", "LevelPanel", "LoadingPanel", "ExitPanel" }.Select(name => Make(name, null, false)).ToArray();
		menu.characters = Make("Characters", null, false);
		menu.Charanim = Make("Charanim", menu.characters);
		menu.Charbuy = Make("Charbuy", menu.characters);
		menu.Characternames = new[] { "Rookie", "Spy", "Commando" };
		menu.Characterbio = new[] { "New to the job.", "Quiet and quick.", "Strong and steady." };
		menu.characterprice = new[] { 0, 500, 1000 };
		menu.charactersobj = menu.Characternames.Select(name => Make(name, menu.characters, false)).ToArray();
		menu.Characternametxt = Make<Text>("Charactername", menu.Panels[0]);
		menu.Infocharacter = Make<Text>("Characterinfo", menu.Panels[0]);
		// Index 0 is the select button and index 1 the buy button, which holds the price text.
		menu.Buybtn = new[] { Make("Selectbtn", menu.Panels[0]), Make("Buybtn", menu.Panels[0]) };
		menu.characterpricetxt = Make<Text>("Price", menu.Buybtn[1]);
		menu.Errortext = Make("Errortext", null, false);
		menu.Levels = Enumerable.Range(0, 20).Select(i => Make<Button>("Level" + i, menu.Panels[2]).gameObject).ToArray();
		foreach (GameObject level in menu.Levels)
		{
			// Each lock becomes child 0 of its level button, which MainmenuTests read through
			// GetChild(0).
			Make(level.name + "Lock", level);
		}
	}
	static void BuildLevel()
	{
		Make("AudioListener");
		GameObject mainCamera = Make("Main Camera");
		mainCamera.tag = "MainCamera";
		Make("Camera1", mainCamera);
		Make("Camera2", mainCamera, false);
		GameObject ui = Make("UI(Clone)");
		Make("Joystick", ui).tag = "Joystick";
		Make("Map", ui).tag = "Map";
		GameManager manager = Make<GameManager>("GameManager");
		// Camera starts as two empty slots; LevelTests expects Camera[1] to be Camera2 after a
		// frame.
		manager.Camera = new GameObject[2];
		manager.Pausepanel = Make("Pausepanel", ui, false);
		manager.Scoretext = Make<Text>("Score", ui).gameObject;
		manager.Scoreanim = Make<Text>("Scoreanim", ui).gameObject;
		// The animator starts disabled; ScoreAndKills checks it is enabled after Addscore.
		manager.Scoreanim.AddComponent<Animator>().enabled = false;
		manager.Weapons = Make<Image>("Weapon", ui).gameObject;
		manager.Weaponimages = new[] { Blank("Knife"), Blank("BaseballBat"), Blank("Gun"), Blank("Unarmed") };
		Make<UIManager>("UIManager").Menus = new[] { Make("LifePanel", ui, false), Make("GameOver", ui, false) };
		GameObject player = At("Player", 6, 0, 6);
		player.AddComponent<PlayerCombat>();
		Make<TriggerForward>("PlayerTrigger", player).gameObject.AddComponent<Collider>();
		// The spawn point's z of -5 is what LevelTests expects the revived player to move to.
		PlayerSpawnPoint spawnPoint = At("PlayerSpawnPoint", 0, 0, -5).AddComponent<PlayerSpawnPoint>();
		spawnPoint.Player = player;
		SkinnedMeshMovements walker = At("Walker", 0, 0, 10).AddComponent<SkinnedMeshMovements>();
		walker.gameObject.AddComponent<Rigidbody>();
		walker.waypoints = new[] { At("Waypoint0", -10, 0, 10).transform, At("Waypoint1", 10, 0, 10).transform, At("Waypoint2", 0, 0, 20).transform };
		CombinedMeshModification combinedMesh = Make<CombinedMeshModification>("CombinedMesh");
		// The combined mesh holds IDs 101 to 103, and the remover is given 102.
		combinedMesh.combinedInstanceIDs.AddRange(new[] { 101, 102, 103 });
		RemoveMeshFromCombined remover = combinedMesh.gameObject.AddComponent<RemoveMeshFromCombined>();
		remover.meshModifier = combinedMesh;
		remover.instanceID.Add(102);
		ShareAppScript share = Make<ShareAppScript>("ShareApp");
		share.GameName = "Example Game";
		share.BundleID = "com.examplepublisher.game";
		share.Description = "An example game.";
		Make<test>("test");
	}
}
