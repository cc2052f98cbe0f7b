/*
 * Plays the console host's scene through the stub player loop and checks what Screen shows, what
 * reaches the console and what survives a restart. xUnit creates a new instance for each test, so
 * each test gets its own temporary prefs folder and captured console. Calling Start a second time
 * in the same test reuses both, which is how the save tests restart the game. Tests run one at a
 * time because the loop, the prefs, the cultures, the environment variable and the console are
 * process-wide.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the start's scene through the player loop, from its own prefs folder.
public class GameTests
{
    /// <summary>
    /// Created per instance; a second Start in the same test reads back the PlayerPrefs.txt written
    /// here, and the Player.log beside it.
    /// </summary>
    readonly string folder = Directory.CreateTempSubdirectory().FullName;
    /// <summary>
    /// Collects the stubs' console lines: the buzz, the ad and the achievements list.
    /// </summary>
    readonly StringWriter console = new StringWriter();
    Scene scene;

    void Start(string language = "", bool signIn = true)
    {
        // Invariant formatting keeps expected strings such as 1.235M independent of the machine's
        // decimal separator; only the UI culture picks the game's language, and only "ru" gives
        // Russian.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        CultureInfo.CurrentUICulture = new CultureInfo(language);
        // PlayerLoop.Reset loads the prefs from this folder, so the variable must be set before
        // it.
        Environment.SetEnvironmentVariable("PLAYER_DATA", folder);
        Console.SetOut(console);
        PlayerLoop.Reset();
        scene = new Scene();
        // Set before the first frame: with false, GPlayScript never starts, and Social keeps the
        // Local platform that Reset installed.
        scene.signIn.SetActive(signIn);
        // A zero-length frame runs every Start and fills the labels without advancing game time.
        PlayerLoop.Frame(0);
    }

    void Press(params string[] names)
    {
        foreach (string name in names)
        {
            // Null means the button was found on an open panel; the frame after it lets Update
            // refresh the labels before the next press.
            Assert.Null(scene.Press(name));
            PlayerLoop.Frame(0);
        }
    }

    /// <summary>
    /// Single fails if a label is missing, hidden with its panel or duplicated, so shop labels are
    /// read only while the shop is open.
    /// </summary>
    string Shown(string text) =>
        scene.Screen().Split('\n').Single(line => line.StartsWith(text + ": ")).Substring(text.Length + 2);

    [Fact]
    public void TapAddsGemsPerClick()
    {
        Start();
        Press("gem", "gem", "gem");
        Assert.Equal("3", Shown("gems"));
    }

    [Fact]
    public void TapVibratesOnce()
    {
        Start();
        Press("gem");
        Assert.Single(console.ToString().Split('\n'), line => line == "[the phone buzzes]");
    }

    [Fact]
    public void GemCounterForms()
    {
        Start();
        // Below a million the counter stays plain, then M, B and T follow with up to three
        // decimals; 1e14 still shows 100T, while 2e14 falls back to exponent form.
        foreach (var (gems, shown) in new[] { (999999f, "999999"), (1234567f, "1.235M"), (1.5e9f, "1.5B"),
                     (2.5e12f, "2.5T"), (1e14f, "100T"), (2e14f, "2E+14") })
        {
            scene.click.gems = gems;
            // The frame lets Update redraw the counter after the field is set directly.
            PlayerLoop.Frame(0);
            Assert.Equal(shown, Shown("gems"));
        }
    }

    [Fact]
    public void BuyAnUpgrade()
    {
        Start();
        // 25 − 10 leaves 15; per click goes 1 + 1 = 2; the pickaxe's next cost goes from 10 to 12.
        scene.click.gems = 25;
        Press("shop", "pickaxe");
        Assert.Equal("15", Shown("gems"));
        Assert.Equal("2 gems/click", Shown("per click"));
        Assert.Equal("Pickaxe | Cost: 12 | 1 Gems/Click", Shown("Pickaxe"));
        Assert.Equal("1", Shown("Pickaxe count"));
    }

    [Fact]
    public void HireAWorker()
    {
        Start();
        // 20 − 15 leaves 5; the miner's next cost goes from 15 to 17.
        scene.click.gems = 20;
        Press("shop", "miner");
        Assert.Equal("5", Shown("gems"));
        Assert.Equal("Miner | Cost: 17 | Per Sec: 1", Shown("Miner"));
        Assert.Equal("1", Shown("Miner count"));
    }

    [Fact]
    public void TooFewGemsBuyNothing()
    {
        Start();
        // 9 is below both costs of 10 and 15: each press still returns null, but it changes
        // nothing.
        scene.click.gems = 9;
        Press("shop", "pickaxe", "miner");
        Assert.Equal("9", Shown("gems"));
        Assert.Equal("1 gems/click", Shown("per click"));
        Assert.Equal("Pickaxe | Cost: 10 | 1 Gems/Click", Shown("Pickaxe"));
        Assert.Equal("Miner | Cost: 15 | Per Sec: 1", Shown("Miner"));
        Assert.Equal("0", Shown("Pickaxe count"));
        Assert.Equal("0", Shown("Miner count"));
    }

    [Fact]
    public void WorkersEarnEachSecond()
    {
        Start();
        // 215 − 15 − 200 leaves 0 and 1 + 10 = 11 per second; Run(3, 0.25f) is 12 frames, or 3 s
        // of game time, so 3 × 11 = 33.
        scene.click.gems = 215;
        Press("shop", "miner", "dwarf");
        Assert.Equal("11 gems/sec", Shown("per second"));
        PlayerLoop.Run(3, 0.25f);
        Assert.Equal(33, scene.click.gems);
    }

    [Fact]
    public void TimeScaleZeroHoldsIncome()
    {
        Start();
        scene.click.gems = 15;
        Press("shop", "miner");
        // Frame adds length × timeScale, so at 0 the 12 frames add no game time and no tick;
        // PlayerLoop.Reset restores the scale for later tests.
        Time.timeScale = 0;
        PlayerLoop.Run(3, 0.25f);
        Assert.Equal(0, scene.click.gems);
        Time.timeScale = 1;
        // One second at scale 1 yields the miner's single gem.
        PlayerLoop.Run(1, 0.25f);
        Assert.Equal(1, scene.click.gems);
    }

    [Fact]
    public void PerClickCounterForms()
    {
        Start();
        // Per click has its own cutoffs: 500T keeps the T form, and 1e15 is the first value shown
        // in exponent form.
        foreach (var (perClick, shown) in new[] { (999999f, "999999"), (2.5e6f, "2.5M"), (1.25e9f, "1.25B"),
                     (5e14f, "500T"), (1e15f, "1E+15") })
        {
            scene.click.gemsPerClick = perClick;
            PlayerLoop.Frame(0);
            Assert.Equal(shown + " gems/click", Shown("per click"));
        }
    }

    [Fact]
    public void QuitSavesAndTheNextStartLoads()
    {
        Start();
        // 215 − 10 − 15 leaves the 190 gems that are saved.
        scene.click.gems = 215;
        // By the end of the frame after yes, quit is set, and PlayerLoop.Quit writes
        // PlayerPrefs.txt.
        Press("shop", "pickaxe", "miner", "close", "exit", "yes");
        Assert.True(PlayerLoop.quit);
        Start();
        Assert.Equal("191", Shown("gems")); // 190 saved, and the first tick of the loaded miner
        Assert.Equal("2 gems/click", Shown("per click"));
        // The shop's labels are on screen only while it is open.
        Press("shop");
        Assert.Equal("Pickaxe | Cost: 12 | 1 Gems/Click", Shown("Pickaxe"));
        Assert.Equal("1", Shown("Pickaxe count"));
        Assert.Equal("Miner | Cost: 17 | Per Sec: 1", Shown("Miner"));
        Assert.Equal("1", Shown("Miner count"));
    }

    [Fact]
    public void LeavingForTheBackgroundSavesBeforeTheSystemKillsTheGame()
    {
        Start();
        scene.click.gems = 215;
        Press("shop", "pickaxe", "miner");
        // No Quit runs, and the next Start's Reset clears the prefs and reads PlayerPrefs.txt, so
        // the asserts below hold only if the values had reached the file by this point.
        PlayerLoop.Pause(true);
        Start(); // killed in the background: no quit
        Assert.Equal("191", Shown("gems"));
        Assert.Equal("2 gems/click", Shown("per click"));
        Press("shop");
        Assert.Equal("1", Shown("Pickaxe count"));
        Assert.Equal("1", Shown("Miner count"));
    }

    [Fact]
    public void BackKeyOpensTheExitMenu()
    {
        Start();
        // Escape is held only during this frame; Frame clears the held keys at its end.
        PlayerLoop.Frame(0, KeyCode.Escape);
        Assert.True(scene.exitMenu.activeSelf);
    }

    [Fact]
    public void ExitShowsAnAdAndTheMenu()
    {
        Start();
        Press("exit");
        // The ad stub prints this line when the placement is null.
        Assert.Contains("[ad: default placement", console.ToString());
        Assert.True(scene.exitMenu.activeSelf);
        Assert.Equal("Leave the mine?", Shown("exit menu"));
        Press("no");
        Assert.False(scene.exitMenu.activeSelf);
        // "no" closed the menu, so "exit" reopens it before "yes".
        Press("exit", "yes");
        Assert.True(PlayerLoop.quit);
    }

    [Fact]
    public void ShopOpensAndCloses()
    {
        Start();
        Press("shop");
        Assert.True(scene.shop.activeSelf);
        Press("close");
        Assert.False(scene.shop.activeSelf);
    }

    [Fact]
    public void ClosedPanelsAndUnknownNamesPressNothing()
    {
        Start();
        scene.click.gems = 100;
        // Presses refused here return their message without running anything; the single frame
        // afterwards shows that gems stay at 100 and nothing quits.
        Assert.Equal("The pickaxe button is on a closed panel.", scene.Press("pickaxe"));
        Assert.Equal("The yes button is on a closed panel.", scene.Press("yes"));
        // StartsWith, because the list of button names continues.
        Assert.StartsWith("There is no button \"dig\". Buttons: gem, shop", scene.Press("dig"));
        PlayerLoop.Frame(0);
        Assert.Equal("100", Shown("gems"));
        Assert.False(PlayerLoop.quit);
    }

    [Fact]
    public void RewardAdAddsATenth()
    {
        Start();
        scene.click.gems = 1234;
        // The ad stub calls its callback inside Show, so the reward lands during the press: a
        // tenth of 1234 is 123.4, and the test expects exactly 1357.
        Assert.Null(scene.Press("ad"));
        Assert.Equal(1357, scene.click.gems);
        // The scale is 0 straight after the ad and is back to 1 after the next frame.
        Assert.Equal(0, Time.timeScale);
        PlayerLoop.Frame(0);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void RussianSystemLanguage()
    {
        // ru-RU makes Application.systemLanguage report Russian.
        Start("ru-RU");
        Press("shop");
        Assert.Equal("1 камней/клик", Shown("per click"));
        Assert.Equal("0 камней/сек", Shown("per second"));
        Assert.Equal("Кирка | Цена: 10 | 1 Камней/клик", Shown("Pickaxe"));
        Assert.Equal("Шахтёр | Цена: 15 | Камней/сек: 1", Shown("Miner"));
        Press("close", "exit");
        Assert.Equal("Покинуть шахту?", Shown("exit menu"));
    }

    [Fact]
    public void SignedInAtTheStart()
    {
        Start();
        // With signIn active, the first frame starts GPlayScript, and the Play Games stub's user
        // authenticates at once.
        Assert.True(Social.localUser.authenticated);
    }

    [Fact]
    public void EveryMilestoneReportsItsAchievement()
    {
        Start();
        scene.click.gems = 2e12f;
        Press("shop");
        Press(Enumerable.Repeat("pickaxe", 25).Concat(Enumerable.Repeat("miner", 100))
            .Concat(Enumerable.Repeat("dwarf", 10)).ToArray());
        Press("close", "achievements");
        // The Play Games stub lists each reported id with its highest progress, and 100 prints as
        // 100%.
        foreach (string id in new[] { GPSids.achievement_antiwhat, GPSids.achievement_aaaaaaaaanti,
                     GPSids.achievement_billionaire, GPSids.achievement_trillionaire, GPSids.achievement_snow_white,
                     GPSids.achievement_gnome_king, GPSids.achievement_braaaains })
        {
            Assert.Contains(id + " 100%", console.ToString());
        }
    }

    [Fact]
    public void AchievementsScreenOpensSignedIn()
    {
        Start();
        Press("achievements");
        // Signed in, but nothing has been reported yet.
        Assert.Contains("[achievements: none yet]", console.ToString());
    }

    [Fact]
    public void NothingIsReportedOrShownBeforeSignIn()
    {
        // Social keeps the Local platform set by Reset, whose ShowAchievementsUI prints nothing,
        // so "achievements" never reaches the console.
        Start(signIn: false);
        scene.click.gems = 2e12f;
        Press("achievements");
        Assert.False(Social.localUser.authenticated);
        Assert.DoesNotContain("achievements", console.ToString());
        // Player.log is Debug.Log's file in the prefs folder; it may not exist if nothing was
        // logged.
        string log = Path.Combine(folder, "Player.log");
        Assert.DoesNotContain("Error", File.Exists(log) ? File.ReadAllText(log) : "");
    }
}
