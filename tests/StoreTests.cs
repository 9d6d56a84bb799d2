/*
 * Drives the store screen through scripted clicks and waits, then checks saved preferences,
 * on-screen text and captured log lines. The constructor opens the store and clears the log before
 * each test. Purchases stay unpaid unless Billing.pays is set, and video rewards depend on the
 * last watch time.
 */
using UnityEngine;
using Xunit;

public class StoreTests : GameTest
{
    public StoreTests()
    {
        run("click play", "wait 1", "click store", "wait 1");
        // Clearing the navigation output means later Contains and DoesNotContain checks see only
        // what the test itself triggers.
        output.GetStringBuilder().Clear();
    }

    [Fact]
    public void UnpaidPurchasesChangeNothing()
    {
        run("click money1000");
        Assert.Contains("[billing] purchase money_1000: unpaid", output.ToString());
        Assert.True(shown("messageDialog"));
        Assert.Equal("The purchase did not go through.", text("message"));
        run("click ok", "click noAds");
        // Money stays at 100, the same balance the paid test starts from.
        Assert.Equal(100, PlayerPrefs.GetInt("money"));
        Assert.Equal(0, PlayerPrefs.GetInt("noads"));
        Assert.DoesNotContain("[ads] hide", output.ToString());
    }

    [Fact]
    public void MarketProductGoesToTheStore()
    {
        run("click market");
        Assert.Contains("[billing] purchase market_pack: unpaid", output.ToString());
        Assert.Equal("The purchase did not go through.", text("message"));
    }

    [Fact]
    public void PaidPurchasesAddMoneyOrRemoveAdsAndRestore()
    {
        Billing.pays = true;
        // Each purchase opens a message dialog, so ok closes it before the next click; 100 + 1000
        // + 1000 gives 2100.
        run("click money1000", "click ok", "click money1000", "click ok");
        Assert.Equal(2100, PlayerPrefs.GetInt("money"));
        Assert.Equal("2100", text("moneyText"));
        run("click restore");
        Assert.Equal("There is nothing to restore.", text("message"));
        run("click ok", "click noAds");
        Assert.Equal(1, PlayerPrefs.GetInt("noads"));
        Assert.Contains("[ads] hide banner", output.ToString());
        // Resetting the flag by hand leaves restore as the only thing that can set it back to 1.
        PlayerPrefs.SetInt("noads", 0);
        run("click ok", "click restore");
        Assert.Equal(1, PlayerPrefs.GetInt("noads"));
        Assert.Equal("Your purchase is restored.", text("message"));
    }

    [Fact]
    public void RestoreWithNothingBought()
    {
        run("click restore");
        Assert.Contains("[billing] restore: 0 owned", output.ToString());
        Assert.Equal("There is nothing to restore.", text("message"));
    }

    [Fact]
    public void MessageClosesWithOk()
    {
        run("click restore");
        Assert.True(shown("messageDialog"));
        run("click ok");
        Assert.False(shown("messageDialog"));
    }

    [Fact]
    public void WatchedVideoPaysTheReward()
    {
        // The short wait lets the video status turn ready before the button is clicked.
        run("wait 0.1");
        Assert.Equal("Video Ready", text("videoStatus"));
        run("click freeMoney");
        Assert.Contains("[adcolony] video shown", output.ToString());
        Assert.Equal(200, PlayerPrefs.GetInt("money"));
        Assert.Equal("200", text("moneyText"));
        Assert.StartsWith("Congratulations! You got 100 free money!", text("message"));
    }

    [Fact]
    public void VideoRewardOnlyOnceAnHour()
    {
        run("click freeMoney", "wait 3");
        Assert.Equal("Waiting...", text("videoStatus"));
        // A second click while waiting pays nothing, so money stays at 200.
        run("click freeMoney");
        Assert.Equal(200, PlayerPrefs.GetInt("money"));
        // Moving the last watch time back 3601, just over an hour in seconds, makes the next
        // status check report the video ready again.
        PlayerPrefs.SetInt("lastVideoWatchedTime", now() - 3601);
        run("wait 3");
        Assert.Equal("Video Ready", text("videoStatus"));
    }
}
