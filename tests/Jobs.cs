// One short test for each thing the game offers a player, played through the host's scenes and commands.
using System;
using System.IO;
using System.Linq;
using PicaVoxel;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Tests drive the game the way a player would: they set PlayerPrefs, send host commands ("press
/// &lt;label&gt;", "click/rclick/hold &lt;z&gt; &lt;y&gt;", "release", "wait &lt;seconds&gt;")
/// through Program.Command, then check scenes, objects and saved values. Every test shares static
/// state (the prefs file, the loaded scene, the input arrays), which is why the assembly attribute
/// above turns off parallel runs. Helpers find objects by name or by button label, so the tests
/// depend on the scene object names staying as they are.
/// </summary>
public class Jobs
{
	/// <summary>
	/// xUnit builds a new instance for each test, so every test starts from an empty prefs file and
	/// a freshly opened program; File.Delete does not throw when the file is absent.
	/// </summary>
	public Jobs()
	{
		PlayerPrefs.file = Path.Combine(Path.GetTempPath(), "porker-tests-prefs.txt");
		File.Delete(PlayerPrefs.file);
		Program.Open();
	}

	/// <summary>
	/// Commands run in the given order, each one finishing before the next starts.
	/// </summary>
	static void Run(params string[] commands) => Array.ForEach(commands, Program.Command);

	static string Scene => SceneManager.GetActiveScene().name;

	/// <summary>
	/// Unlike GameObject.Find, this returns every active object with the name, including clones;
	/// objects inside inactive parents are left out.
	/// </summary>
	static GameObject[] Named(string name) => ((GameObject[]) Resources.FindObjectsOfTypeAll(typeof(GameObject))).Where(g => g.name == name && g.activeInHierarchy).ToArray();

	/// <summary>
	/// Throws if no active object has the name, which makes a missing object fail the test at once.
	/// </summary>
	static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

	/// <summary>
	/// A button is found through its child object named "Text" whose label matches; First throws
	/// when no such label is shown.
	/// </summary>
	static Button Labelled(string label) => Named("Text").First(t => t.GetComponent<Text>().text == label).transform.parent.GetComponent<Button>();

	// the enemy that stood at z when the level began
	static GameObject Enemy(float z) => Named("Nemico").First(e => e.transform.position.z == z);

	/// <summary>
	/// The target's z and y are sent as the screen point, since the camera maps screen X to z and
	/// screen Y to y around its centre.
	/// </summary>
	static void Click(GameObject target, string button = "click") => Run($"{button} {target.transform.position.z} {target.transform.position.y}");

	/// <summary>
	/// Raising the reached level first unlocks the button, so pressing it opens the level instead
	/// of leaving the list locked.
	/// </summary>
	static void Play(int level)
	{
		PlayerPrefs.SetInt("livelloMaxRaggiunto", level);
		Run("press Gioca", "press " + level);
	}

	[Fact]
	public void StartOpensTheListWithOneMusicKept()
	{
		var music = GameObject.Find("Musica");
		Run("press Gioca");
		Assert.Equal("Livelli", Scene);
		SceneManager.LoadScene("Inizio");
		// LoadScene only records the scene to load; a short wait lets the host carry the load out
		// before anything is checked.
		Run("wait 0.04");
		// Same object before and after: the first music object survives the reload, and no second
		// copy is left active.
		Assert.Same(music, Named("Musica").Single());
	}

	[Fact]
	public void ListBuildsButtonsInRowsOfFiveAndLocksThoseNotReached()
	{
		Run("press Gioca");
		Assert.Equal(1, PlayerPrefs.GetInt("livelloMaxRaggiunto"));
		// 49 level buttons in rows of five make ten rows; button 6 sits 30 units below button 1,
		// which confirms the row width.
		Assert.Equal(49, Named("1(Clone)").Length);
		Assert.Equal(new Vector2(730, 1330), Get<RectTransform>("Content").sizeDelta);
		Assert.Equal(Labelled("1").transform.position + new Vector3(0, -30, 0), Labelled("6").transform.position);
		Assert.False(Labelled("2").interactable);
		PlayerPrefs.SetInt("livelloMaxRaggiunto", 3);
		SceneManager.LoadScene("Livelli");
		Run("wait 0.04");
		Assert.True(Labelled("3").interactable);
		Assert.False(Labelled("4").interactable);
	}

	[Fact]
	public void ALevelButtonOpensItsLevelUnlessLocked()
	{
		// Level 2 is still locked, so pressing it must leave the list open; level 1 opens Gioco
		// and is recorded as selected.
		Run("press Gioca", "press 2");
		Assert.Equal("Livelli", Scene);
		Run("press 1");
		Assert.Equal("Gioco", Scene);
		Assert.Equal(1, PlayerPrefs.GetInt("livelloSelezionato"));
	}

	[Fact]
	public void ResetForgetsProgressCoinsAndHeads()
	{
		PlayerPrefs.SetInt("livelloMaxRaggiunto", 5);
		PlayerPrefs.SetInt("coin", 30);
		PlayerPrefs.SetString("testeSbloccate", "Bob*Porker");
		Run("press Gioca", "press Reset");
		Assert.Equal(1, PlayerPrefs.GetInt("livelloMaxRaggiunto"));
		Assert.Equal(0, PlayerPrefs.GetInt("coin"));
		// Reset keeps only the starting head in the '*'-joined list of unlocked heads.
		Assert.Equal("Bob", PlayerPrefs.GetString("testeSbloccate"));
		Assert.False(Labelled("2").interactable);
	}

	[Fact]
	public void CoinsAreShownAndFollowed()
	{
		PlayerPrefs.SetInt("coin", 7);
		Run("press Gioca");
		Assert.Equal("7", Get<Text>("Coin").text);
		PlayerPrefs.SetInt("coin", 12);
		Run("wait 0.02");
		Assert.Equal("12", Get<Text>("Coin").text);
	}

	[Fact]
	public void AHeadCosts20CoinsAndIsChosenWhenPressed()
	{
		PlayerPrefs.SetInt("coin", 5);
		Run("press Gioca");
		var porker = GameObject.Find("Porker");
		Assert.Equal("Bob", GameObject.Find("Bob").GetComponentInChildren<MeshRenderer>().material.name);
		Assert.Equal("Porker", porker.GetComponentInChildren<MeshFilter>().sharedMesh.name);
		Assert.Null(porker.GetComponentInChildren<MeshRenderer>().material);
		// With 5 coins the head cannot be bought: the coins stay, no coin particles play and the
		// price tag turns, yet the head is still stored as selected.
		Run("press Porker");
		Assert.Equal(5, PlayerPrefs.GetInt("coin"));
		Assert.NotEqual(0, porker.transform.Find("Costo").rotation.eulerAngles.y);
		Assert.False(Get<ParticleSystem>("particelleCoin").isPlaying);
		Assert.Equal("Porker", PlayerPrefs.GetString("testaSelezionata"));
		PlayerPrefs.SetInt("coin", 25);
		Run("press Porker");
		// 25 coins minus the 20 cost leaves 5, and the head is appended to the unlocked list after
		// a '*'.
		Assert.Equal(5, PlayerPrefs.GetInt("coin"));
		Assert.Equal("Bob*Porker", PlayerPrefs.GetString("testeSbloccate"));
		Assert.True(Get<ParticleSystem>("particelleCoin").isPlaying);
		Assert.Equal("Porker", porker.GetComponentInChildren<MeshRenderer>().material.name);
		Assert.NotEqual(0, porker.transform.rotation.eulerAngles.y);
		Assert.Null(porker.transform.Find("Costo"));
	}

	[Fact]
	public void ALevelStartsDressedInTheChosenHeadOrGoesBackWhenMissing()
	{
		Play(1);
		Assert.NotNull(GameObject.Find("1"));
		Assert.Null(GameObject.Find("2"));
		Assert.Null(GameObject.Find("CountDown"));
		Assert.Equal("Bob", Get<MeshFilter>("Testa").sharedMesh.name);
		PlayerPrefs.SetString("testaSelezionata", "Porker");
		Run("press Restart");
		Assert.Equal("Porker", Get<MeshFilter>("Testa").sharedMesh.name);
		Assert.NotNull(GameObject.Find("Porker(Clone)"));
		PlayerPrefs.SetInt("livelloSelezionato", 3);
		// Selecting level 3, which this setup has no level object for, sends the player back to
		// the list on restart.
		Run("press Restart");
		Assert.Equal("Livelli", Scene);
	}

	[Fact]
	public void WinningCountsDownAndOpensTheNextLevelPayingOnce()
	{
		Play(1);
		Array.ForEach(Named("Nemico"), e => Click(e));
		// Every enemy was clicked, so after 2.5 s the countdown object is up; ten more seconds end
		// it and pay out.
		Run("wait 2.5");
		Assert.NotNull(GameObject.Find("CountDown"));
		Run("wait 10");
		Assert.True(Get<ParticleSystem>("partCoin").isPlaying);
		Assert.Equal(5, PlayerPrefs.GetInt("coin"));
		Assert.Equal(2, PlayerPrefs.GetInt("livelloMaxRaggiunto"));
		Run("wait 2");
		Assert.NotNull(GameObject.Find("2"));
		Run("press Lista livelli", "press 1");
		Array.ForEach(Named("Nemico"), e => Click(e));
		// Replaying an already beaten level takes 14.5 s to the same point, yet coins stay at 5,
		// so the reward is paid only once.
		Run("wait 14.5");
		Assert.NotNull(GameObject.Find("2"));
		Assert.Equal(5, PlayerPrefs.GetInt("coin"));
	}

	[Fact]
	public void ClickedEnemiesShrinkAndDie()
	{
		Play(1);
		var shaken = Enemy(10);
		var plain = Enemy(-10);
		Click(shaken);
		// A left click shakes the enemy: its x scale no longer equals twice its y.
		Assert.NotEqual(shaken.transform.localScale.x, 2 * shaken.transform.localScale.y);
		Assert.True(Camera.main.GetComponent<AudioSource>().isPlaying);
		Run("wait 1");
		Assert.False(shaken);
		Click(plain, "rclick");
		var scale = plain.transform.localScale;
		// A right click shrinks the enemy evenly below its starting width of 2 while keeping x at
		// twice y.
		Assert.True(scale.x < 2 && scale.x == 2 * scale.y);
		Run("wait 1");
		Assert.Empty(Named("Nemico"));
	}

	[Fact]
	public void TheSkeletonOnlyAnimatesUntilItFallsInMorte()
	{
		Play(2);
		var skeleton = Enemy(-3);
		Click(skeleton);
		Assert.True(skeleton.GetComponent<BasicAnimator>().playing);
		Run("wait 1");
		Assert.True(skeleton);
		Run("wait 4");
		Assert.False(skeleton);
	}

	[Fact]
	public void ThePlayerInMorteRestartsTheLevel()
	{
		Play(1);
		var pig = GameObject.Find("Pig");
		// Dropping the pig to y = -20 puts it into Morte; within 0.06 s it is gone and a new pig
		// stands near y = 1.
		pig.transform.position = new Vector3(0, -20, 0);
		Run("wait 0.06");
		Assert.False(pig);
		// The final argument is the number of decimal places compared, so any y that rounds to 1.0
		// passes.
		Assert.Equal(1, GameObject.Find("Pig").transform.position.y, 1);
	}

	[Fact]
	public void TheInGameMenuRestartsOrGoesToTheList()
	{
		Play(1);
		var pig = GameObject.Find("Pig");
		Run("press Ricomincia");
		Assert.False(pig);
		pig = GameObject.Find("Pig");
		Run("press Restart");
		Assert.False(pig);
		Assert.NotNull(GameObject.Find("Pig"));
		Run("press Lista livelli");
		Assert.Equal("Livelli", Scene);
	}

	[Fact]
	public void TheInverterTurnsItsGrandparentRound()
	{
		Play(2);
		var turning = GameObject.Find("Inverter").transform;
		Click(GameObject.Find("Leva"));
		Assert.Equal(0, turning.rotation.eulerAngles.y);
		Run("wait 0.2");
		// The lever's turn is not instant: 0 right after the click, 180 after 0.2 s, and a second
		// click turns it back.
		Assert.Equal(180, turning.rotation.eulerAngles.y);
		Click(GameObject.Find("Leva"));
		Run("wait 0.2");
		Assert.Equal(0, turning.rotation.eulerAngles.y);
	}

	[Fact]
	public void TheConveyorCarriesABodyTheWayItFaces()
	{
		Play(2);
		var body = Enemy(-3).transform;
		Run("wait 0.5");
		Assert.True(body.position.z > -1);
		var back = Quaternion.identity;
		back.eulerAngles = new Vector3(0, 180, 0);
		// A turn of 180 degrees about y reverses the belt, so the same body is carried toward
		// negative z.
		GameObject.Find("Nastro").transform.rotation = back;
		Run("wait 0.5");
		Assert.True(body.position.z < -2);
	}

	[Fact]
	public void OilHoldsAndSinksABodyThenLetsItFall()
	{
		Play(2);
		var body = Enemy(20).GetComponent<Rigidbody>();
		Run("wait 1");
		Assert.False(body.useGravity);
		Assert.Equal(0, body.velocity.y);
		float y = body.transform.position.y;
		Run("wait 0.2");
		Assert.True(body.transform.position.y < y - 0.3);
		Run("wait 2");
		Assert.True(body.useGravity);
	}

	[Fact]
	public void PlatformsLoopStopOrFallAtTheirTarget()
	{
		Play(2);
		var moving = GameObject.Find("Piattaforma mobile").transform;
		Run("wait 3");
		Assert.True(moving.position.z > 52.5);
		Run("wait 2");
		Assert.True(moving.position.z < 53.5);
		Assert.True(GameObject.Find("Piattaforma cadente").transform.position.y < 0);
		moving.GetComponent<piattaforma>().loop = false;
		Run("wait 3");
		// With looping off, the platform stops exactly at its target z of 55.
		Assert.Equal(55, moving.position.z);
	}

	[Fact]
	public void ThePunchThrowsABodyItsWay()
	{
		Play(2);
		Run("wait 0.8");
		Assert.Equal(-20, Named("Nemico")[0].GetComponent<Rigidbody>().velocity.z);
		Assert.True(Get<BasicAnimator>("Punch").playing);
		Run("press Ricomincia");
		Get<punch>("Punch").versoDestra = false;
		var body = Enemy(-30).GetComponent<Rigidbody>();
		Run("wait 0.8");
		Assert.Equal(20, body.velocity.z);
	}

	[Fact]
	public void TheTrampolineThrowsABodyUpAndItLandsAgain()
	{
		Play(2);
		var body = Enemy(40);
		Run("wait 0.7");
		Assert.True(Get<BasicAnimator>("Trampolino").playing);
		Assert.True(body.GetComponent<Rigidbody>().velocity.y > 15);
		Run("wait 2");
		float lowest = body.transform.position.y;
		// 150 steps of 0.02 s watch three more seconds of flight for the lowest point reached
		// after the throw.
		for (int i = 0; i < 150; i++)
		{
			Run("wait 0.02");
			lowest = Math.Min(lowest, body.transform.position.y);
		}
		Assert.True(lowest < 2);
	}

	[Fact]
	public void HoldingTheFanBlowsItsWindUntilReleased()
	{
		Play(2);
		var pig = GameObject.Find("Pig").transform;
		// The mouse is held at screen (68, 2), on the fan, while 0.2 s pass.
		Run("hold 68 2", "wait 0.2");
		Assert.True(Get<BasicAnimator>("Ventola").playing);
		Assert.True(Get<ParticleSystem>("Particelle Vento").emission.enabled);
		Assert.True(pig.position.z > 73.5);
		Run("release");
		Assert.False(Get<BasicAnimator>("Ventola").playing);
		Assert.False(Get<ParticleSystem>("Particelle Vento").emission.enabled);
	}

	[Fact]
	public void TheCloudDriftsAndComesBackWhenOutOfView()
	{
		Play(1);
		var cloud = GameObject.Find("Nuvola").transform;
		var start = (Vector3) cloud.GetComponent<nuvola>().pos;
		var before = cloud.position;
		Run("wait 0.02");
		// The cloud moves one unit in z per 0.02 s frame.
		Assert.Equal(before.z + 1, cloud.position.z);
		Assert.NotEqual(before.y, cloud.position.y);
		// The loop stops at the first frame where z did not grow, that is the reset, within 500
		// frames (10 s).
		for (int i = 0; i < 500 && cloud.position.z > before.z; i++)
		{
			before = cloud.position;
			Run("wait 0.02");
		}
		// After the reset the cloud restarts at its saved position and has already taken one step.
		Assert.Equal(start.z + 1, cloud.position.z);
	}

	[Fact]
	public void TheHandHintLeavesAfterEightSeconds()
	{
		Play(1);
		var hand = GameObject.Find("Manina").transform;
		Run("wait 7.9");
		Assert.Equal(20, hand.position.y);
		Run("wait 0.2");
		// The hint is moved to y = -1000000, out of view, between 7.9 s and 8.1 s.
		Assert.Equal(-1000000, hand.position.y);
	}

	[Fact]
	public void EachLevelSetsTheLight()
	{
		Play(1);
		Assert.NotNull(GameObject.Find("LUCE Principale"));
		PlayerPrefs.SetInt("livelloMaxRaggiunto", 2);
		Run("press Lista livelli", "press 2");
		Assert.Null(GameObject.Find("LUCE Principale"));
	}
}
