/*
 * Builds a fresh copy of the example scene for each test, shows the wheel panel and checks what
 * one spin pays, saves and shows. Every test runs frames until no coroutine is pending, so each
 * spin and count-up has finished before anything is checked. The frame loop, Time, PlayerPrefs,
 * the SDK instance and GameFacade.Instance are all static, so the constructor resets them and
 * Dispose drains the leftover coroutines.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Shows the wheel panel of the example's scene and runs the engine stand-in's frames. The engine's
/// state is static, so the tests stay in this one class, which xunit runs one test at a time.
/// </summary>
public class LuckPanelTests : IDisposable
{
    private const int OldTotal = 1000;
    private readonly LuckPanel luck;

    public LuckPanelTests()
    {
        // This must come before BuildScene, because adding GameFacade to the active game object
        // runs its Awake at once, and Awake copies this saved total into coinNum.
        PlayerPrefs.SetInt("coinNum", OldTotal);
        // The SDK instance is shared by every test, so one test's watched video would otherwise
        // carry over into the next.
        TJSDKBase.Instance.videoWatched = false;
        luck = Program.BuildScene();
    }

    public void Dispose()
    {
        // Tweens are run with no owner, so hiding the panel does not stop them; draining them here
        // keeps them from running in the next test's frames.
        RunFrames();
    }

    private static void RunFrames()
    {
        while (MonoBehaviour.Step())
        {
        }
    }

    private void Show()
    {
        // Activating the panel calls its Awake the first time it is shown and its OnEnable every
        // time.
        luck.gameObject.SetActive(true);
        RunFrames();
    }

    private void Click(string path)
    {
        luck.transform.Find(path).GetComponent<Button>().onClick.Invoke();
        RunFrames();
    }

    private bool Shown(string path)
    {
        // This is the object's own active flag, so a button under a hidden panel can still count
        // as shown.
        return luck.transform.Find(path).gameObject.activeSelf;
    }

    private static string Label(Component panel)
    {
        return panel.transform.Find("CoinTxt").GetComponent<Text>().text;
    }

    /// <summary>
    /// The coins on the glowing slot, 0 for the double reward.
    /// </summary>
    private int Prize()
    {
        // Single throws unless exactly one slot glows, so this must only be called after a spin
        // has stopped.
        RectTransform slot = luck.Items.Single(item => item.Find("flash").gameObject.activeSelf);
        string prize = Program.PrizeOn(slot);
        // int.Parse accepts the leading sign, so "+150" gives 150.
        return prize == "double" ? 0 : int.Parse(prize);
    }

    /// <summary>
    /// Shows the panel, and closes and shows it again until it stops on a wanted prize. Returns the
    /// total before that spin.
    /// </summary>
    private int ShowUntil(Predicate<int> wanted)
    {
        for (int i = 0; i < 100; i++)
        {
            // The total is read before Show, because Show runs the whole spin, which pays the
            // prize.
            int before = GameFacade.Instance.coinNum;
            Show();
            if (wanted(Prize()))
            {
                return before;
            }
            // Closing hides the panel, so the next Show activates it again and spins again.
            Click("RewardPanel/closeBtn");
        }
        throw new Exception("The wheel never stopped on the wanted prize.");
    }

    [Fact]
    public void ShowingTheWheelShufflesEachPrizeOntoOneSlot()
    {
        // No frames are run here, so the checks see the panel as it is right after it is enabled.
        luck.gameObject.SetActive(true);

        Assert.Equal(OldTotal.ToString(), Label(luck));
        Assert.False(Shown("againBtn"));
        Assert.False(Shown("OKBtn"));
        Assert.Equal(luck.Items[0].position, luck.selectItem.position);
        // An ordinal sort puts "+50" after "+300", since '5' sorts after '3', and "double" last,
        // since 'd' sorts after '+'.
        Assert.Equal(new[] { "+100", "+150", "+200", "+250", "+300", "+50", "+500", "double" },
            luck.Items.Select(Program.PrizeOn).OrderBy(prize => prize, StringComparer.Ordinal));
    }

    [Fact]
    public void TheSpinPaysThePrizeItStopsOn()
    {
        Show();

        // For a prize of 150 this is "1150", which must match the facade, both labels and the
        // saved total.
        string expected = (OldTotal + Prize()).ToString();
        Assert.Equal(expected, GameFacade.Instance.coinNum.ToString());
        Assert.Equal(expected, Label(luck));
        Assert.Equal(expected, Label(GameFacade.Instance.passPanel));
        Assert.Equal(expected, PlayerPrefs.GetInt("coinNum").ToString());
        Assert.True(Shown("againBtn"));
    }

    [Fact]
    public void ClosingRightAfterTheStopStillPaysTheCoins()
    {
        int prize = 0;
        while (prize == 0)
        {
            Click("RewardPanel/closeBtn");
            luck.gameObject.SetActive(true);
            // Frames run only until the spin stops, so the count-up may still be pending when the
            // panel is closed.
            while (!Shown("againBtn"))
            {
                MonoBehaviour.Step();
            }
            prize = Prize();
        }

        Click("RewardPanel/closeBtn");

        // Closing after a double spin pays nothing, so the saved total gains only the final prize.
        Assert.Equal(OldTotal + prize, PlayerPrefs.GetInt("coinNum"));
    }

    [Theory]
    [InlineData(true, false, true)]
    [InlineData(false, false, false)]
    [InlineData(false, true, true)]
    public void TheAgainButtonSpinsInATestBuildOrAfterAWatchedVideo(bool isTestPackage, bool videoWatched, bool spins)
    {
        // BuildScene makes a new facade for each test, so this setting does not last past this
        // test.
        GameFacade.Instance.isTestPackage = isTestPackage;
        TJSDKBase.Instance.videoWatched = videoWatched;
        Show();
        int paid = GameFacade.Instance.coinNum;

        Click("againBtn");

        Assert.Equal(spins ? paid + Prize() : paid, GameFacade.Instance.coinNum);
        Assert.Equal(!spins, Shown("againBtn"));
        Assert.Equal(spins, Shown("OKBtn"));
    }

    [Theory]
    [InlineData(GameModel.normal, 0)]
    [InlineData(GameModel.challenge, 1)]
    public void ClosingHidesThePanelAndMovesAFalldownChallengeOn(GameModel gameModel, int levelsOn)
    {
        LevelMng levelMng = GameFacade.Instance.LevelMng;
        levelMng.gameModel = gameModel;
        levelMng.challengeType = ChallengeType.falldown;
        // The level is read rather than assumed, though every facade starts at level 1.
        int level = levelMng.challengeLevel;
        Show();

        Click("RewardPanel/closeBtn");

        Assert.False(luck.gameObject.activeSelf);
        Assert.DoesNotContain(luck.Items, item => item.Find("flash").gameObject.activeSelf);
        Assert.Equal(level + levelsOn, levelMng.challengeLevel);
    }

    [Fact]
    public void TheDoubleRewardPaysNoCoinsAndStartsTheDoubleTime()
    {
        int before = ShowUntil(prize => prize == 0);

        Assert.Equal(before, GameFacade.Instance.coinNum);
        Assert.True(GameFacade.Instance.doubleRewardEndTime > Time.time);
    }

    [Fact]
    public void NoButtonShowsAfterASpinWhenIsShowBtnIsOff()
    {
        // Each test builds its own facade, so turning this off affects only this test.
        GameFacade.Instance.isShowBtn = false;
        Show();

        Assert.False(Shown("againBtn"));
        Assert.False(Shown("OKBtn"));
    }

    [Fact]
    public void AFalldownChallengeCountsItsCoinLabelUpToTheNewTotal()
    {
        GameFacade.Instance.LevelMng.gameModel = GameModel.challenge;
        int before = ShowUntil(prize => prize > 0);

        // The count-up tween has run to its end during Show, so the label shows the final value
        // and not an in-between one.
        Assert.Equal((before + Prize()).ToString(), Label(GameFacade.Instance.chlgPlayPanel));
    }
}
