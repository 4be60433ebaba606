// The host: it does Unity's part for the game. It builds the three scenes from GameObjects and the scripts of src/,
// opens "Inizio", runs frames and reads the player's commands, one a line, from standard input:
// click X Y, rclick X Y, hold X Y, release, press LABEL, wait S, show.
using System;
using System.Linq;
using PicaVoxel;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Seconds of game time that each frame advances; every command that runs frames counts time in
	/// these steps.
	/// </summary>
	const float Step = 0.02f;

	public static void Main()
	{
		Open();
		// One command a line until standard input ends; game time passes only in the frames the
		// commands run.
		for (string line; (line = Console.ReadLine()) != null; )
		{
			Command(line);
		}
	}

	public static void Open()
	{
		// The builders are registered first because Engine.Open builds the named scene at once,
		// looking it up in this table.
		Engine.scenes["Inizio"] = Inizio;
		Engine.scenes["Livelli"] = Livelli;
		Engine.scenes["Gioco"] = Gioco;
		Engine.Open("Inizio");
		// This frame wakes and starts the new scene's components, so the first command finds them
		// ready.
		Engine.Frame(Step);
	}

	public static void Command(string line)
	{
		// Words are split on single spaces, so click, rclick and hold want X and Y after one space
		// each.
		var words = line.Split(' ');
		switch (words[0])
		{
			case "click":
			case "rclick":
			case "hold":
				// rclick drives mouse button 1; click and hold drive button 0.
				int button = words[0] == "rclick" ? 1 : 0;
				Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0);
				// The first frame sees the button newly down; click and rclick then run a second
				// frame with it up, which reads as released. For example, click 10 20 is two
				// frames: down at (10, 20), then up.
				Input.held[button] = true;
				Engine.Frame(Step);
				if (words[0] != "hold")
				{
					Input.held[button] = false;
					Engine.Frame(Step);
				}
				break;
			case "release":
				// Only button 0 is let go, the one that hold presses.
				Input.held[0] = false;
				Engine.Frame(Step);
				break;
			case "press":
				// Everything after "press " is the label, so it may hold spaces, as in press Lista
				// livelli.
				Press(line.Substring(6));
				break;
			case "wait":
				// Seconds become whole frames: wait 1 runs 50, wait 0.5 runs 25, and anything
				// under half a step runs none.
				for (int i = (int) Math.Round(float.Parse(words[1]) / Step); i > 0; i--)
				{
					Engine.Frame(Step);
				}
				break;
			case "show":
				Show();
				break;
			default:
				Console.WriteLine("unknown command: " + line);
				break;
		}
	}

	/// <summary>
	/// FindObjectsOfTypeAll returns inactive objects too, so only those active in the hierarchy are
	/// kept; the cast holds because that array is built from the GameObject list.
	/// </summary>
	static GameObject[] Active() => ((GameObject[]) Resources.FindObjectsOfTypeAll(typeof(GameObject))).Where(g => g.activeInHierarchy).ToArray();

	static void Press(string label)
	{
		// The first active Button whose child Text reads the label, or whose name does when it has
		// no Text: Gioca is found by name, level button 1 by its Text. The b test skips objects
		// without a Button.
		var button = Active().Select(g => g.GetComponent<Button>()).FirstOrDefault(b => b && (b.GetComponentInChildren<Text>()?.text ?? b.name) == label);
		if (button == null)
		{
			Console.WriteLine("no button " + label);
		}
		else if (!button.interactable)
		{
			// A disabled button is reported and left unclicked, but the two frames below still
			// run.
			Console.WriteLine("button " + label + " is disabled");
		}
		else
		{
			button.onClick.Invoke();
		}
		// the frame that loads a scene, then the one that starts it
		Engine.Frame(Step);
		Engine.Frame(Step);
	}

	static void Show()
	{
		Console.WriteLine("showing scene " + SceneManager.GetActiveScene().name);
		foreach (var g in Active())
		{
			// Position, Euler rotation and scale, printed with up to two decimals.
			var s = g.name + " at " + g.transform.position + " rotation " + g.transform.rotation.eulerAngles + " scale " + g.transform.localScale;
			var text = g.GetComponent<Text>();
			var button = g.GetComponent<Button>();
			var mesh = g.GetComponent<MeshFilter>();
			var particles = g.GetComponent<ParticleSystem>();
			var sound = g.GetComponent<AudioSource>();
			var animator = g.GetComponent<BasicAnimator>();
			// Each part is added only when its component is there, so a line names just what
			// applies to that object.
			s += text ? " text \"" + text.text + "\"" : "";
			s += button && !button.interactable ? " disabled" : "";
			// The host adds a MeshRenderer with each MeshFilter it makes; a missing mesh or
			// material prints an empty name.
			s += mesh ? " mesh " + mesh.sharedMesh?.name + " material " + g.GetComponent<MeshRenderer>().material?.name : "";
			// A system counts only while playing and emitting: the level 2 wind is played with
			// emission off, so it shows up only once emission is enabled.
			s += particles && particles.isPlaying && particles.emission.enabled ? " particles playing" : "";
			s += sound && sound.isPlaying ? " sound playing" : "";
			s += animator && animator.playing ? " animating, frame " + animator.frame : "";
			Console.WriteLine(s);
		}
	}

	/// <summary>
	/// The parent is set before the position, so y and z are world coordinates and x is always 0; a
	/// child made at its parent's numbers sits on it, as with button 1 and its Text.
	/// </summary>
	static GameObject Make(string name, GameObject parent, float y = 0, float z = 0)
	{
		var go = new GameObject(name);
		if (parent != null)
		{
			go.transform.SetParent(parent.transform, false);
		}
		go.transform.position = new Vector3(0, y, z);
		return go;
	}

	// A box of height by length, solid or a trigger, the width of a level (2).
	static GameObject Box(string name, GameObject parent, float y, float z, float height, float length, bool trigger = false)
	{
		var go = Make(name, parent, y, z);
		// x is the level's width, so the box spans y plus or minus height/2 and z plus or minus
		// length/2.
		go.transform.localScale = new Vector3(2, height, length);
		go.AddComponent<Collider>().isTrigger = trigger;
		return go;
	}

	// A solid floor with a mesh, as checkAll looks for under the tag "Piattaforma Fissa".
	static void Floor(GameObject level, float z, float length)
	{
		// Height 1 centred at y 0 puts the top at 0.5, where a unit box at y 1 (0.5 to 1.5) rests.
		var floor = Box("Pavimento", level, 0, z, 1, length);
		floor.tag = "Piattaforma Fissa";
		floor.AddComponent<MeshFilter>().sharedMesh = new Mesh { name = "Pavimento" };
		floor.AddComponent<MeshRenderer>();
	}

	/// <summary>
	/// Stores target and method name in the button's onClick, which Press fires through
	/// onClick.Invoke.
	/// </summary>
	static void OnClick(GameObject go, Component target, string method)
	{
		var button = go.AddComponent<Button>();
		button.onClick.target = target;
		button.onClick.method = method;
	}

	static void Inizio()
	{
		var music = Make("Musica", null);
		music.AddComponent<MusicSingleton>();
		music.AddComponent<AudioSource>().Play();
		// The button and the menuInizio it calls sit on two separate objects, Gioca and Menu.
		OnClick(Make("Gioca", null), Make("Menu", null).AddComponent<menuInizio>(), "goToLivelli");
	}

	static void Livelli()
	{
		var content = Make("Content", null);
		content.AddComponent<RectTransform>();
		// The one level button, placed under Content and handed to moltiplicaBottoni as
		// bottonePrimario, with Content as doveInserirlo.
		var first = Make("1", content, 120, -66);
		OnClick(first, first.AddComponent<selezioneBottone>(), "selezionato");
		Make("Text", first, 120, -66).AddComponent<Text>().text = "1";
		var list = Make("Lista", null).AddComponent<moltiplicaBottoni>();
		list.bottonePrimario = first;
		list.doveInserirlo = content;
		OnClick(Make("Reset", null), list, "resetLivelli");
		var coin = Make("Coin", null, 150);
		coin.AddComponent<menuLista>().coin = coin.AddComponent<Text>();
		// Two heads: i 0 gives Bob at z -50 and i 1 gives Porker at z 50, each with Nome, Pupo
		// with a mesh, and Costo reading 20.
		for (int i = 0; i < 2; i++)
		{
			var item = Make(i == 0 ? "Bob" : "Porker", null, -100, -50 + 100 * i);
			var head = item.AddComponent<m>();
			OnClick(item, head, "selezionaTesta");
			head.TestoNome = Make("Nome", item, -80, -50 + 100 * i).AddComponent<Text>();
			head.Pupo = Make("Pupo", item, -100, -50 + 100 * i);
			Make("Mesh", head.Pupo, -100, -50 + 100 * i).AddComponent<MeshFilter>().gameObject.AddComponent<MeshRenderer>();
			head.Costo = Make("Costo", item, -120, -50 + 100 * i);
			head.Costo.AddComponent<Text>().text = "20";
		}
		Make("particelleCoin", null).AddComponent<ParticleSystem>();
	}

	static void Gioco()
	{
		// Tagged MainCamera so Camera.main finds it; at x -10 it looks along +x over both levels.
		var camera = Make("Main Camera", null);
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(-10, 0, 0);
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>();
		Make("CountDown", null, 80).AddComponent<Text>().text = "10";
		Make("LUCE Principale", null, 100);
		var game = Make("Gioco", null);
		var check = game.AddComponent<checkAll>();
		game.AddComponent<inverter>();
		check.partCoin = Make("partCoin", game, 90).AddComponent<ParticleSystem>();
		var menu = Make("menuInGame", null).AddComponent<menuInGame>();
		// Both menu buttons are children of menuInGame, so if that object is made inactive, Press
		// and Show skip them too.
		OnClick(Make("Lista livelli", menu.gameObject), menu, "vaiListaLivelli");
		OnClick(Make("Ricomincia", menu.gameObject), menu, "restartaLivello");
		OnClick(Make("Restart", null), check, "restart");
		// Both levels are built inactive, so none of their components wakes or updates until its
		// level is activated.
		LevelOne();
		LevelTwo();
	}

	static GameObject Level(string name, bool light)
	{
		var level = Make(name, null);
		level.AddComponent<settaggiLivello>().luceAttiva = light;
		// A trigger tagged Morte, 20 below the floors and 400 long (z -200 to 200), lies under the
		// whole of either level.
		Box("Morte", level, -20, 0, 2, 400, true).tag = "Morte";
		level.SetActive(false);
		return level;
	}

	static void Player(GameObject level, float z)
	{
		// A unit box at y 1, standing on a floor top at 0.5; its Rigidbody makes it fall and stop
		// on solid boxes.
		var body = Box("Pig", level, 1, z, 1, 1);
		body.tag = "Player";
		body.AddComponent<Rigidbody>();
		body.AddComponent<Giocatori>();
		Make("Testa", body, 1, z).AddComponent<MeshFilter>().gameObject.AddComponent<MeshRenderer>();
	}

	/// <summary>
	/// Only a falling enemy gets a Rigidbody; the level 1 enemies stand still on the floor.
	/// </summary>
	static nemico Enemy(GameObject level, float y, float z, bool falls)
	{
		var enemy = Box("Nemico", level, y, z, 1, 1);
		enemy.tag = "Distruggibile";
		if (falls)
		{
			enemy.AddComponent<Rigidbody>();
		}
		return enemy.AddComponent<nemico>();
	}

	static void LevelOne()
	{
		var level = Level("1", true);
		Floor(level, 0, 40);
		Player(level, 0);
		Enemy(level, 1, 10, false).efxShake = true;
		Enemy(level, 1, -10, false);
		Make("Manina", level, 20).AddComponent<istruzioniManina>();
		// The cloud is 150 to the left and 50 up, within the camera's 200-unit view.
		var cloud = Make("Nuvola", level, 50, -150);
		cloud.AddComponent<MeshRenderer>();
		cloud.AddComponent<nuvola>();
	}

	// From left to right: punch, conveyor, oil, trampoline, moving platforms, fan; each gadget with a body on it.
	static void LevelTwo()
	{
		var level = Level("2", false);
		Floor(level, -30, 10);
		// The punch trigger spans y 0.5 to 1.5 on the floor from z -35 to -25; the enemy dropped
		// from y 4 lands inside it.
		Box("Punch", level, 1, -30, 1, 1, true).AddComponent<punch>().gameObject.AddComponent<BasicAnimator>();
		Enemy(level, 4, -30, true);
		Floor(level, 0, 10);
		// A thin trigger, y 0.5 to 0.9, along the whole floor from z -5 to 5, with the skeleton
		// enemy dropped onto it at z -3.
		Box("Nastro", level, 0.7f, 0, 0.4f, 10, true).AddComponent<nastroTrasportatore>().gameObject.AddComponent<BasicAnimator>();
		var skeleton = Enemy(level, 1, -3, true);
		skeleton.superScheletro = true;
		skeleton.gameObject.AddComponent<BasicAnimator>();
		// The oil sits between floors with nothing solid under it, so the enemy dropped at z 20
		// falls through it toward Morte.
		Box("Petrolio", level, 0, 20, 2, 4, true).AddComponent<petrolio>();
		Enemy(level, 4, 20, true);
		Floor(level, 40, 10);
		// A thin trigger on the floor from z 35 to 45, with an enemy dropped onto it from y 3.
		Box("Trampolino", level, 0.7f, 40, 0.4f, 2, true).AddComponent<trampolino>().gameObject.AddComponent<BasicAnimator>();
		Enemy(level, 3, 40, true);
		var turning = Make("Inverter", level, 3, 45);
		// The solid Leva, tagged Inverter, hangs from Perno under Inverter at y 3, z 45.
		Box("Leva", Make("Perno", turning, 3, 45), 3, 45, 1, 1).tag = "Inverter";
		// Each platform passes itself as ao and an empty object 5 or 3 units ahead in z as
		// targetz; only the second is marked cadiAllaFine and has a Rigidbody, with gravity off.
		var moving = Box("Piattaforma mobile", level, 3, 50, 0.5f, 2).AddComponent<piattaforma>();
		moving.ao = moving.gameObject;
		moving.targetz = Make("Meta", level, 3, 55);
		var falling = Box("Piattaforma cadente", level, 3, 60, 0.5f, 2).AddComponent<piattaforma>();
		falling.ao = falling.gameObject;
		falling.targetz = Make("Meta cadente", level, 3, 63);
		falling.cadiAllaFine = true;
		falling.gameObject.AddComponent<Rigidbody>().useGravity = false;
		Floor(level, 75, 20);
		// The wall at z 84, y 0 to 4, closes the end of the last floor (z 65 to 85).
		Box("Muro", level, 2, 84, 4, 1);
		var fan = Box("Ventola", level, 2, 68, 2, 1);
		fan.tag = "VentolaPress";
		fan.AddComponent<BasicAnimator>();
		fan.AddComponent<ventilatorePress>();
		// Placed after its parent, the fan; its scale makes a box from z 69 to 75 and y 0 to 4,
		// around the player's start at z 73.
		var wind = Make("Particelle Vento", fan, 2, 72);
		wind.transform.localScale = new Vector3(2, 4, 6);
		var particles = wind.AddComponent<ParticleSystem>();
		var emission = particles.emission;
		// Emission starts off, so the wind reaches no body until it is enabled; Play alone only
		// marks it as playing.
		emission.enabled = false;
		particles.Play();
		wind.AddComponent<vento>();
		Player(level, 73);
	}
}
