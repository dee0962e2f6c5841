/*
 * Drives the example through Program's own entry points and checks the results by reading private
 * fields of GM and Request through reflection. Start feeds Main one line, the difficulty digit, so
 * Main presses that button and returns at end of input, leaving the scene loaded. Later input goes
 * straight to Press: Wait lets whole seconds pass, and Round waits out the request and then clicks
 * foods by their slot in the request. Capture redirects the console so the tests can check the
 * sounds and messages.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// Plays the example's scenes through its own input. The engine stand-in holds static state, so
/// these tests stay in one class and run one at a time.
/// </summary>
public class GameTests
{
    static object Get(object target, string field)
    {
        return target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
    }

    static void Start(int difficulty)
    {
        // Cleared so that a difficulty button that built no scene leaves gm null instead of the
        // previous test's GM.
        Program.gm = null;
        Console.SetIn(new StringReader(difficulty.ToString()));
        Program.Main();
    }

    static void Wait(int seconds)
    {
        // Each empty line runs ten frames of 0.1 s, so Wait(6) covers six seconds.
        for (int i = 0; i < seconds; i++)
        {
            Program.Press("");
        }
    }

    static GameObject[] Picks()
    {
        return (GameObject[])Get(Program.gm, "thePlayerInputList");
    }

    static GameObject[] Shown()
    {
        // ToArray copies the slot objects shown at this moment, so later checks still hold them
        // after a new request refills the slots.
        return ((GameObject[])Get(Get(Program.gm, "theRequest"), "requestPos")).ToArray();
    }

    static FoodClicked[] Foods()
    {
        return (FoodClicked[])Get(Program.gm, "theFoodObject");
    }

    /// <summary>
    /// Lets the request hide, then clicks its foods in the given order.
    /// </summary>
    static GameObject[] Round(params int[] order)
    {
        // Six seconds is longer than the longest rememberTime, which is 5 at difficulty 1.
        Wait(6);
        GameObject[] requested = ((GameObject[])Get(Program.gm, "theRequestList")).ToArray();
        foreach (int i in order)
        {
            // Round(1, 0, 2) clicks the food of slot 1 first, then slot 0, then slot 2.
            Program.Press(requested[i].name);
        }
        return requested;
    }

    static StringWriter Capture()
    {
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        return output;
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    [InlineData(4)]
    public void EachButtonOpensItsDifficultyScene(int difficulty)
    {
        Start(difficulty);
        // Difficulty d gives rememberTime 6 - d, so matching values show that each button built
        // its own index.
        Assert.Equal(6f - difficulty, (float)Get(Program.gm, "rememberTime"));
    }

    [Fact]
    public void RequestShowsThreeDifferentFoodsThenHidesAndFoodsBecomeClickable()
    {
        Start(2);
        GameObject[] requested = (GameObject[])Get(Get(Program.gm, "theRequest"), "requestFood");
        GameObject[] foodList = (GameObject[])Get(Get(Program.gm, "theRequest"), "foodList");
        GameObject[] shown = Shown();
        Assert.Equal(3, requested.Distinct().Count());
        for (int i = 0; i < 3; i++)
        {
            Assert.Contains(requested[i], foodList);
            Assert.Equal(requested[i].name + "(Clone)", shown[i].name);
            Assert.Equal(new Vector3(i, 2, 0), shown[i].transform.position);
        }
        // At difficulty 2 rememberTime is 4: after three seconds the request still shows and no
        // food can be clicked, and after the fourth second both states flip.
        Wait(3);
        Assert.All(shown, food => Assert.True(food.activeSelf));
        Assert.All(Foods(), food => Assert.False(food.ableToClick));
        Wait(1);
        Assert.All(shown, food => Assert.False(food.activeSelf));
        Assert.All(Foods(), food => Assert.True(food.ableToClick));
    }

    [Fact]
    public void ClickWhileRequestShowsTakesNoPick()
    {
        Start(1);
        // The lower-case name still matches, but the click comes while the request shows.
        Program.Press("apple");
        Wait(1);
        Assert.All(Picks(), Assert.Null);
    }

    [Fact]
    public void RoundComparesPicksSlotBySlotThenClearsThemForANewRequest()
    {
        Start(1);
        StringWriter output = Capture();
        GameObject[] requested = Round(0, 1, 2);
        Assert.Equal(requested, Picks());
        Assert.All((GameObject[])Get(Program.gm, "tickCrossObject"), mark => Assert.Equal("Tick(Clone)", mark.name));
        // One correct round at difficulty 1 earns coinForThisStage, which is 10.
        Assert.Equal(10, (int)Get(Program.gm, "coinGained"));
        Assert.Contains("RightAnswer plays", output.ToString());
        GameObject[] shown = Shown();
        Wait(6);
        Assert.All(Picks(), Assert.Null);
        Assert.All(shown, food => Assert.False(food.activeSelf));
        Assert.All(Shown(), food => Assert.True(food.activeSelf && !shown.Contains(food)));

        Round(1, 0, 2);
        // Swapping the first two clicks puts a wrong food in slots 0 and 1 and the right one in
        // slot 2, and the coin total stays at 10.
        Assert.Equal(new[] { "Cross(Clone)", "Cross(Clone)", "Tick(Clone)" },
            ((GameObject[])Get(Program.gm, "tickCrossObject")).Select(mark => mark.name));
        Assert.Equal(10, (int)Get(Program.gm, "coinGained"));
        Assert.Contains("WrongAnswer plays", output.ToString());
    }

    [Fact]
    public void SameFoodClickedAgainFillsOneSlotOnly()
    {
        Start(1);
        Wait(6);
        Program.Press("Apple");
        Wait(5);
        Assert.True(Foods()[0].ableToClick);
        Program.Press("Apple");
        Wait(1);
        // The slot holds the food's object from theFoodScript, not the table object, and the
        // repeated Apple leaves slot 1 empty.
        Assert.Same(((GameObject[])Get(Program.gm, "theFoodScript"))[0], Picks()[0]);
        Assert.Null(Picks()[1]);
    }

    [Fact]
    public void StageEndsAfterItsRounds()
    {
        Start(1);
        StringWriter output = Capture();
        Round(0, 1, 2);
        Wait(6);
        Round(0, 1, 2);
        Wait(6);
        Round(0, 1, 2);
        // Three rounds match gameStage 3, and 3 × 10 coins makes 30. After that the request stays
        // shown and clicks take no pick.
        Assert.Contains("30 coins gained", output.ToString());
        Wait(12);
        Assert.All(Shown(), food => Assert.True(food.activeSelf));
        Program.Press("apple");
        Wait(1);
        Assert.All(Picks(), Assert.Null);
    }
}
