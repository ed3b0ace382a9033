// Stands in for the scenes that the Unity editor would have saved: the title scene and "CowBarn",
// built in code on the engine stand-in, with every field that the inspector sets and each button
// wired to its handler as OnClick would be. No scene or art files: objects carry no pictures.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the named scene when SceneManager.LoadPending calls Build through buildScene, which
/// Player.Start points here. PlayerLoop.Frame builds the scene before collecting scripts, so every
/// field below is set before any script's Start runs.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The GameCode of the CowBarn scene last built.
    /// </summary>
    public static GameCode game;

    /// <summary>
    /// Filled images whose fill the screen shows.
    /// </summary>
    public static readonly List<Image> bars = new List<Image>();

    /// <summary>
    /// LoadPending has already cleared the roots, so every object made here becomes a root of the
    /// new scene until it is parented. An unknown name logs and leaves the scene with no objects.
    /// </summary>
    public static void Build(string sceneName)
    {
        if (sceneName == "Title")
        {
            BuildTitle();
        }
        else if (sceneName == "CowBarn")
        {
            BuildBarn();
        }
        else
        {
            Debug.Log("Scene '" + sceneName + "' is not in the build");
        }
    }

    static void BuildTitle()
    {
        GameObject title = Make("Title", null);
        // The script sits on the Title root, so the same frame that builds the scene also starts
        // it.
        SplashCode splash = title.AddComponent<SplashCode>();
        MakeButton("Tap to Start", title.transform, splash.SplashLoad);
        MakeButton("Enter Barn", title.transform, splash.loadBarnScene);
        MakeButton("Quit", title.transform, splash.QuitGame);
    }

    static void BuildBarn()
    {
        // A rebuilt barn drops the previous barn's bars, so Draw prints a fill only for bars of
        // this scene.
        bars.Clear();
        GameCode g = game = Make("Game", null).AddComponent<GameCode>();
        // Index 0 is Regular, 1 Plus, 2 Max; the tests change livestockData[0] as the Regular. The
        // arguments run purchase, sell, base, feed, plus, max, popPercent, so a Regular costs
        // 1,000 and sells for 500.
        g.livestockData = new List<livestock>
        {
            Livestock("Regular", 1000, 500, 40, 25, 20, 5, 0.25f),
            Livestock("Plus", 2500, 1500, 30, 20, 30, 10, 0.5f),
            Livestock("Max", 5000, 3000, 20, 15, 40, 20, 1f),
        };
        // One entry per stall, index i for Stall i+1. A zero in barn means an empty stall.
        g.barn = new List<int> { 0, 0, 0, 0, 0 };
        g.barnWorking = new List<int> { 0, 0, 0, 0, 0 };
        g.barnPercent = new List<int> { 0, 0, 0, 0, 0 };

        Transform hud = Make("HUD", null).transform;
        g.mainMoneyOut = MakeText("Money", hud);
        g.dateOut = MakeText("Day", hud);
        g.timeOut = MakeText("Time", hud);
        g.populationOut = MakeText("Population", hud);
        g.popBar = MakeBar("Population Bar", hud);
        g.liveStockTempOut = MakeText("Barnyard", hud);
        g.staminaTempOut = MakeText("Stamina", hud);
        GameObject[] ticks = new GameObject[7];
        // The ticks are children of the Stamina text, so the screen lists them as
        // "HUD/Stamina/Tick n".
        for (int i = 0; i < 7; i++)
        {
            ticks[i] = Make("Tick " + (i + 1), g.staminaTempOut.transform);
        }
        (g.sBarTick1, g.sBarTick2, g.sBarTick3, g.sBarTick4, g.sBarTick5, g.sBarTick6, g.sBarTick7) =
            (ticks[0], ticks[1], ticks[2], ticks[3], ticks[4], ticks[5], ticks[6]);
        // The HUD Buy passes 0, meaning no stall. The stall Buy buttons below pass 1 to 5.
        MakeButton("Buy", hud, () => g.openBuyLivestockScreen(0));
        MakeButton("Save", hud, g.saveGame);
        MakeButton("Load", hud, g.loadGame);
        MakeButton("Menu", hud, g.openSplashScreen);
        MakeButton("Help", hud, g.openHelp);
        MakeButton("Quit", hud, g.closeGame);

        // Children in the order that updateStalls addresses them by index.
        Text[] status = new Text[5];
        Text[] message = new Text[5];
        for (int i = 0; i < 5; i++)
        {
            // A fresh copy for each pass. The lambdas would otherwise all capture the single loop
            // variable i and see 5 when clicked, meaning a stall 6.
            int number = i + 1;
            Transform stall = Make("Stall " + number, null).transform;
            // Stall roots are added in order, Stall 1 first.
            g.stalls.Add(stall.gameObject);
            MakeButton("Feed", stall, () => g.feedButton(number));
            MakeButton("Breed", stall, () => g.breedButton(number));
            MakeButton("Sell", stall, () => g.sellButton(number));
            Make("Fence", stall).AddComponent<Image>();
            status[i] = MakeText("Status", stall);
            MakeButton("Buy", stall, () => g.openBuyLivestockScreen(number));
            MakeSprite("Regular Cow", stall);
            MakeSprite("Plus Cow", stall);
            MakeSprite("Max Cow", stall);
            Make("Sides", stall).AddComponent<Image>();
            Make("Full Circle", stall).AddComponent<Image>();
            Image result = Make("Result", stall).AddComponent<Image>();
            // The Result overlay starts hidden. Message is its child, so its text shows as "Stall
            // n/Result/Message".
            result.gameObject.SetActive(false);
            message[i] = MakeText("Message", result.transform);
        }
        (g.stallStatus1Out, g.stallStatus2Out, g.stallStatus3Out, g.stallStatus4Out, g.stallStatus5Out) =
            (status[0], status[1], status[2], status[3], status[4]);
        (g.BreedMessage1Out, g.BreedMessage2Out, g.BreedMessage3Out, g.BreedMessage4Out, g.BreedMessage5Out) =
            (message[0], message[1], message[2], message[3], message[4]);

        GameObject cutScene = g.cutScene = Make("Cutscene", null);
        // Registered as a bar so that the screen prints its fill.
        g.csProgBar = MakeBar("Progress Bar", cutScene.transform);
        foreach (string action in new[] { "Breeding", "Feeding" })
        {
            foreach (string type in new[] { "Regular", "Plus", "Max" })
            {
                // Makes six hidden sprites, named by action then type, such as "Feeding Regular".
                MakeSprite(action + " " + type, cutScene.transform);
            }
        }
        // The cutscene root starts inactive, and with it the bar and sprites.
        cutScene.SetActive(false);

        Transform shop = (g.purchaseScreen = Make("Shop", null)).transform;
        g.shopMoneyOut = MakeText("Money", shop);
        g.shopProfitOut = MakeText("Day's End Sale", shop);
        // MakeLockedButton returns the label, so regCostOut is the Price text inside Buy Regular.
        // The buttons themselves go into buyButtons or placeButtons in Regular, Plus, Max order.
        g.regCostOut = MakeLockedButton("Buy Regular", "Price", shop, g.buyCow, g.buyButtons);
        g.regBreedOut = MakeText("Regular Breed", shop);
        g.regFeedOut = MakeText("Regular Feed", shop);
        g.plusCostOut = MakeLockedButton("Buy Plus", "Price", shop, g.buyCowPlus, g.buyButtons);
        g.plusBreedOut = MakeText("Plus Breed", shop);
        g.plusFeedOut = MakeText("Plus Feed", shop);
        g.maxCostOut = MakeLockedButton("Buy Max", "Price", shop, g.buyCowMax, g.buyButtons);
        g.maxBreedOut = MakeText("Max Breed", shop);
        g.maxFeedOut = MakeText("Max Feed", shop);
        g.regOwnedOut = MakeLockedButton("Place Regular", "Barnyard", shop, g.placeCow, g.placeButtons);
        g.plusOwnedOut = MakeLockedButton("Place Plus", "Barnyard", shop, g.placeCowPlus, g.placeButtons);
        g.maxOwnedOut = MakeLockedButton("Place Max", "Barnyard", shop, g.placeCowMax, g.placeButtons);
        MakeButton("Close", shop, g.closeBuyLivestockScreen);
        // The shop starts hidden.
        shop.gameObject.SetActive(false);

        Transform help = (g.helpScreen = Make("Help", null)).transform;
        MakeText("Text", help).text = "Buy cows into the barnyard or into a stall. Feeding raises a stall's breed chance;"
            + " a successful breed gives a calf in the barnyard about a minute later. Feeding and breeding cost stamina,"
            + " which comes back over time. The barnyard is sold at the end of each day.";
        MakeButton("Close", help, g.closeHelp);
        help.gameObject.SetActive(false);

        // The splash is built last and left active, so a new barn opens on it.
        Transform splash = (g.splashScreen = Make("Splash", null)).transform;
        MakeButton("New Game", splash, g.newGame);
        // The Continue object is kept so that GameCode can hide it. The tests find it hidden when
        // no save exists.
        g.splashScreenContinue = MakeButton("Continue", splash, g.closeSplashScreen);
        MakeButton("Close", splash, g.closeSplashScreen);
    }

    static livestock Livestock(string name, int purchaseCost, int sellCost, int baseBreedChance, int feedChance, int plusChance, int maxChance, float popPercent)
    {
        // breedChance starts at the base chance.
        return new livestock
        {
            lsName = name, purchaseCost = purchaseCost, sellCost = sellCost, baseBreedChance = baseBreedChance,
            breedChance = baseBreedChance, feedChance = feedChance, plusChance = plusChance, maxChance = maxChance,
            popPercent = popPercent, status = 1,
        };
    }

    static GameObject Make(string name, Transform parent)
    {
        // The constructor adds the object to roots. SetParent then moves it from roots to the end
        // of the parent's children, so child order is creation order.
        GameObject made = new GameObject(name);
        if (parent != null)
        {
            made.transform.SetParent(parent);
        }
        return made;
    }

    static Text MakeText(string name, Transform parent)
    {
        return Make(name, parent).AddComponent<Text>();
    }

    static Image MakeBar(string name, Transform parent)
    {
        // An Image's fill starts at 1 until the game sets it.
        Image bar = Make(name, parent).AddComponent<Image>();
        bars.Add(bar);
        return bar;
    }

    static void MakeSprite(string name, Transform parent)
    {
        // Starts hidden. The SpriteRenderer only marks the object, since nothing is drawn.
        Make(name, parent).AddComponent<SpriteRenderer>().gameObject.SetActive(false);
    }

    static GameObject MakeButton(string name, Transform parent, Action onClick)
    {
        GameObject button = Make(name, parent);
        button.AddComponent<Image>();
        // Player.Click finds this Button with GetComponent and calls onClick as given.
        button.AddComponent<Button>().onClick = onClick;
        return button;
    }

    /// <summary>
    /// A shop button with its label as child 0 and its lock overlay as child 1.
    /// </summary>
    static Text MakeLockedButton(string name, string label, Transform parent, Action onClick, List<GameObject> list)
    {
        GameObject button = MakeButton(name, parent, onClick);
        // The button itself goes into the list, while the caller receives the label.
        list.Add(button);
        Text text = MakeText(label, button.transform);
        // Lock is active when made, so the button reads "[locked]" and refuses clicks until its
        // Lock is hidden.
        Make("Lock", button.transform).AddComponent<Image>();
        return text;
    }
}
