/*
 * Drives the whole game through Player. Each test gets a fresh temporary save folder and a newly
 * loaded title scene, then types the lines a player would and checks the printed screen lines or
 * GameCode's fields. Play fails the test on any message from Player.Do, so every click must land
 * on a shown, unlocked button. Shows and Hides compare whole lines of Screen's output, where an
 * inactive object and everything under it are left out.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game as the start does: the scenes that the example builds, clicks on their buttons and
/// game time passed through the player loop.
/// </summary>
public sealed class BarnTests : IDisposable
{
    /// <summary>
    /// xUnit makes a new instance for each test, so each test has its own empty save folder and a
    /// save from one test never shows up in another.
    /// </summary>
    readonly string saves = Directory.CreateTempSubdirectory("cowbarn").FullName;

    public BarnTests()
    {
        // Set before Player.Start, so every save and load in the test goes to the temporary
        // folder.
        Application.persistentDataPath = saves;
        Player.Start(false);
    }

    public void Dispose()
    {
        // Recursive delete removes whatever save files the test wrote.
        Directory.Delete(saves, true);
    }

    /// <summary>
    /// Read fresh on each use: after a test calls Player.Start and enters the barn again, this is
    /// the newly built GameCode, not the old one.
    /// </summary>
    static GameCode game => Scenes.game;

    static void Play(params string[] lines)
    {
        foreach (string line in lines)
        {
            // Null means the line was taken. A missing, hidden or locked button, or a bad wait,
            // returns a message and fails here.
            Assert.Null(Player.Do(line));
        }
    }

    /// <summary>
    /// Split on NewLine because Screen ends each object's line with AppendLine.
    /// </summary>
    static string[] Screen() => Player.Screen().Split(Environment.NewLine);

    static void Shows(params string[] lines)
    {
        foreach (string line in lines)
        {
            // A whole-line match, so the expected text must include the exact two-space separators
            // and quotes that Draw writes.
            Assert.Contains(line, Screen());
        }
    }

    static void Hides(string path)
    {
        // Matches the bare path or the path followed by Draw's two spaces. "Splash" therefore does
        // not match "Splash/Continue", and a hidden parent hides its children because Draw skips
        // them.
        Assert.DoesNotContain(Screen(), line => line == path || line.StartsWith(path + "  "));
    }

    static void NewGame()
    {
        Play("Title/Enter Barn", "Splash/New Game");
    }

    [Fact]
    public void TitleEntersTheBarnAndQuits()
    {
        // Tap to Start also leads to the barn, which opens with the splash showing.
        Play("Title/Tap to Start");
        Shows("HUD/Money  \"20,000\"", "Splash/New Game  [button]");

        // Start resets hasQuit and loads Title again, so each platform check begins from the
        // title.
        Player.Start(false);
        // On the Linux platform Escape does not quit; only the Quit button does. On Android,
        // below, Escape quits.
        Play("key Escape");
        Assert.False(Application.hasQuit);
        Play("Title/Quit");
        Assert.True(Application.hasQuit);

        Player.Start(true);
        Play("key Escape");
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void BarnStartsPausedOnTheSplashWithContinueOnlyForASave()
    {
        // Thirty seconds pass, yet the clock still reads 12 A, because the barn stays paused while
        // the splash is up.
        Play("Title/Enter Barn", "wait 30");
        Shows("HUD/Money  \"20,000\"", "HUD/Stamina/Tick 7", "HUD/Time  \"12 A\"", "Splash/New Game  [button]");
        // With no save in this test's folder, Continue is hidden.
        Hides("Splash/Continue");
        Assert.Equal(1, game.gamePause);

        Play("HUD/Save");
        // Reloading the title and barn rebuilds every object, so Continue's visibility now
        // reflects the saved file alone.
        Player.Start(false);
        Play("Title/Enter Barn");
        Shows("Splash/Continue  [button]");
    }

    [Fact]
    public void NewGameStartsOverAndRunsTheClock()
    {
        NewGame();
        // Buying a Max and then choosing New Game from the menu resets the money to 20,000 and
        // empties the stalls. Thirteen seconds then move the clock to 1 A, so the clock runs again
        // once the splash is closed.
        Play("Stall 1/Buy", "Shop/Buy Max", "HUD/Menu", "Splash/New Game", "wait 13");
        Shows("HUD/Money  \"20,000\"", "HUD/Time  \"1 A\"", "Stall 1/Buy  [button]");
        Hides("Splash");
        Assert.Equal(new[] { 0, 0, 0, 0, 0 }, game.barn);
    }

    [Fact]
    public void ContinueLoadsTheSaveOnlyOnTheFirstClose()
    {
        NewGame();
        Play("Stall 1/Buy", "Shop/Buy Regular", "HUD/Save");
        Player.Start(false);
        Play("Title/Enter Barn", "Splash/Continue");
        // Continue restored the save: one Regular bought for 1,000 leaves 19,000, and it stands in
        // Stall 1.
        Shows("HUD/Money  \"19,000\"", "Stall 1/Regular Cow");
        Hides("Splash");

        Play("Stall 2/Buy", "Shop/Buy Regular", "HUD/Menu");
        // After the first close, the menu offers no Continue.
        Hides("Splash/Continue");
        Play("Splash/Close");
        // Close only resumes. The second Regular (19,000 − 1,000 = 18,000) is kept rather than
        // replaced by the save.
        Shows("HUD/Money  \"18,000\"", "Stall 2/Regular Cow");
        Hides("Splash");
    }

    [Fact]
    public void SaveAndLoadRestoreEverySavedField()
    {
        // No New Game is clicked, so the fields set below are written while the splash is up.
        Play("Title/Enter Barn");
        game.gameMoney = 12345;
        game.gameDate = 3;
        game.gameTime = 14;
        game.gameTimeMinutes = 7;
        game.population = 6.5f;
        game.stamina = 4;
        game.barn = new List<int> { 1, 2, 3, 0, 1 };
        game.barnWorking = new List<int> { 0, 1, 0, 0, 0 };
        game.barnPercent = new List<int> { 45, 30, 20, 0, 100 };
        game.livestockCount = 9;
        game.barnOwnedCount = 6;
        game.cowRegCount = 1;
        game.cowPlusCount = 2;
        game.cowMaxCount = 3;
        (game.stall1BreedTimer, game.stall2BreedTimer, game.stall3BreedTimer, game.stall4BreedTimer, game.stall5BreedTimer) = (5, 10, 15, 20, 25);
        Play("HUD/Save");

        // Reads the file directly to check each field before any load puts it back on screen.
        SaveData saved = SaveManager.LoadPlayerData();
        Assert.Equal((12345, 3, 14, 7, 6.5f, 4), (saved.gameMoney, saved.gameDate, saved.gameTime, saved.gameTimeMinutes, saved.population, saved.stamina));
        Assert.Equal(new[] { 1, 2, 3, 0, 1 }, saved.barn);
        Assert.Equal(new[] { 0, 1, 0, 0, 0 }, saved.barnWorking);
        Assert.Equal(new[] { 45, 30, 20, 0, 100 }, saved.barnPercent);
        Assert.Equal((9, 6, 1, 2, 3), (saved.livestockCount, saved.barnOwnedCount, saved.cowRegCount, saved.cowPlusCount, saved.cowMaxCount));
        Assert.Equal((5, 10, 15, 20, 25), (saved.stall1BreedTimer, saved.stall2BreedTimer, saved.stall3BreedTimer, saved.stall4BreedTimer, saved.stall5BreedTimer));

        // New Game resets the barn first, so everything shown after Load comes from the file.
        Play("Splash/New Game", "HUD/Load");
        // Hour 14 reads "2 P". Stall 1's barnPercent of 45 shows as its breed chance. Stall 2,
        // marked working, shows "Reproducing: 10%" and its Sides. Barn code 3 in Stall 3 shows the
        // Max Cow. The Barnyard shows barnOwnedCount, 6.
        Shows("HUD/Money  \"12,345\"", "HUD/Day  \"3\"", "HUD/Time  \"2 P\"", "HUD/Population  \"6.50%\"", "HUD/Stamina  \"4\"",
            "HUD/Barnyard  \"6\"", "Stall 1/Status  \"Breed chance: 45%\"", "Stall 2/Status  \"Reproducing: 10%\"", "Stall 2/Sides", "Stall 3/Max Cow");
    }

    [Fact]
    public void LoadWithoutASaveKeepsTheGame()
    {
        NewGame();
        // The folder holds no save, so Load leaves the 19,000 and the stall cow in place.
        Play("Stall 1/Buy", "Shop/Buy Regular", "HUD/Load");
        Shows("HUD/Money  \"19,000\"", "Stall 1/Regular Cow");
    }

    [Fact]
    public void SaveFileHoldingAnotherTypeIsRefused()
    {
        // A file of the right name holding a Version object makes deserialization throw instead of
        // returning a SaveData.
        using (FileStream file = File.Create(Path.Combine(saves, "bmsave.vas")))
        {
            new BinaryFormatter().Serialize(file, new Version(1, 2));
        }
        Assert.Throws<SerializationException>(() => SaveManager.LoadPlayerData());
    }

    [Fact]
    public void BuyCowsIntoTheBarnyardAndIntoAStall()
    {
        NewGame();
        // Regular plus Plus costs 1,000 + 2,500, so 20,000 becomes 16,500. Both go to the barnyard
        // because the shop was opened from the HUD.
        Play("HUD/Buy", "Shop/Buy Regular", "Shop/Buy Plus");
        Shows("HUD/Money  \"16,500\"", "HUD/Population  \"7.25%\"", "HUD/Barnyard  \"2\"", "Shop/Place Plus/Barnyard  \"1\"", "Shop/Buy Max  [button]");
        Play("Shop/Close", "Stall 1/Buy", "Shop/Buy Max");
        // Opened from Stall 1, the shop puts the Max there: 16,500 − 5,000 = 11,500. The status
        // shows the Max base chance of 20%, and the barnyard count is unchanged.
        Shows("HUD/Money  \"11,500\"", "HUD/Barnyard  \"2\"", "Stall 1/Max Cow", "Stall 1/Status  \"Breed chance: 20%\"");
        Hides("Shop");
        // Two more Max buys leave 1,500. That is short of 5,000, so Buy Max locks, but it still
        // covers a Regular at 1,000.
        Play("HUD/Buy", "Shop/Buy Max", "Shop/Buy Max");
        Shows("Shop/Buy Max  [locked]", "Shop/Buy Regular  [button]");
    }

    [Fact]
    public void PurchaseWithoutTheMoneyChangesNothing()
    {
        NewGame();
        // Four Max at 5,000 spend exactly 20,000, leaving 0. Every buy is then locked.
        Play("HUD/Buy", "Shop/Buy Max", "Shop/Buy Max", "Shop/Buy Max", "Shop/Buy Max");
        Shows("Shop/Buy Regular  [locked]");
        // Calling the handlers directly skips the lock. Money, counts and Stall 1 must still stay
        // unchanged.
        game.buyCow();
        game.buyNumber = 1;
        game.buyCowMax();
        Assert.Equal((0, 0, 4, 4), (game.gameMoney, game.cowRegCount, game.cowMaxCount, game.livestockCount));
        Assert.Equal(0, game.barn[0]);
    }

    [Fact]
    public void PlaceBarnyardCowsIntoStalls()
    {
        NewGame();
        Play("HUD/Buy", "Shop/Buy Regular", "Shop/Buy Plus", "Shop/Buy Max", "Shop/Close");
        Play("Stall 1/Buy", "Shop/Place Regular", "Stall 2/Buy", "Shop/Place Plus", "Stall 3/Buy", "Shop/Place Max");
        // Each placement empties the barnyard by one and puts that type in the stall the shop was
        // opened from. With three animals, Sell is offered.
        Shows("HUD/Barnyard  \"0\"", "Stall 1/Regular Cow", "Stall 2/Plus Cow", "Stall 3/Max Cow", "Stall 2/Status  \"Breed chance: 30%\"", "Stall 1/Sell  [button]");
        Hides("Shop");
    }

    [Fact]
    public void PlaceIsLockedWithoutStockOrWithoutAStall()
    {
        NewGame();
        // Opened from the HUD, the shop has no stall to place into, so Place Regular stays locked
        // even with one in stock.
        Play("HUD/Buy", "Shop/Buy Regular");
        Shows("Shop/Place Regular  [locked]");
        Assert.Equal("Shop/Place Regular is locked and takes no click.", Player.Do("Shop/Place Regular"));
        Play("Shop/Close", "Stall 1/Buy");
        // Opened from an empty stall, only types in stock can be placed: one Regular, no Plus, no
        // Max.
        Shows("Shop/Place Regular  [button]", "Shop/Place Plus  [locked]", "Shop/Place Max  [locked]");
    }

    [Fact]
    public void SellAStallCow()
    {
        NewGame();
        // 20,000 − 1,000 − 5,000 + a Max sellCost of 3,000 = 17,000.
        Play("Stall 1/Buy", "Shop/Buy Regular", "Stall 2/Buy", "Shop/Buy Max", "Stall 2/Sell");
        Shows("HUD/Money  \"17,000\"", "HUD/Population  \"7.75%\"", "Stall 2/Buy  [button]");
        Hides("Stall 2/Max Cow");
    }

    [Fact]
    public void TheLastAnimalCannotBeSold()
    {
        NewGame();
        Play("Stall 1/Buy", "Shop/Buy Regular");
        // With a single animal, the stall shows no Sell, and a direct call leaves the money, stall
        // and count as they were.
        Hides("Stall 1/Sell");
        game.sellButton(1);
        Assert.Equal((19000, 1, 1), (game.gameMoney, game.barn[0], game.livestockCount));
    }

    [Fact]
    public void FeedingRaisesTheBreedChanceAfterTheCutscene()
    {
        NewGame();
        Play("Stall 1/Buy", "Shop/Buy Regular", "Stall 1/Feed", "wait 2");
        // Partway through the cutscene, the status still shows the Regular base of 40.
        Shows("Cutscene/Feeding Regular", "Stall 1/Status  \"Breed chance: 40%\"");
        string bar = Screen().Single(line => line.StartsWith("Cutscene/Progress Bar  fill "));
        // The bar's fill is read from Draw's two-decimal text after about two seconds of the
        // cutscene.
        Assert.InRange(double.Parse(bar.Split(' ').Last(), CultureInfo.InvariantCulture), 0.55, 0.65);
        Play("wait 3.1");
        // After the cutscene, 40 + the feedChance of 25 = 65, and one of the seven stamina points
        // is spent.
        Shows("Stall 1/Status  \"Breed chance: 65%\"", "HUD/Stamina  \"6\"");
        Hides("Cutscene");
    }

    [Fact]
    public void FeedingCapsAtOneHundred()
    {
        NewGame();
        Play("Stall 1/Buy", "Shop/Buy Regular");
        for (int i = 0; i < 4; i++)
        {
            // Four feeds would reach 40 + 4 × 25 = 140. The chance stops at 100, and Full Circle
            // shows.
            Play("Stall 1/Feed", "wait 5.1");
        }
        Shows("Stall 1/Status  \"Breed chance: 100%\"", "Stall 1/Full Circle");
    }

    [Fact]
    public void AStallFedToOneHundredBreedsAndGivesACalf()
    {
        Play("Title/Enter Barn");
        // Regular is changed before New Game: base 0 and feed 50, so two feeds reach exactly 100.
        // With plusChance 100 and maxChance 0, the calf is expected to be a Plus.
        game.livestockData[0].baseBreedChance = 0;
        game.livestockData[0].feedChance = 50;
        game.livestockData[0].plusChance = 100;
        game.livestockData[0].maxChance = 0;
        Play("Splash/New Game", "Stall 1/Buy", "Shop/Buy Regular", "Stall 1/Feed", "wait 5.1", "Stall 1/Feed", "wait 5.1", "Stall 1/Breed", "wait 5.1");
        Shows("Stall 1/Result/Message  \"Breeding Successful\"", "Stall 1/Status  \"Reproducing: 0%\"", "Stall 1/Sides");
        Hides("Stall 1/Breed");
        // About a minute after the breed, the stall is still in the 90s of "Reproducing" and the
        // barnyard is empty. Six seconds more deliver the calf.
        Play("wait 55");
        Shows("HUD/Barnyard  \"0\"");
        Assert.Contains(Screen(), line => line.StartsWith("Stall 1/Status  \"Reproducing: 9"));
        Hides("Stall 1/Result");
        Play("wait 6");
        // The stall returns to the base chance of 0 and offers Breed and Sell again.
        Shows("HUD/Barnyard  \"1\"", "Stall 1/Status  \"Breed chance: 0%\"", "Stall 1/Breed  [button]", "Stall 1/Sell  [button]");
        Assert.Equal((0, 1, 0), (game.cowRegCount, game.cowPlusCount, game.cowMaxCount));
    }

    [Fact]
    public void AStallShowingNoChanceNeverBreeds()
    {
        Play("Title/Enter Barn");
        game.livestockData[0].baseBreedChance = 0;
        // At the displayed 0% the breed always fails, and the stall is not marked as working.
        Play("Splash/New Game", "Stall 1/Buy", "Shop/Buy Regular", "Stall 1/Breed", "wait 5.1");
        Shows("Stall 1/Result/Message  \"Breeding Failed\"", "Stall 1/Breed  [button]");
        Assert.Equal(0, game.barnWorking[0]);
    }

    [Fact]
    public void TheClockRunsAndTheDaysEndSellsTheBarnyard()
    {
        NewGame();
        // Two Regular and one Max cost 7,000, leaving 13,000. Together with the 1 A after 13
        // seconds, these readings fit 12.5 seconds per hour and a 300-second day.
        Play("HUD/Buy", "Shop/Buy Regular", "Shop/Buy Regular", "Shop/Buy Max", "Shop/Close", "wait 165");
        Shows("HUD/Time  \"1 P\"", "HUD/Day  \"0\"", "HUD/Money  \"13,000\"");
        Play("wait 135");
        // The day's end sells the barnyard at sellCost: 13,000 + 500 + 500 + 3,000 = 17,000. The
        // Day moves to 1.
        Shows("HUD/Time  \"12 A\"", "HUD/Day  \"1\"", "HUD/Money  \"17,000\"", "HUD/Barnyard  \"0\"");
    }

    [Fact]
    public void StaminaIsSpentAndComesBack()
    {
        NewGame();
        Play("Stall 1/Buy", "Shop/Buy Regular", "Stall 1/Feed", "wait 5.1");
        // The tick objects follow the stamina count: at 6, Tick 7 is hidden.
        Shows("HUD/Stamina  \"6\"", "HUD/Stamina/Tick 6");
        Hides("HUD/Stamina/Tick 7");
        Play("wait 30");
        Shows("HUD/Stamina  \"7\"", "HUD/Stamina/Tick 7");
    }

    [Fact]
    public void NoFeedOrBreedWithoutStamina()
    {
        NewGame();
        Play("Stall 1/Buy", "Shop/Buy Regular");
        game.stamina = 0;
        // With no stamina, Feed and Breed start no cutscene and spend nothing, so the chance stays
        // at the base 40.
        Play("Stall 1/Feed", "Stall 1/Breed", "wait 5.1");
        Hides("Cutscene");
        Shows("Stall 1/Status  \"Breed chance: 40%\"");
        Assert.Equal(0, game.stamina);
    }

    [Fact]
    public void TheBreedChanceDecaysToTheBaseAndStops()
    {
        NewGame();
        Play("Stall 1/Buy", "Shop/Buy Regular");
        for (int i = 0; i < 3; i++)
        {
            // Three feeds would reach 115 and stop at 100.
            Play("Stall 1/Feed", "wait 5.1");
        }
        Play("wait 60");
        // After a minute the chance has dropped to 95. Twelve more minutes bring it to the base
        // 40, and it goes no lower.
        Shows("Stall 1/Status  \"Breed chance: 95%\"");
        Play("wait 720");
        Shows("Stall 1/Status  \"Breed chance: 40%\"");
    }

    [Fact]
    public void HelpOpensAndClosesAndQuitEndsTheGame()
    {
        NewGame();
        Play("HUD/Help");
        Shows("Help/Close  [button]");
        Play("Help/Close");
        Hides("Help");
        // The HUD Quit sets hasQuit, which stops the player loop.
        Play("HUD/Quit");
        Assert.True(Application.hasQuit);
    }
}
