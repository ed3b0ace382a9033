/*
 * Runs a timed livestock-breeding game from one component. Start schedules repeating callbacks
 * that advance the clock, tick five stall breed timers, decay breed chances, regenerate stamina
 * and drive the cutscene bar, and all of them idle while the shared gamePause flag is nonzero.
 * Button handlers buy, place, sell, feed and breed animals by writing the parallel per-stall lists
 * barn, barnWorking and barnPercent and the barnyard cow counters, then call updateDisplay to
 * redraw. A feed or breed press opens the cutscene and arms csTimer; csProgressBar counts it down
 * while pausing the game, then resolves the action through calculateFeed or calculateBreedSuccess.
 * A successful breed sets barnWorking, and the matching stallNBreedCount fills its timer and adds
 * one offspring to the barnyard, which is sold off at each in-game midnight.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameCode : MonoBehaviour
{
    //values.
    public List<livestock> livestockData = new List<livestock>();

    /// <summary>
    /// barn[i] is the animal type in stall i: 0 empty, 1 regular, 2 plus, 3 max. Type t reads
    /// livestockData[t-1], so livestockData needs at least three entries, and barn, barnWorking and
    /// barnPercent each need five, because every stall loop indexes 0 to 4.
    /// </summary>
    public List<int> barn = new List<int>();

    /// <summary>
    /// 1 while stall i is reproducing after a successful breed. This hides the stall's feed, breed
    /// and sell buttons and lets its stall timer advance; the stall's breed count method sets it
    /// back to 0 when the offspring arrives.
    /// </summary>
    public List<int> barnWorking = new List<int>();
    /// <summary>
    /// The stall's current breed chance in percent. Placement sets it to the type's
    /// baseBreedChance, feeding raises it up to 100, and breedPercentDecrease lowers it by 5 a
    /// minute while it is above base.
    /// </summary>
    public List<int> barnPercent = new List<int>();

    public int currentScene = 1;

    /// <summary>
    /// Day counter, raised by one at each in-game midnight in updateTimeDate.
    /// </summary>
    public int gameDate = 0;
    /// <summary>
    /// Hour 0 to 23. When it reaches 24, updateTimeDate runs the day rollover and sets it back to
    /// 0.
    /// </summary>
    public int gameTime = 0;
    /// <summary>
    /// Counts 0 to 60 on 0.2-second ticks. The tick after 60 resets it and adds an hour, so one
    /// in-game hour takes 61 unpaused ticks, about 12.2 seconds, and a day about 293 seconds.
    /// </summary>
    public int gameTimeMinutes = 0;
    /// <summary>
    /// Starting money; resetGame restores the same 20000.
    /// </summary>
    public int gameMoney = 20000;
    /// <summary>
    /// Stays 0 until a game is started or loaded in this session. While it is 0 the splash screen
    /// offers Continue when a save exists, and closing the splash loads that save.
    /// </summary>
    public int gameNew = 0;

    /// <summary>
    /// Shown as a percent with two decimals. Buying subtracts the type's popPercent and selling
    /// from a stall adds it back; the bar fill is population / 231.
    /// </summary>
    public float population = 8f;
    /// <summary>
    /// Range 0 to 7, one bar tick per point. Feed and breed need at least 1, each finished cutscene
    /// spends 1, and regenStamina adds 1 every 15 seconds.
    /// </summary>
    public int stamina = 7;

    /// <summary>
    /// All animals owned, in stalls and barnyard together. Selling is offered only while it is
    /// above 1, and at midnight the barnyard share is removed from it.
    /// </summary>
    public int livestockCount = 0;
    /// <summary>
    /// Barnyard animals only; the stall breed methods recompute it as cowRegCount + cowPlusCount +
    /// cowMaxCount.
    /// </summary>
    public int barnOwnedCount = 0;
    /// <summary>
    /// Barnyard regular cows. Together with the plus and max counts below, these are sold at
    /// midnight and spent by the place buttons.
    /// </summary>
    public int cowRegCount = 0;
    public int cowPlusCount = 0;
    public int cowMaxCount = 0;

    /// <summary>
    /// breedNActive is 1 while stall N's success or fail circle is showing.
    /// updateBreedMessageOutput hides the circle and clears the flag on its next 3-second tick.
    /// </summary>
    public int breed1Active = 0;
    public int breed2Active = 0;
    public int breed3Active = 0;
    public int breed4Active = 0;
    public int breed5Active = 0;

    /// <summary>
    /// Roll from 1 to 100 against the stall's barnPercent; at or below the chance the breed
    /// succeeds.
    /// </summary>
    public int breedRandom = 0;
    /// <summary>
    /// Roll from 1 to 100 that picks the offspring type in the stall breed count methods.
    /// </summary>
    public int cowTypeRandom = 0;

    /// <summary>
    /// Zero-based stall index of the pending breed, set by breedButton and read when the cutscene
    /// ends.
    /// </summary>
    public int breedChanceValue = 0;
    /// <summary>
    /// Zero-based stall index of the pending feed, set by feedButton and read by calculateFeed.
    /// </summary>
    public int feedChanceValue = 0;
    /// <summary>
    /// Chooses the resolver csProgressBar runs when the cutscene ends: 1 breed, 2 feed.
    /// </summary>
    public int breedOrFeed = 0;

    public int barn1Bred = 0;
    public int barn2Bred = 0;
    public int barn3Bred = 0;
    public int barn4Bred = 0;
    public int barn5Bred = 0;

    /// <summary>
    /// Reproduction progress 0 to 100 per stall. It gains 5 per 3-second tick while the stall is
    /// working, so 20 unpaused ticks, about 60 seconds, produce an offspring; the stall status text
    /// shows it as a percent.
    /// </summary>
    public int stall1BreedTimer = 0;
    public int stall2BreedTimer = 0;
    public int stall3BreedTimer = 0;
    public int stall4BreedTimer = 0;
    public int stall5BreedTimer = 0;

    /// <summary>
    /// Fill shows csTimer / maxCsBar, draining from full to empty during a cutscene.
    /// </summary>
    public Image csProgBar;
    public Image popBar;

    public int csBar;
    /// <summary>
    /// Float countdown, lowered by 1 every 0.05 seconds, so the default maxCsBar of 100 gives a
    /// 5-second cutscene.
    /// </summary>
    public float csTimer;
    /// <summary>
    /// 1 from a feed or breed press until csProgressBar resolves it. Clearing it stops the
    /// resolution from running again on every tick once csTimer sits at 0.
    /// </summary>
    public int csBarActive;
    public int maxCsBar = 100;

    /// <summary>
    /// Nonzero freezes the clock, stall timers, chance decay, stamina regen and message clearing.
    /// Menus, the splash screen and a running cutscene set it.
    /// </summary>
    public int gamePause;

    //Text
    public Text mainMoneyOut;
    /// <summary>
    /// Text inside stall N's success or fail circle, written by calculateBreedSuccess.
    /// </summary>
    public Text BreedMessage1Out;
    public Text BreedMessage2Out;
    public Text BreedMessage3Out;
    public Text BreedMessage4Out;
    public Text BreedMessage5Out;
    public Text dateOut;
    public Text timeOut;
    public Text liveStockTempOut;
    public Text populationOut;
    public Text staminaTempOut;

    public Text regOwnedOut;
    public Text plusOwnedOut;

    public Text maxOwnedOut;
    public Text shopMoneyOut;

    public Text shopProfitOut;
    public Text regCostOut;
    public Text regBreedOut;
    public Text regFeedOut;

    public Text plusCostOut;
    public Text plusBreedOut;
    public Text plusFeedOut;

    public Text maxCostOut; 
    public Text maxBreedOut;
    public Text maxFeedOut;
    /// <summary>
    /// Per-stall status line: "Breed chance" while the stall is occupied and idle, otherwise
    /// "Reproducing" with that stall's timer.
    /// </summary>
    public Text stallStatus1Out;
    public Text stallStatus2Out;
    public Text stallStatus3Out;
    public Text stallStatus4Out;
    public Text stallStatus5Out;

    //other
    public GameObject splashScreen;
    public GameObject splashScreenContinue;
    public GameObject cutScene;
    /// <summary>
    /// One tick per stamina point; updateStamina shows the first `stamina` of the seven.
    /// </summary>
    public GameObject sBarTick1;
    public GameObject sBarTick2;
    public GameObject sBarTick3;
    public GameObject sBarTick4;
    public GameObject sBarTick5;
    public GameObject sBarTick6;
    public GameObject sBarTick7;
    /// <summary>
    /// Shared buy and place panel; buyNumber records which stall or barnyard it targets.
    /// </summary>
    public GameObject purchaseScreen;
    public GameObject helpScreen;

    /// <summary>
    /// The five stall objects, whose children are reached by fixed index: 0 feed, 1 breed, 2 sell,
    /// 3 fence, 4 countdown, 5 purchase-stall, 6 to 8 the regular, plus and max animations, 9
    /// sides, 10 full circle, 11 success or fail circle. Reordering the children in the scene
    /// breaks every GetChild lookup here.
    /// </summary>
    public List<GameObject> stalls = new List<GameObject>();
    /// <summary>
    /// Three buttons in livestockData order. Child 1 of each is an overlay image that
    /// updateBuyStockScreen shows when the price is out of reach.
    /// </summary>
    public List<GameObject> buyButtons = new List<GameObject>();
    /// <summary>
    /// Three buttons in livestockData order. Child 1 is an overlay that stays shown unless a
    /// barnyard animal of that type exists and a stall is targeted.
    /// </summary>
    public List<GameObject> placeButtons = new List<GameObject>();

    /// <summary>
    /// 0 targets the barnyard and 1 to 5 a stall, which is used as barn[buyNumber-1].
    /// </summary>
    public int buyNumber;

    // Start is called before the first frame update
    void Start()
    {
        stamina = 7;
        csBarActive = 0;
        csTimer = 0;
        updateDisplay();
        // splashScreenButtons sets gamePause to 1, so every repeating callback scheduled below
        // idles until the splash screen is closed.
        splashScreenButtons();
        // InvokeRepeating finds methods by their string names, so renaming any of these methods
        // stops its timer without a compile error. Periods: cutscene 0.05 s, stall timers and
        // message clearing 3 s, clock 0.2 s, chance decay 60 s, stamina 15 s.
        InvokeRepeating("csProgressBar",0,0.05f);
        InvokeRepeating("stall1BreedCount",0,3);
        InvokeRepeating("stall2BreedCount",0,3);
        InvokeRepeating("stall3BreedCount",0,3);
        InvokeRepeating("stall4BreedCount",0,3);
        InvokeRepeating("stall5BreedCount",0,3);
        InvokeRepeating("updateBreedMessageOutput",0,3);
        InvokeRepeating("timeUpdate",0,0.2f);
        InvokeRepeating("breedPercentDecrease",0,60);
        InvokeRepeating("regenStamina",0,15);
    }

    /// <summary>
    /// Rewrites every label from current state. It reads livestockData[0] to [2], so those three
    /// entries must exist before any redraw.
    /// </summary>
    public void updateText()
    {
        mainMoneyOut.text = gameMoney.ToString("N0");
        dateOut.text = gameDate.ToString("N0");
        populationOut.text = population.ToString("F2") + "%";
        liveStockTempOut.text = barnOwnedCount.ToString("N0");
        staminaTempOut.text = stamina.ToString("N0");
        regOwnedOut.text = cowRegCount.ToString("N0");
        plusOwnedOut.text = cowPlusCount.ToString("N0");
        maxOwnedOut.text = cowMaxCount.ToString("N0");
        shopMoneyOut.text = "$"+gameMoney.ToString("N0");
        // The money the next midnight sale would pay: each barnyard count times its type's
        // sellCost. For example, 2 regular at 500 and 1 plus at 900 show "$1900", without
        // thousands separators.
        shopProfitOut.text = "$"+(cowRegCount*livestockData[0].sellCost+cowPlusCount*livestockData[1].sellCost+cowMaxCount*livestockData[2].sellCost).ToString();
        regCostOut.text = "$"+livestockData[0].purchaseCost.ToString("N0");
        regBreedOut.text = livestockData[0].baseBreedChance.ToString("N0")+"%";
        regFeedOut.text = livestockData[0].feedChance.ToString("N0")+"%";
        plusCostOut.text = "$"+livestockData[1].purchaseCost.ToString("N0");
        plusBreedOut.text = livestockData[1].baseBreedChance.ToString("N0")+"%";
        plusFeedOut.text = livestockData[1].feedChance.ToString("N0")+"%";
        maxCostOut.text = "$"+livestockData[2].purchaseCost.ToString("N0");
        maxBreedOut.text = livestockData[2].baseBreedChance.ToString("N0")+"%";
        maxFeedOut.text = livestockData[2].feedChance.ToString("N0")+"%";
    }

    /// <summary>
    /// Full redraw. timeUpdate runs first, so each redraw while unpaused also adds one in-game
    /// minute, and the final updateTimeDate can trigger the midnight rollover.
    /// </summary>
    public void updateDisplay()
    {
        timeUpdate();
        updateText();
        updatePopulationBar();
        updateStamina();
        updateStalls();
        updateTimeDate();
    }

    /// <summary>
    /// For each stall, sets child visibility from barn[i] and barnWorking[i]. An idle occupied
    /// stall shows feed, breed and the animation child at index 5 + type; a working stall hides its
    /// buttons and shows the sides. The status texts and full circles follow.
    /// </summary>
    public void updateStalls()
    {
        for(int i=0; i<5;i++)
        {
            // Empty stall: only the fence and the purchase-stall button are shown.
            if(barn[i] == 0)
            {
                stalls[i].transform.GetChild(0).GetComponent<Button>().gameObject.SetActive(false);//feed btn
                stalls[i].transform.GetChild(1).GetComponent<Button>().gameObject.SetActive(false);//breed btn
                stalls[i].transform.GetChild(3).GetComponent<Image>().gameObject.SetActive(true);//wooden fence
                stalls[i].transform.GetChild(2).GetComponent<Button>().gameObject.SetActive(false);//sell btn
                stalls[i].transform.GetChild(4).GetComponent<Text>().gameObject.SetActive(false);//countdown timer
                stalls[i].transform.GetChild(5).GetComponent<Image>().gameObject.SetActive(true);//purchase stall btn
                stalls[i].transform.GetChild(6).GetComponent<SpriteRenderer>().gameObject.SetActive(false);//cows animations
                stalls[i].transform.GetChild(7).GetComponent<SpriteRenderer>().gameObject.SetActive(false);//cows animations
                stalls[i].transform.GetChild(8).GetComponent<SpriteRenderer>().gameObject.SetActive(false);//cows animations
                stalls[i].transform.GetChild(9).GetComponent<Image>().gameObject.SetActive(false);//sides of stall
            }
            if(barn[i] == 1 && barnWorking[i] == 0)
            {
                stalls[i].transform.GetChild(0).GetComponent<Button>().gameObject.SetActive(true);//feed btn
                stalls[i].transform.GetChild(1).GetComponent<Button>().gameObject.SetActive(true);//breed btn
                // Selling is offered only while more than one animal is owned, which matches the
                // guard in sellButton.
                if(livestockCount > 1)//sell combines the cost
                {
                    stalls[i].transform.GetChild(2).GetComponent<Button>().gameObject.SetActive(true);//sell btn
                }
                else
                {stalls[i].transform.GetChild(2).GetComponent<Button>().gameObject.SetActive(false);}//sell btn
                stalls[i].transform.GetChild(3).GetComponent<Image>().gameObject.SetActive(true);//wooden fence
                stalls[i].transform.GetChild(4).GetComponent<Text>().gameObject.SetActive(true);//countdown timer
                stalls[i].transform.GetChild(5).GetComponent<Image>().gameObject.SetActive(false);//purchase stall btn
                stalls[i].transform.GetChild(6).GetComponent<SpriteRenderer>().gameObject.SetActive(true);//cows animations
                stalls[i].transform.GetChild(9).GetComponent<Image>().gameObject.SetActive(false);//sides of stall
            }
            else if(barn[i] == 1 && barnWorking[i] == 1)
            {
                stalls[i].transform.GetChild(0).GetComponent<Button>().gameObject.SetActive(false);//feed btn
                stalls[i].transform.GetChild(1).GetComponent<Button>().gameObject.SetActive(false);//breed btn
                stalls[i].transform.GetChild(2).GetComponent<Button>().gameObject.SetActive(false);//sell btn
                stalls[i].transform.GetChild(3).GetComponent<Image>().gameObject.SetActive(true);//wooden fence
                stalls[i].transform.GetChild(4).GetComponent<Text>().gameObject.SetActive(true);//countdown timer
                stalls[i].transform.GetChild(5).GetComponent<Image>().gameObject.SetActive(false);//purchase stall btn
                stalls[i].transform.GetChild(6).GetComponent<SpriteRenderer>().gameObject.SetActive(true);//cows animations
                stalls[i].transform.GetChild(9).GetComponent<Image>().gameObject.SetActive(true);//sides of stall
            }

            if(barn[i] == 2 && barnWorking[i] == 0)
            {
                stalls[i].transform.GetChild(0).GetComponent<Button>().gameObject.SetActive(true);//feed btn
                stalls[i].transform.GetChild(1).GetComponent<Button>().gameObject.SetActive(true);//breed btn
                if(livestockCount > 1)//sell combines the cost
                {
                    stalls[i].transform.GetChild(2).GetComponent<Button>().gameObject.SetActive(true);//sell btn
                }
                else
                {stalls[i].transform.GetChild(2).GetComponent<Button>().gameObject.SetActive(false);}//sell btn
                stalls[i].transform.GetChild(3).GetComponent<Image>().gameObject.SetActive(true);//wooden fence
                stalls[i].transform.GetChild(4).GetComponent<Text>().gameObject.SetActive(true);//countdown timer
                stalls[i].transform.GetChild(5).GetComponent<Image>().gameObject.SetActive(false);//purchase stall btn
                stalls[i].transform.GetChild(7).GetComponent<SpriteRenderer>().gameObject.SetActive(true);//cows animations
                stalls[i].transform.GetChild(9).GetComponent<Image>().gameObject.SetActive(false);//sides of stall
            }
            else if(barn[i] == 2 && barnWorking[i] == 1)
            {
                stalls[i].transform.GetChild(0).GetComponent<Button>().gameObject.SetActive(false);//feed btn
                stalls[i].transform.GetChild(1).GetComponent<Button>().gameObject.SetActive(false);//breed btn
                stalls[i].transform.GetChild(2).GetComponent<Button>().gameObject.SetActive(false);//sell btn
                stalls[i].transform.GetChild(3).GetComponent<Image>().gameObject.SetActive(true);//wooden fence
                stalls[i].transform.GetChild(4).GetComponent<Text>().gameObject.SetActive(true);//countdown timer
                stalls[i].transform.GetChild(5).GetComponent<Image>().gameObject.SetActive(false);//purchase stall btn
                stalls[i].transform.GetChild(7).GetComponent<SpriteRenderer>().gameObject.SetActive(true);//cows animations
                stalls[i].transform.GetChild(9).GetComponent<Image>().gameObject.SetActive(true);//sides of stall
            }

            if(barn[i] == 3 && barnWorking[i] == 0)
            {
                stalls[i].transform.GetChild(0).GetComponent<Button>().gameObject.SetActive(true);//feed btn
                stalls[i].transform.GetChild(1).GetComponent<Button>().gameObject.SetActive(true);//breed btn
                if(livestockCount > 1)//sell combines the cost
                {
                    stalls[i].transform.GetChild(2).GetComponent<Button>().gameObject.SetActive(true);//sell btn
                }
                else
                {stalls[i].transform.GetChild(2).GetComponent<Button>().gameObject.SetActive(false);}//sell btn
                stalls[i].transform.GetChild(3).GetComponent<Image>().gameObject.SetActive(true);//wooden fence
                stalls[i].transform.GetChild(4).GetComponent<Text>().gameObject.SetActive(true);//countdown timer
                stalls[i].transform.GetChild(5).GetComponent<Image>().gameObject.SetActive(false);//purchase stall btn
                stalls[i].transform.GetChild(8).GetComponent<SpriteRenderer>().gameObject.SetActive(true);//cows animations
                stalls[i].transform.GetChild(9).GetComponent<Image>().gameObject.SetActive(false);//sides of stall
            }
            else if(barn[i] == 3 && barnWorking[i] == 1)
            {
                stalls[i].transform.GetChild(0).GetComponent<Button>().gameObject.SetActive(false);//feed btn
                stalls[i].transform.GetChild(1).GetComponent<Button>().gameObject.SetActive(false);//breed btn
                stalls[i].transform.GetChild(2).GetComponent<Button>().gameObject.SetActive(false);//sell btn
                stalls[i].transform.GetChild(3).GetComponent<Image>().gameObject.SetActive(true);//wooden fence
                stalls[i].transform.GetChild(4).GetComponent<Text>().gameObject.SetActive(true);//countdown timer
                stalls[i].transform.GetChild(5).GetComponent<Image>().gameObject.SetActive(false);//purchase stall btn
                stalls[i].transform.GetChild(8).GetComponent<SpriteRenderer>().gameObject.SetActive(true);//cows animations
                stalls[i].transform.GetChild(9).GetComponent<Image>().gameObject.SetActive(true);//sides of stall
            }
        }

        // An occupied idle stall shows its chance, for example "Breed chance: 55%". Every other
        // case shows the reproduction timer.
        if(barn[0] > 0 && barnWorking[0] == 0)
        {
            stallStatus1Out.text = "Breed chance: "+barnPercent[0].ToString("N0") + "%";
        }
        else
        {
            stallStatus1Out.text = "Reproducing: "+stall1BreedTimer.ToString() + "%";
        }
        if(barn[1] > 0 && barnWorking[1] == 0)
        {
            stallStatus2Out.text = "Breed chance: "+barnPercent[1].ToString("N0") + "%";
        }
        else
        {
            stallStatus2Out.text = "Reproducing: "+stall2BreedTimer.ToString() + "%";
        }
        if(barn[2] > 0 && barnWorking[2] == 0)
        {
            stallStatus3Out.text = "Breed chance: "+barnPercent[2].ToString("N0") + "%";
        }
        else
        {
            stallStatus3Out.text = "Reproducing: "+stall3BreedTimer.ToString() + "%";
        }
        if(barn[3] > 0 && barnWorking[3] == 0)
        {
            stallStatus4Out.text = "Breed chance: "+barnPercent[3].ToString("N0") + "%";
        }
        else
        {
            stallStatus4Out.text = "Reproducing: "+stall4BreedTimer.ToString() + "%";
        }
        if(barn[4] > 0 && barnWorking[4] == 0)
        {
            stallStatus5Out.text = "Breed chance: "+barnPercent[4].ToString("N0") + "%";
        }
        else
        {
            stallStatus5Out.text = "Reproducing: "+stall5BreedTimer.ToString() + "%";
        }

        // The full circle appears only at exactly 100, the cap calculateFeed applies.
        for(int i=0; i<5; i++)
        {
            if(barnPercent[i] == 100)
            {
                stalls[i].transform.GetChild(10).GetComponent<Image>().gameObject.SetActive(true);//full circle
            }
            else
            {
                stalls[i].transform.GetChild(10).GetComponent<Image>().gameObject.SetActive(false);//full circle
            }
        }

    }

    /// <summary>
    /// Shows the first `stamina` ticks and hides the rest. A value outside 0 to 7 matches no branch
    /// and leaves the ticks as they were.
    /// </summary>
    public void updateStamina()
    {
        if(stamina == 0)
        {
            sBarTick1.SetActive(false);
            sBarTick2.gameObject.SetActive(false);
            sBarTick3.gameObject.SetActive(false);
            sBarTick4.gameObject.SetActive(false);
            sBarTick5.gameObject.SetActive(false);
            sBarTick6.gameObject.SetActive(false);
            sBarTick7.gameObject.SetActive(false);
        }
        else if(stamina == 1)
        {
            sBarTick1.SetActive(true);
            sBarTick2.gameObject.SetActive(false);
            sBarTick3.gameObject.SetActive(false);
            sBarTick4.gameObject.SetActive(false);
            sBarTick5.gameObject.SetActive(false);
            sBarTick6.gameObject.SetActive(false);
            sBarTick7.gameObject.SetActive(false);
        }
        else if(stamina == 2)
        {
            sBarTick1.SetActive(true);
            sBarTick2.gameObject.SetActive(true);
            sBarTick3.gameObject.SetActive(false);
            sBarTick4.gameObject.SetActive(false);
            sBarTick5.gameObject.SetActive(false);
            sBarTick6.gameObject.SetActive(false);
            sBarTick7.gameObject.SetActive(false);
        }
        else if(stamina == 3)
        {
            sBarTick1.SetActive(true);
            sBarTick2.gameObject.SetActive(true);
            sBarTick3.gameObject.SetActive(true);
            sBarTick4.gameObject.SetActive(false);
            sBarTick5.gameObject.SetActive(false);
            sBarTick6.gameObject.SetActive(false);
            sBarTick7.gameObject.SetActive(false);
        }
        else if(stamina == 4)
        {
            sBarTick1.SetActive(true);
            sBarTick2.gameObject.SetActive(true);
            sBarTick3.gameObject.SetActive(true);
            sBarTick4.gameObject.SetActive(true);
            sBarTick5.gameObject.SetActive(false);
            sBarTick6.gameObject.SetActive(false);
            sBarTick7.gameObject.SetActive(false);
        }
        else if(stamina == 5)
        {
            sBarTick1.SetActive(true);
            sBarTick2.gameObject.SetActive(true);
            sBarTick3.gameObject.SetActive(true);
            sBarTick4.gameObject.SetActive(true);
            sBarTick5.gameObject.SetActive(true);
            sBarTick6.gameObject.SetActive(false);
            sBarTick7.gameObject.SetActive(false);
        }
        else if(stamina == 6)
        {
            sBarTick1.SetActive(true);
            sBarTick2.gameObject.SetActive(true);
            sBarTick3.gameObject.SetActive(true);
            sBarTick4.gameObject.SetActive(true);
            sBarTick5.gameObject.SetActive(true);
            sBarTick6.gameObject.SetActive(true);
            sBarTick7.gameObject.SetActive(false);
        }
        else if(stamina == 7)
        {
            sBarTick1.SetActive(true);
            sBarTick2.gameObject.SetActive(true);
            sBarTick3.gameObject.SetActive(true);
            sBarTick4.gameObject.SetActive(true);
            sBarTick5.gameObject.SetActive(true);
            sBarTick6.gameObject.SetActive(true);
            sBarTick7.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Formats the hour on a 12-hour clock: 0 is "12 A", 1 to 11 is "n A", 12 is "12 P", 13 to 23
    /// is "n-12 P", so 15 shows "3 P". At 24 or more it runs the day rollover instead.
    /// </summary>
    public void updateTimeDate()
    {
        if(gameTime < 1)
        {timeOut.text = "12 A";}
        else if(gameTime < 12)
        {timeOut.text = gameTime.ToString("N0")+" A";}
        else if(gameTime == 12)
        {timeOut.text = "12 P";}
        else if(gameTime < 24)
        {timeOut.text = (gameTime-12).ToString() + " P";}
        else
        {
            gameTime = 0;
            timeOut.text = "12 A";
            gameDate ++;
            // Midnight sale: every barnyard animal is sold at its type's sellCost. For example, 3
            // regular at 500 plus 1 max at 2000 adds 3500. Population is not changed here.
            gameMoney = gameMoney+cowRegCount*livestockData[0].sellCost+cowPlusCount*livestockData[1].sellCost+cowMaxCount*livestockData[2].sellCost;
            cowRegCount = 0;
            cowPlusCount = 0;
            cowMaxCount = 0;
            // Removes the sold barnyard animals so that livestockCount counts only stalled ones
            // until new births arrive.
            livestockCount = livestockCount-barnOwnedCount;
            barnOwnedCount = 0;
            updateText();
            updateStalls();
        }
    }

    /// <summary>
    /// Shows each buy button's overlay when gameMoney is below that type's purchaseCost. A place
    /// button's overlay is hidden only when a barnyard animal of that type exists and buyNumber
    /// targets a stall.
    /// </summary>
    public void updateBuyStockScreen()
    {
        if(gameMoney >= livestockData[0].purchaseCost)
        {buyButtons[0].transform.GetChild(1).GetComponent<Image>().gameObject.SetActive(false);}
        else{buyButtons[0].transform.GetChild(1).GetComponent<Image>().gameObject.SetActive(true);}

        if(gameMoney >= livestockData[1].purchaseCost)
        {buyButtons[1].transform.GetChild(1).GetComponent<Image>().gameObject.SetActive(false);}
        else{buyButtons[1].transform.GetChild(1).GetComponent<Image>().gameObject.SetActive(true);}

        if(gameMoney >= livestockData[2].purchaseCost)
        {buyButtons[2].transform.GetChild(1).GetComponent<Image>().gameObject.SetActive(false);}
        else{buyButtons[2].transform.GetChild(1).GetComponent<Image>().gameObject.SetActive(true);}

        if(cowRegCount > 0 && buyNumber > 0) //place buttons
        {placeButtons[0].transform.GetChild(1).GetComponent<Image>().gameObject.SetActive(false);}
        else{placeButtons[0].transform.GetChild(1).GetComponent<Image>().gameObject.SetActive(true);}

        if(cowPlusCount > 0 && buyNumber > 0)
        {placeButtons[1].transform.GetChild(1).GetComponent<Image>().gameObject.SetActive(false);}
        else{placeButtons[1].transform.GetChild(1).GetComponent<Image>().gameObject.SetActive(true);}

        if(cowMaxCount > 0 && buyNumber > 0)
        {placeButtons[2].transform.GetChild(1).GetComponent<Image>().gameObject.SetActive(false);}
        else{placeButtons[2].transform.GetChild(1).GetComponent<Image>().gameObject.SetActive(true);}
    }

    /// <summary>
    /// Runs every 3 seconds and hides any shown success or fail circle, so a result stays visible
    /// for up to 3 seconds. It does nothing while paused.
    /// </summary>
    public void updateBreedMessageOutput()
    {
        if(gamePause == 0)
        {
            if(breed1Active == 1)
            {
                stalls[0].transform.GetChild(11).GetComponent<Image>().gameObject.SetActive(false);
                breed1Active = 0;
            }
            if(breed2Active == 1)
            {
                stalls[1].transform.GetChild(11).GetComponent<Image>().gameObject.SetActive(false);
                breed2Active = 0;
            }
            if(breed3Active == 1)
            {
                stalls[2].transform.GetChild(11).GetComponent<Image>().gameObject.SetActive(false);
                breed3Active = 0;
            }
            if(breed4Active == 1)
            {
                stalls[3].transform.GetChild(11).GetComponent<Image>().gameObject.SetActive(false);
                breed4Active = 0;
            }
            if(breed5Active == 1)
            {
                stalls[4].transform.GetChild(11).GetComponent<Image>().gameObject.SetActive(false);
                breed5Active = 0;
            }
        }
    }

    public void regenStamina()//increase by 1 every 15 seconds
    {
        // Caps stamina at 7 and does not regenerate while paused.
        if(gamePause == 0 && stamina < 7)
        {
            stamina++;
            updateDisplay();
        }
    }

    /// <summary>
    /// Adds one minute per call while unpaused. Worked example: minutes go from 0 to 60 over 60
    /// calls, and the 61st call sets them to 0, adds an hour and refreshes the clock label.
    /// </summary>
    public void timeUpdate()
    {
        if(gamePause == 0)
        {
            if(gameTimeMinutes < 60)
            {
                gameTimeMinutes ++;
            }
            else if(gameTimeMinutes == 60)
            {
                gameTimeMinutes = 0;
                gameTime ++;
                updateTimeDate();
            }
        }
    }

    /// <summary>
    /// Every 60 seconds, each occupied stall above its type's baseBreedChance loses 5 points. A
    /// stall fed to 100 over a base of 40 returns to 40 after 12 ticks. A gap that is not a
    /// multiple of 5 ends below base, for example 42 over a base of 40 becomes 37.
    /// </summary>
    public void breedPercentDecrease()
    {
        if(gamePause == 0)
        {
            if(barn[0] != 0 && barnPercent[0] > livestockData[barn[0]-1].baseBreedChance)
            {barnPercent[0]-=5;updateDisplay();} 
            if(barn[1] != 0 && barnPercent[1] > livestockData[barn[1]-1].baseBreedChance)
            {barnPercent[1] -= 5;updateDisplay();}
            if(barn[2] != 0 && barnPercent[2] > livestockData[barn[2]-1].baseBreedChance)
            {barnPercent[2] -= 5;updateDisplay();}
            if(barn[3] != 0 && barnPercent[3] > livestockData[barn[3]-1].baseBreedChance)
            {barnPercent[3] -= 5;updateDisplay();}
            if(barn[4] != 0 && barnPercent[4] > livestockData[barn[4]-1].baseBreedChance)
            {barnPercent[4] -= 5;updateDisplay();}
        }
    }

    /// <summary>
    /// Called every 0.05 seconds. While csTimer is above 0 it lowers the timer, drains the bar and
    /// keeps the game paused.
    /// </summary>
    public void csProgressBar()
    {
        if(csTimer > 0)
        {
            csTimer--;
            // csTimer is a float, so this division is not integer division; the first tick from
            // 100 gives a fill of 0.99.
            csProgBar.fillAmount = csTimer/maxCsBar;
            gamePause = 1;
            
        }

        // Runs once when the countdown ends. closeCutscene spends the stamina first, then the
        // pending feed or breed is applied, the stalls are redrawn and the game unpauses.
        if(csTimer == 0 && csBarActive == 1)
        {
            closeCutscene();
            if(breedOrFeed == 1)
            {
                calculateBreedSuccess();
            }
            else if(breedOrFeed == 2)
            {
                calculateFeed();
            }
            updateStalls();
            csBarActive = 0;
            gamePause = 0;

        }
    }

    /// <summary>
    /// Fill is population / 231; Unity clamps fillAmount to 0..1. The starting 8 gives about 0.035.
    /// </summary>
    public void updatePopulationBar()
    {
        popBar.fillAmount = population / 231;
    }

    /// <summary>
    /// Finds the stall at feedChanceValue and adds its type's feedChance, capped at 100. For
    /// example, 90 plus 15 becomes 100. An already full stall is left unchanged. The stall must be
    /// occupied, because barn[i]-1 indexes livestockData.
    /// </summary>
    public void calculateFeed()
    {
        for(int i=0; i<5;i++)
        {
            if(feedChanceValue == i)
            {
                if(barnPercent[i] < 100)
                {
                    if(barnPercent[i]+livestockData[barn[i]-1].feedChance > 100)
                    {barnPercent[i]=100;}
                    else
                    {barnPercent[i] += livestockData[barn[i]-1].feedChance;}
                }
                updateDisplay();
            }
        }
    }

    /// <summary>
    /// The roll uses the stall's own breed chance, barnPercent[breedChanceValue], which feeding
    /// raises and the stall shows.
    /// </summary>
    public void calculateBreedSuccess()
    {
        // Random.Range(int,int) excludes its upper bound, so this gives 1 to 100; a 100% chance
        // always succeeds and 0% never does.
        breedRandom = Random.Range(0,100)+1;
        // On success, the stall switches to working so its breed count method starts filling the
        // timer.
        if(breedRandom <= barnPercent[breedChanceValue])//successful breed output
        {
            for(int i=0;i<5;i++)
            {
                if(breedChanceValue == i)
                {
                    barnWorking[i]=1;
                }
            }
            // Hides the stall's buttons and full circle at once and shows the result circle;
            // updateStalls runs again after this in csProgressBar.
            stalls[breedChanceValue].transform.GetChild(0).GetComponent<Button>().gameObject.SetActive(false);//feed btn
            stalls[breedChanceValue].transform.GetChild(1).GetComponent<Button>().gameObject.SetActive(false);//breed btn
            stalls[breedChanceValue].transform.GetChild(2).GetComponent<Button>().gameObject.SetActive(false);//sell btn
            stalls[breedChanceValue].transform.GetChild(9).GetComponent<Image>().gameObject.SetActive(true);//sides of stall
            stalls[breedChanceValue].transform.GetChild(10).GetComponent<Image>().gameObject.SetActive(false);//full circle
            stalls[breedChanceValue].transform.GetChild(11).GetComponent<Image>().gameObject.SetActive(true);//success/fail circle
            // Sets the stall's active flag so the next updateBreedMessageOutput tick hides the
            // circle.
            if(breedChanceValue == 0)
            {breed1Active = 1;BreedMessage1Out.text = "Breeding\nSuccessful";}
            if(breedChanceValue == 1)
            {breed2Active = 1;BreedMessage2Out.text = "Breeding\nSuccessful";}
            if(breedChanceValue == 2)
            {breed3Active = 1;BreedMessage3Out.text = "Breeding\nSuccessful";}
            if(breedChanceValue == 3)
            {breed4Active = 1;BreedMessage4Out.text = "Breeding\nSuccessful";}
            if(breedChanceValue == 4)
            {breed5Active = 1;BreedMessage5Out.text = "Breeding\nSuccessful";}
            Debug.Log("Successful Breeding attempt");

        }
        else//breed failed
        {
            // On failure, only the result circle and message change. barnPercent keeps its value,
            // and the stamina has already been spent in closeCutscene.
            stalls[breedChanceValue].transform.GetChild(11).GetComponent<Image>().gameObject.SetActive(true);
            if(breedChanceValue == 0)
            {breed1Active = 1;BreedMessage1Out.text = "Breeding\nFailed";}
            if(breedChanceValue == 1)
            {breed2Active = 1;BreedMessage2Out.text = "Breeding\nFailed";}
            if(breedChanceValue == 2)
            {breed3Active = 1;BreedMessage3Out.text = "Breeding\nFailed";}
            if(breedChanceValue == 3)
            {breed4Active = 1;BreedMessage4Out.text = "Breeding\nFailed";}
            if(breedChanceValue == 4)
            {breed5Active = 1;BreedMessage5Out.text = "Breeding\nFailed";}
            Debug.Log("Failed Breeding attempt");
        }
    }

    /// <summary>
    /// Every 3 seconds while unpaused, advances stall 1's reproduction and, once the timer reaches
    /// 100, adds one offspring to the barnyard using the stall type's plusChance and maxChance.
    /// </summary>
    public void stall1BreedCount()
    {
        if(gamePause == 0)
        {
            if(barn[0] != 0)
            {
                // Adds 5 only while the stall is working, so 20 ticks take the timer from 0 to
                // 100.
                if(stall1BreedTimer < 100 && barnWorking[0] == 1)
                {
                    stall1BreedTimer = stall1BreedTimer+5;
                    updateStalls();
                }
                if (stall1BreedTimer >= 100)//spawn cow for stall
                {
                    // Type split, e.g. plusChance 20 and maxChance 5: 1-75 regular, 76-95 plus,
                    // 96-100 max.
                    cowTypeRandom = Random.Range(0,100)+1;
                    if(cowTypeRandom <= 100 - livestockData[barn[0]-1].plusChance - livestockData[barn[0]-1].maxChance)//regular cow 
                    {
                        cowRegCount ++;
                        Debug.Log("Regular cow gained. "+cowTypeRandom.ToString()+" cow random");
                    }
                    else if(cowTypeRandom <= 100 - livestockData[barn[0]-1].maxChance)//plus
                    {
                        cowPlusCount ++;
                        Debug.Log("Plus cow gained. "+cowTypeRandom.ToString()+" cow random");
                    }
                    else//max
                    {
                        cowMaxCount ++;
                        Debug.Log("Max cow gained. "+cowTypeRandom.ToString()+" cow random");
                    }
                    // The barnyard total is recomputed from the three counters rather than
                    // incremented.
                    barnOwnedCount = cowRegCount+cowPlusCount+cowMaxCount;
                    livestockCount++;
                    // The stall's chance drops back to its type's base, so feeding has to be
                    // repeated before the next breed.
                    livestockData[barn[0]-1].breedChance = livestockData[barn[0]-1].baseBreedChance;
                    barnPercent[0] = livestockData[barn[0]-1].baseBreedChance;
                    // The stall returns to idle and its timer starts again from 0.
                    barnWorking[0] = 0;
                    stall1BreedTimer = 0;
                    updateDisplay();
                }
            }

        }
    }

    /// <summary>
    /// Same steps as stall1BreedCount, for stall index 1 and stall2BreedTimer.
    /// </summary>
    public void stall2BreedCount()
    {
        if(gamePause == 0)
        {
            if(barn[1] != 0)
            {
                if(stall2BreedTimer < 100 && barnWorking[1] == 1)
                {
                    stall2BreedTimer = stall2BreedTimer+5;
                    updateStalls();
                }
                if (stall2BreedTimer >= 100)//spawn cow for stall
                {
                    cowTypeRandom = Random.Range(0,100)+1;
                    if(cowTypeRandom <= 100 - livestockData[barn[1]-1].plusChance - livestockData[barn[1]-1].maxChance)//regular cow 
                    {
                        cowRegCount ++;
                        Debug.Log("Regular cow gained. "+cowTypeRandom.ToString()+" cow random");
                    }
                    else if(cowTypeRandom <= 100 - livestockData[barn[1]-1].maxChance)//plus
                    {
                        cowPlusCount ++;
                        Debug.Log("Plus cow gained. "+cowTypeRandom.ToString()+" cow random");
                    }
                    else//max
                    {
                        cowMaxCount ++;
                        Debug.Log("Max cow gained. "+cowTypeRandom.ToString()+" cow random");
                    }
                    barnOwnedCount = cowRegCount+cowPlusCount+cowMaxCount;
                    livestockCount++;
                    livestockData[barn[1]-1].breedChance = livestockData[barn[1]-1].baseBreedChance;
                    barnPercent[1] = livestockData[barn[1]-1].baseBreedChance;
                    barnWorking[1] = 0;
                    stall2BreedTimer = 0;
                    updateDisplay();
                }
            }
        }
    }

    /// <summary>
    /// Same steps as stall1BreedCount, for stall index 2 and stall3BreedTimer.
    /// </summary>
    public void stall3BreedCount()
    {
        if(gamePause == 0)
        {
            if(barn[2] != 0)
            {
                if(stall3BreedTimer < 100 && barnWorking[2] == 1)
                {
                    stall3BreedTimer = stall3BreedTimer+5;
                    updateStalls();
                }
                if (stall3BreedTimer >= 100)//spawn cow for stall
                {
                    cowTypeRandom = Random.Range(0,100)+1;
                    if(cowTypeRandom <= 100 - livestockData[barn[2]-1].plusChance - livestockData[barn[2]-1].maxChance)//regular cow 
                    {
                        cowRegCount ++;
                        Debug.Log("Regular cow gained. "+cowTypeRandom.ToString()+" cow random");
                    }
                    else if(cowTypeRandom <= 100 - livestockData[barn[2]-1].maxChance)//plus
                    {
                        cowPlusCount ++;
                        Debug.Log("Plus cow gained. "+cowTypeRandom.ToString()+" cow random");
                    }
                    else//max
                    {
                        cowMaxCount ++;
                        Debug.Log("Max cow gained. "+cowTypeRandom.ToString()+" cow random");
                    }
                    barnOwnedCount = cowRegCount+cowPlusCount+cowMaxCount;
                    livestockCount++;
                    livestockData[barn[2]-1].breedChance = livestockData[barn[2]-1].baseBreedChance;
                    barnPercent[2] = livestockData[barn[2]-1].baseBreedChance;
                    barnWorking[2] = 0;
                    stall3BreedTimer = 0;
                    updateDisplay();
                }
            }
        }
    }

    /// <summary>
    /// Same steps as stall1BreedCount, for stall index 3 and stall4BreedTimer.
    /// </summary>
    public void stall4BreedCount()
    {
        if(gamePause == 0)
        {
            if(barn[3] != 0)
            {
                if(stall4BreedTimer < 100 && barnWorking[3] == 1)
                {
                    stall4BreedTimer = stall4BreedTimer+5;
                    updateStalls();
                }
                if (stall4BreedTimer >= 100)//spawn cow for stall
                {
                    cowTypeRandom = Random.Range(0,100)+1;
                    if(cowTypeRandom <= 100 - livestockData[barn[3]-1].plusChance - livestockData[barn[3]-1].maxChance)//regular cow 
                    {
                        cowRegCount ++;
                        Debug.Log("Regular cow gained. "+cowTypeRandom.ToString()+" cow random");
                    }
                    else if(cowTypeRandom <= 100 - livestockData[barn[3]-1].maxChance)//plus
                    {
                        cowPlusCount ++;
                        Debug.Log("Plus cow gained. "+cowTypeRandom.ToString()+" cow random");
                    }
                    else//max
                    {
                        cowMaxCount ++;
                        Debug.Log("Max cow gained. "+cowTypeRandom.ToString()+" cow random");
                    }
                    barnOwnedCount = cowRegCount+cowPlusCount+cowMaxCount;
                    livestockCount++;
                    livestockData[barn[3]-1].breedChance = livestockData[barn[3]-1].baseBreedChance;
                    barnPercent[3] = livestockData[barn[3]-1].baseBreedChance;
                    barnWorking[3] = 0;
                    stall4BreedTimer = 0;
                    updateDisplay();
                }
            }
        }
    }

    /// <summary>
    /// Same steps as stall1BreedCount, for stall index 4 and stall5BreedTimer.
    /// </summary>
    public void stall5BreedCount()
    {
        if(gamePause == 0)
        {
            if(barn[4] != 0)
            {
                if(stall5BreedTimer < 100 && barnWorking[4] == 1)
                {
                    stall5BreedTimer = stall5BreedTimer+5;
                    updateStalls();
                }
                if (stall5BreedTimer >= 100)//spawn cow for stall
                {
                    cowTypeRandom = Random.Range(0,100)+1;
                    if(cowTypeRandom <= 100 - livestockData[barn[4]-1].plusChance - livestockData[barn[4]-1].maxChance)//regular cow 
                    {
                        cowRegCount ++;
                        Debug.Log("Regular cow gained. "+cowTypeRandom.ToString()+" cow random");
                    }
                    else if(cowTypeRandom <= 100 - livestockData[barn[4]-1].maxChance)//plus
                    {
                        cowPlusCount ++;
                        Debug.Log("Plus cow gained. "+cowTypeRandom.ToString()+" cow random");
                    }
                    else//max
                    {
                        cowMaxCount ++;
                        Debug.Log("Max cow gained. "+cowTypeRandom.ToString()+" cow random");
                    }
                    barnOwnedCount = cowRegCount+cowPlusCount+cowMaxCount;
                    livestockCount++;
                    livestockData[barn[4]-1].breedChance = livestockData[barn[4]-1].baseBreedChance;
                    barnPercent[4] = livestockData[barn[4]-1].baseBreedChance;
                    barnWorking[4] = 0;
                    stall5BreedTimer = 0;
                    updateDisplay();
                }
            }
        }
    }

    /// <summary>
    /// Pauses the game, opens the buy panel for target lsNumber (0 for the barnyard, 1 to 5 for a
    /// stall) and refreshes the button overlays.
    /// </summary>
    public void openBuyLivestockScreen(int lsNumber)
    {
        gamePause = 1;
        purchaseScreen.SetActive(true);
        buyNumber = lsNumber;
        updateBuyStockScreen();
    }

    /// <summary>
    /// Unpauses the game and hides the buy panel without buying anything.
    /// </summary>
    public void closeBuyLivestockScreen()
    {
        gamePause = 0;
        purchaseScreen.SetActive(false);
    }

    /// <summary>
    /// Buys a regular animal if gameMoney covers its purchaseCost. With buyNumber 0 it goes to the
    /// barnyard and the panel stays open for more buying. Otherwise it is placed in stall
    /// buyNumber, which closes the panel and unpauses the game.
    /// </summary>
    public void buyCow()
    {
        if(gameMoney >= livestockData[0].purchaseCost)
        {
            if(buyNumber == 0)//place in barnyard
            {
                // For example, with a cost of 1000, 20000 becomes 19000, and population drops by
                // the type's popPercent.
                gameMoney = gameMoney-livestockData[0].purchaseCost;
                population = population-livestockData[0].popPercent;
                cowRegCount++;
                livestockCount++;
                barnOwnedCount++;
                updateBuyStockScreen();
                updateDisplay();
            }
            else//place in stall
            {
                // A stall animal is not counted in barnOwnedCount, only in livestockCount.
                barn[buyNumber-1] = 1;
                // A newly placed animal starts at its type's base breed chance.
                barnPercent[buyNumber-1] = livestockData[barn[buyNumber-1]-1].baseBreedChance;
                livestockData[barn[buyNumber-1]-1].breedChance = livestockData[barn[buyNumber-1]-1].baseBreedChance;
                purchaseScreen.SetActive(false);
                gameMoney = gameMoney-livestockData[0].purchaseCost;
                population = population-livestockData[0].popPercent;
                livestockCount ++;
                gamePause = 0;
                updateBuyStockScreen();
                updateDisplay();
            }
        }
    }

    /// <summary>
    /// Same flow as buyCow, for livestockData[1] and stall type 2.
    /// </summary>
    public void buyCowPlus()
    {
        if(gameMoney >= livestockData[1].purchaseCost)
        {
            if(buyNumber == 0)//place in barnyard
            {
                gameMoney = gameMoney-livestockData[1].purchaseCost;
                population = population-livestockData[1].popPercent;
                cowPlusCount++;
                livestockCount++;
                barnOwnedCount++;
                updateBuyStockScreen();
                updateDisplay();
            }
            else//place in stall
            {
                barn[buyNumber-1] = 2;
                barnPercent[buyNumber-1] = livestockData[barn[buyNumber-1]-1].baseBreedChance;
                livestockData[barn[buyNumber-1]-1].breedChance = livestockData[barn[buyNumber-1]-1].baseBreedChance;
                purchaseScreen.SetActive(false);
                gameMoney = gameMoney-livestockData[1].purchaseCost;
                population = population-livestockData[1].popPercent;
                livestockCount ++;
                gamePause = 0;
                updateBuyStockScreen();
                updateDisplay();
            }
        }
    }

    /// <summary>
    /// Same flow as buyCow, for livestockData[2] and stall type 3.
    /// </summary>
    public void buyCowMax()
    {
        if(gameMoney >= livestockData[2].purchaseCost)
        {
            if(buyNumber == 0)//place in barnyard
            {
                gameMoney = gameMoney-livestockData[2].purchaseCost;
                population = population-livestockData[2].popPercent;
                cowMaxCount++;
                livestockCount++;
                barnOwnedCount++;
                updateBuyStockScreen();
                updateDisplay();
            }
            else//place in stall
            {
                barn[buyNumber-1] = 3;
                barnPercent[buyNumber-1] = livestockData[barn[buyNumber-1]-1].baseBreedChance;
                livestockData[barn[buyNumber-1]-1].breedChance = livestockData[barn[buyNumber-1]-1].baseBreedChance;
                purchaseScreen.SetActive(false);
                gameMoney = gameMoney-livestockData[2].purchaseCost;
                population = population-livestockData[2].popPercent;
                livestockCount ++;
                gamePause = 0;
                updateBuyStockScreen();
                updateDisplay();
            }
        }
    }

    /// <summary>
    /// Moves one barnyard regular into stall buyNumber. livestockCount is unchanged because the
    /// animal was already counted. The place button overlay keeps this from being pressed with no
    /// regular in the barnyard or with buyNumber 0, which would index barn at -1.
    /// </summary>
    public void placeCow()
    {
         barn[buyNumber-1] = 1;
         barnPercent[buyNumber-1] = livestockData[barn[buyNumber-1]-1].baseBreedChance;
         livestockData[barn[buyNumber-1]-1].breedChance = livestockData[barn[buyNumber-1]-1].baseBreedChance;
         purchaseScreen.SetActive(false);
         cowRegCount --;
         barnOwnedCount --;
         gamePause = 0;
         updateBuyStockScreen();
         updateDisplay();
    }

    /// <summary>
    /// Same as placeCow, for a barnyard plus animal and stall type 2.
    /// </summary>
    public void placeCowPlus()
    {
         barn[buyNumber-1] = 2;
         barnPercent[buyNumber-1] = livestockData[barn[buyNumber-1]-1].baseBreedChance;
         livestockData[barn[buyNumber-1]-1].breedChance = livestockData[barn[buyNumber-1]-1].baseBreedChance;
         purchaseScreen.SetActive(false);
         cowPlusCount --;
         barnOwnedCount --;
         gamePause = 0;
         updateBuyStockScreen();
         updateDisplay();
    }

    /// <summary>
    /// Same as placeCow, for a barnyard max animal and stall type 3.
    /// </summary>
    public void placeCowMax()
    {
         barn[buyNumber-1] = 3;
         barnPercent[buyNumber-1] = livestockData[barn[buyNumber-1]-1].baseBreedChance;
         livestockData[barn[buyNumber-1]-1].breedChance = livestockData[barn[buyNumber-1]-1].baseBreedChance;
         purchaseScreen.SetActive(false);
         cowMaxCount --;
         barnOwnedCount --;
         gamePause = 0;
         updateBuyStockScreen();
         updateDisplay();
    }

    /// <summary>
    /// Sells the animal in 1-based stall `value` for its type's sellCost and returns its popPercent
    /// to population. It does nothing when only one animal is owned.
    /// </summary>
    public void sellButton(int value)
    {

        if(livestockCount > 1)
        {
            // Converts the button's 1-based stall number to a list index.
            value--;
            if(barn[value] == 1)
            {
                gameMoney = gameMoney+livestockData[0].sellCost;
                population = population+livestockData[0].popPercent;
            }
            else if(barn[value] == 2)
            {
                gameMoney = gameMoney+livestockData[1].sellCost;
                population = population+livestockData[1].popPercent;
            }
            else if(barn[value] == 3)
            {
                gameMoney = gameMoney+livestockData[2].sellCost;
                population = population+livestockData[2].popPercent;
            }
            // The type and breed chance are cleared; barnWorking stays until the stall is filled
            // again.
            barn[value] = 0;
            barnPercent[value] = 0;
            livestockCount --;
            updateDisplay();
        }
    }

    /// <summary>
    /// Starts the breed cutscene for 1-based stall `value` if any stamina is left. The roll and the
    /// stamina cost both happen when the countdown ends.
    /// </summary>
    public void breedButton(int value)
    {
        if(stamina > 0)
        {
            value--;
            breedChanceValue = value;
            cutScene.SetActive(true);
            csBarActive = 1;
            // Arms a maxCsBar countdown, 5 seconds at 100, which csProgressBar then runs down.
            csTimer = maxCsBar;
            breedOrFeed = 1;
            // Shows the cutscene child whose index equals the stall type, so types 1 to 3 use
            // children 1 to 3.
            for(int i=0;i<5;i++)
            {
                if(barn[value] == i)
                {
                    cutScene.transform.GetChild(i+0).GetComponent<SpriteRenderer>().gameObject.SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// Same as breedButton but marks a feed (breedOrFeed 2) aimed at feedChanceValue.
    /// </summary>
    public void feedButton(int value)
    {
        if(stamina >0)
        {
            value--;
            feedChanceValue = value;
            cutScene.SetActive(true);
            csBarActive = 1;
            csTimer = maxCsBar;
            breedOrFeed = 2;
            // Feeding uses children 4 to 6 (type + 3), which closeCutscene hides along with the
            // breed ones.
            for(int i=0;i<5;i++)
            {
                if(barn[value] == i)
                {
                    cutScene.transform.GetChild(i+3).GetComponent<SpriteRenderer>().gameObject.SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// Shows the help panel without changing gamePause.
    /// </summary>
    public void openHelp()
    {
        helpScreen.SetActive(true);
    }

    public void closeHelp()
    {
        helpScreen.SetActive(false);
    }

    /// <summary>
    /// Hides the six animal sprites and the cutscene, then spends one stamina point. csProgressBar
    /// calls it before applying the feed or breed result.
    /// </summary>
    public void closeCutscene()
    {
        cutScene.transform.GetChild(1).GetComponent<SpriteRenderer>().gameObject.SetActive(false);
        cutScene.transform.GetChild(2).GetComponent<SpriteRenderer>().gameObject.SetActive(false);
        cutScene.transform.GetChild(3).GetComponent<SpriteRenderer>().gameObject.SetActive(false);
        cutScene.transform.GetChild(4).GetComponent<SpriteRenderer>().gameObject.SetActive(false);
        cutScene.transform.GetChild(5).GetComponent<SpriteRenderer>().gameObject.SetActive(false);
        cutScene.transform.GetChild(6).GetComponent<SpriteRenderer>().gameObject.SetActive(false);
        cutScene.SetActive(false);
        stamina--;
        updateDisplay();
    }

    /// <summary>
    /// Starts over from the starting values. Setting gameNew to 1 makes a later splash close skip
    /// loading and hides Continue.
    /// </summary>
    public void newGame()
    {
        resetGame();
        gamePause = 0;
        gameNew = 1;
        splashScreen.SetActive(false);
    }

    /// <summary>
    /// The first close in a session with gameNew 0 loads the save; loadGame returns early when
    /// there is none. Later closes only unpause.
    /// </summary>
    public void closeSplashScreen()
    {
        if(gameNew == 0)
        {
            loadGame();
            gameNew = 1;
        }
        gamePause = 0;
        splashScreen.SetActive(false);
    }

    /// <summary>
    /// Pauses the game and reopens the splash screen, refreshing whether Continue is offered.
    /// </summary>
    public void openSplashScreen()
    {
        splashScreenButtons();
        gamePause = 1;
        splashScreen.SetActive(true);
    }

    /// <summary>
    /// Pauses the game and offers Continue only when SaveManager returns save data and no game has
    /// been started or loaded this session.
    /// </summary>
    public void splashScreenButtons()//load game, continue
    {
        gamePause = 1;
        if(SaveManager.LoadPlayerData() != null && gameNew == 0)
        {
            splashScreenContinue.SetActive(true);
        }
        else
        {
            splashScreenContinue.SetActive(false);
        }
    }

    public void closeGame()
    {
        // Application.Quit has no effect in the Unity editor, only in a built player.
        Application.Quit();
    }

    public void saveGame()
    {
        // Hands this whole component to SaveManager.SavePlayerData.
        SaveManager.SavePlayerData(this);
    }

    public void loadGame()//load data into game
    {
        // With no save data, it logs and returns before resetGame, so the running game is left as
        // it was.
        SaveData data = SaveManager.LoadPlayerData();
        if (data == null) 
        {         
            Debug.Log("Nothing to load");
            return;   
        }
        // Resetting first restores the stall children and livestock status before the saved values
        // overwrite the state.
        resetGame();//clear current game before loading new data

        gameMoney = data.gameMoney;
        gameDate = data.gameDate;
        gameTime = data.gameTime;
        gameTimeMinutes = data.gameTimeMinutes;
        gamePause = 0;
        population = data.population;
        stamina = data.stamina;
        // The stall lists now refer to the saved lists, which must each hold five entries for the
        // stall loops.
        barn = data.barn;
        barnWorking = data.barnWorking;
        barnPercent = data.barnPercent;
        livestockCount = data.livestockCount;
        barnOwnedCount = data.barnOwnedCount;
        cowRegCount = data.cowRegCount;
        cowPlusCount = data.cowPlusCount;
        cowMaxCount = data.cowMaxCount;
        stall1BreedTimer = data.stall1BreedTimer;
        stall2BreedTimer = data.stall2BreedTimer;
        stall3BreedTimer = data.stall3BreedTimer;
        stall4BreedTimer = data.stall4BreedTimer;
        stall5BreedTimer = data.stall5BreedTimer;
        // Redraws everything from the loaded state.
        updateDisplay();
    }

    /// <summary>
    /// Restores the starting state: money, clock, population, counters, stall lists, timers and
    /// stamina, then resets the stall children and redraws.
    /// </summary>
    public void resetGame()
    {
        gameMoney = 20000;
        gameDate = 0;
        gameTime = 0;
        gameTimeMinutes = 0;
        population = 8f;
        livestockCount = 0;
        barnOwnedCount = 0;
        cowRegCount = 0;
        cowPlusCount = 0;
        cowMaxCount = 0;

        for(int i=0;i<5;i++)
        {
            barnPercent[i] = 0;
            barnWorking[i] = 0;
        }

        stall1BreedTimer = 0;
        stall2BreedTimer = 0;
        stall3BreedTimer = 0;
        stall4BreedTimer = 0;
        stall5BreedTimer = 0;
        stamina = 7;
        for(int i=0;i<5;i++)
        {
            // Only the first three livestock entries get status 1; the loop also runs for indices
            // 3 and 4 to reset the stalls.
            if(i <=2)
            {livestockData[i].status = 1;}
            // Hides each stall's buttons, countdown, animations, sides and result circle and shows
            // its purchase button; updateDisplay sets the fence and full circle afterwards.
            stalls[i].transform.GetChild(0).GetComponent<Button>().gameObject.SetActive(false);
            stalls[i].transform.GetChild(1).GetComponent<Button>().gameObject.SetActive(false);
            stalls[i].transform.GetChild(2).GetComponent<Button>().gameObject.SetActive(false);
            stalls[i].transform.GetChild(4).GetComponent<Text>().gameObject.SetActive(false);
            stalls[i].transform.GetChild(5).GetComponent<Image>().gameObject.SetActive(true);
            stalls[i].transform.GetChild(6).GetComponent<SpriteRenderer>().gameObject.SetActive(false);
            stalls[i].transform.GetChild(7).GetComponent<SpriteRenderer>().gameObject.SetActive(false);
            stalls[i].transform.GetChild(8).GetComponent<SpriteRenderer>().gameObject.SetActive(false);
            stalls[i].transform.GetChild(9).GetComponent<Image>().gameObject.SetActive(false);
            stalls[i].transform.GetChild(11).GetComponent<Image>().gameObject.SetActive(false);
            // Empties the stall so the updateStalls call inside updateDisplay draws it as unowned.
            barn[i] = 0;
        }
        updateDisplay();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
