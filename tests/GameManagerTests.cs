/*
 * Checks the game manager's end-of-game rules: a stat falling to zero ends the game, each attic
 * visit spends one of a day's three actions, and a finished day redraws the missions.
 */
using Xunit;

public class GameManagerTests : GameTest
{
    [Fact]
    public void ACleanlinessRewardGoesOnWhileAStatAtZeroEndsTheGame()
    {
        // Index 0 is the dishes scenario; completing it with true leaves every stat above zero.
        Manager.LevelComplete(ScenarioManager.Instance._scenarios[0], true);
        Assert.DoesNotContain("Death by metric", Log.ToString());

        // Noise starts at 2, so -2 takes it to zero.
        Manager.ChangeStat(Metrics.Noise, -2);
        Assert.Contains("Death by metric #Noise", Log.ToString());
    }

    [Fact]
    public void ADaysEndDrawsTheMissionsAgain()
    {
        Level("Kitchen");
        var dishes = ScenarioManager.Instance.LoadedScenario;
        Assert.DoesNotContain(dishes, ScenarioManager.Instance.LiveMissionCache);

        // Level already made one attic visit, so these two complete the day's three.
        ToAttic();
        ToAttic();
        Assert.Contains(dishes, ScenarioManager.Instance.LiveMissionCache);
    }

    [Fact]
    public void ThreeVisitsSpendADayAndTheSeventhDaysLastActionEndsTheGame()
    {
        for (int visit = 1; visit <= 3; visit++) ToAttic();
        Assert.Equal((6, 3), (Manager.DaysLeft, Manager.ActionsLeftToday));
        ToAttic();
        Assert.Equal((6, 2), (Manager.DaysLeft, Manager.ActionsLeftToday));

        // Seven days of three actions is 21 visits: after 20, one day is left with one action, and
        // the 21st visit ends the last day.
        for (int visit = 5; visit <= 20; visit++) ToAttic();
        Assert.Equal(1, Manager.DaysLeft);
        Assert.DoesNotContain("Death by metric", Log.ToString());
        ToAttic();
        Assert.Equal(0, Manager.DaysLeft);
        Assert.Contains("Death by metric #", Log.ToString());
    }
}
