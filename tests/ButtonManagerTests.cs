/*
 * Clicks through the example's scenes with Host.Load, Host.Run and Host.Click, then checks the
 * managers, the objects' sprites and texts, the saved mute setting and Application's flags.
 * StartHome and StartMain reset the saved setting and the button lock before loading, since the
 * engine's lists, the managers' instances and these flags are static and outlive a test. Run
 * follows each click with a frame and Click does not, so after Click, coroutines and the lock stay
 * pending until a test calls Engine.Frame.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scenes share the engine's static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Clicks through the example's scenes, as a player would.
/// </summary>
public class ButtonManagerTests {
	static HomeManager home { get { return SingletonMono<HomeManager>.instance; } }
	static GameManager game { get { return SingletonMono<GameManager>.instance; } }

	/// <summary>
	/// The setting is written before Load, because HomeManager's Awake reads it as soon as Load
	/// adds the component.
	/// </summary>
	static void StartHome() {
		PlayerPrefs.SetInt("mute", 0);
		ButtonManager.disableButton = false;
		Host.Load("Home");
	}

	static void StartMain() {
		StartHome();
		Host.Run("Play");
	}

	static GameObject Find(string name) {
		return Engine.objects.First(o => o.name == name);
	}

	static string SpriteOf(string name) {
		return Find(name).GetComponent<Image>().sprite.name;
	}

	static string Shake() {
		Host.Run("Xoc");
		Host.Run("Mo");
		return string.Join(" ", game.anhXucXac.Select(i => i.sprite.name));
	}

	/// <summary>
	/// Passes if any of four shakes differs from ca ga nai in that order; by chance each shake
	/// matches with 1/216, so it fails by luck only with (1/216)^4.
	/// </summary>
	static void AssertChance() {
		Assert.Contains(Enumerable.Range(0, 4).Select(i => Shake()).ToList(), dice => dice != "ca ga nai");
	}

	// Home screen

	[Fact]
	public void SoundTogglesMuteIconSettingAndMusicAndSurvivesARestart() {
		StartHome();
		Host.Run("Sound");
		Assert.Equal(1, HomeManager.mute);
		Assert.Equal("mute", SpriteOf("sound"));
		Assert.Equal(1, PlayerPrefs.GetInt("mute", 0));
		Assert.False(home.nhacNen.isPlaying);
		// Clearing the static field before reloading shows that the new HomeManager's Awake reads
		// 1 back from the saved setting.
		HomeManager.mute = 0;
		Host.Load("Home");
		Assert.Equal(1, HomeManager.mute);
		Assert.Equal("mute", SpriteOf("sound"));
		Assert.False(home.nhacNen.isPlaying);
		Host.Run("Sound");
		Assert.Equal(0, PlayerPrefs.GetInt("mute", 1));
		Assert.Equal("sound", SpriteOf("sound"));
		Assert.True(home.nhacNen.isPlaying);
	}

	[Fact]
	public void PlayLeaderBoardAndHomeLoadTheirScene() {
		StartHome();
		foreach (string scene in new[] { "Play:Main", "Home:Home", "LeaderBoard:LeaderBoard", "Home:Home" }) {
			Host.Run(scene.Split(':')[0]);
			Assert.Equal(scene.Split(':')[1], Host.scene);
		}
	}

	[Fact]
	public void FiveStarShowsTheCoverAndAgreeOpensTheStorePage() {
		StartHome();
		foreach (string answer in new[] { "Remind", "Cancel", "Agree" }) {
			Application.openedURL = null;
			Host.Run("FiveStar");
			Assert.True(home.cover.activeSelf);
			Host.Run(answer);
			Assert.False(home.cover.activeSelf);
			Assert.Equal(answer == "Agree" ? home.linkStore : null, Application.openedURL);
		}
	}

	[Fact]
	public void QuitEndsTheProgram() {
		// The Quit click must stop Main's loop before Play is read, so the scene stays Home; the
		// flag is cleared afterwards because it is static.
		System.Console.SetIn(new StringReader("Quit\nPlay\n"));
		Host.Main();
		Application.quitRequested = false;
		Assert.Equal("Home", Host.scene);
	}

	// Main screen: the round

	[Fact]
	public void MainSoundTogglesMuteIconSettingAndGameMusic() {
		StartMain();
		Assert.True(game.nhacNen.isPlaying);
		Host.Run("MainSound");
		Assert.Equal("mute", SpriteOf("sound"));
		Assert.Equal(1, PlayerPrefs.GetInt("mute", 0));
		Assert.False(game.nhacNen.isPlaying);
		Host.Run("MainSound");
		Assert.Equal(0, HomeManager.mute);
		Assert.Equal("sound", SpriteOf("sound"));
		Assert.True(game.nhacNen.isPlaying);
	}

	[Fact]
	public void SymbolBeforeAShakeShakesAndClicksAreIgnoredWhileLocked() {
		StartMain();
		Host.Run("Nai");
		Assert.False(game.chuaxoc);
		Assert.Equal("show", game.barTien.state);
		Host.Run("Bau");
		Host.Run("Bau");
		// Click runs no frame, so the one-second lock that Xoc starts is still on and the next
		// three clicks are expected to change nothing.
		Host.Click("Xoc");
		Assert.True(ButtonManager.disableButton);
		Assert.True(game.f_bau);
		Host.Click("Money5k");
		Host.Click("Ca");
		Host.Click("Mo");
		Assert.Equal(0, game.tongtien);
		Assert.Equal("Bau", game.curChoice.name);
		Assert.False(game.chuaxoc);
		// One frame moves the clock a second, reaching the lock coroutine's wake time, so the lock
		// is lifted.
		Engine.Frame();
		Assert.False(ButtonManager.disableButton);
	}

	[Fact]
	public void ChipsArePickedAndStakedOnlyWithEnoughMoney() {
		StartMain();
		game.menhGiaDangDanh = 5;
		Engine.Frame();
		Assert.Equal("5k_pressed", SpriteOf("5k"));
		Host.Run("Money1k");
		Assert.Equal("1k_pressed", SpriteOf("1k"));
		Assert.Equal("5k_disabled", SpriteOf("5k"));
		Assert.Equal(0, game.tongtien);
		Host.Run("Xoc");
		Host.Run("Tom");
		Host.Run("Tom");
		Host.Run("Money10k");
		// Tom's second click stakes the 1k chip and picking 10k with Tom chosen stakes that too,
		// so the card reads 1 + 10 = 11k.
		Assert.Equal("11k", Find("card").GetComponent<Text>().text);
		game.yourMoney = 15;
		// With a 15k balance and 11k staked, another 5k would make 16k, so the stake stays 11 and
		// the message shows.
		Host.Run("Money5k");
		Assert.Equal(11, game.tongtien);
		Assert.True(game.thongBaoKhongDuTien.activeSelf);
		// Run's own frame counted one of the message's two seconds, so this second frame wakes the
		// coroutine, which hides the message.
		Engine.Frame();
		Assert.False(game.thongBaoKhongDuTien.activeSelf);
	}

	[Fact]
	public void FirstSymbolClickAfterAShakeShowsTheBarAndLaterClicksChooseAndStake() {
		StartMain();
		Host.Run("Money2k");
		Host.Run("Xoc");
		Host.Run("Ca");
		Assert.Equal("show", game.barTien.state);
		Assert.Null(game.curChoice);
		Host.Run("CloseBarTien");
		Assert.Equal("hide", game.barTien.state);
		Host.Run("Ca");
		Host.Run("Ga");
		Assert.Equal("Ca", game.curCover.transform.parent.name);
		Host.Run("Ga");
		Assert.Equal("Ga", game.curCover.transform.parent.name);
		Assert.Equal(4, game.loaidangdanh);
		Assert.Equal(4, game.tongtien);
		Assert.Single(Engine.objects, o => o.name == "cover");
		game.yourMoney = 5;
		Host.Run("Ca");
		Assert.True(game.thongBaoKhongDuTien.activeSelf);
		Host.Run("Ca");
		Assert.Equal(4, game.tongtien);
	}

	[Fact]
	public void MoWinsTheStakeForEachMatchingDieOrLosesIt() {
		StartMain();
		Host.Run("Money5k");
		Host.Run("HaiBau");
		Host.Run("Xoc");
		Host.Run("Bau");
		Host.Run("Bau");
		Host.Run("Mo");
		int soBau = game.anhXucXac.Count(i => i.sprite.name == "bau");
		Assert.Equal(100 + 5 * soBau, game.yourMoney);
		Assert.True(game.chuaxoc);
		Assert.Null(game.curChoice);
		Assert.False(game.theTien.activeSelf);
		Host.Run("KoBau");
		Host.Run("Xoc");
		Host.Run("Bau");
		Host.Run("Bau");
		Host.Run("Mo");
		// KoBau keeps bau off every die, so the second round loses the 5k: 100 + 5 × soBau − 5.
		Assert.Equal(95 + 5 * soBau, game.yourMoney);
		Assert.Equal(game.yourMoney + "k", game.textTien.text);
	}

	// Main screen: the presets

	[Fact]
	public void TwoOfAFace() {
		StartMain();
		Host.Run("NutTren");
		Assert.True(Shake().Split(' ').Count(d => d == "nai") >= 2);
	}

	[Fact]
	public void ExactlyThreeFaces() {
		StartMain();
		Host.Run("ApplyNut4");
		Assert.Equal("cua bau tom", Shake());
	}

	[Fact]
	public void AFaceThatMustNotShow() {
		StartMain();
		// The rule is set afresh each round, since at the default soVong of 1 a single shake uses
		// it up and Xoc resets it.
		for (int i = 0; i < 10; i++) {
			Host.Run("CoNaiKhongCoGa");
			string dice = Shake();
			Assert.Contains("nai", dice);
			Assert.DoesNotContain("ga", dice);
		}
	}

	[Fact]
	public void Next2VongHoldsTwoShakesAndApplyRule2WaitsOne() {
		StartMain();
		// soVong is set before the preset, which is expected to leave it, so the rule holds for
		// two shakes; then Xoc's ResetRule returns the dice to chance.
		Host.Run("Next2Vong");
		Host.Run("NutTrai");
		Assert.Equal("ca ga nai", Shake());
		Assert.Equal("ca ga nai", Shake());
		AssertChance();
		Host.Run("ApplyRule2");
		Host.Run("NutTrai");
		Shake();
		Assert.Equal("ca ga nai", Shake());
	}

	[Fact]
	public void ResetRuleReturnsToChance() {
		StartMain();
		Host.Run("NutTrai");
		Host.Run("ResetRule");
		AssertChance();
	}
}
