/*
 * Checks ActionManager's scoring and scheduling, each test starting from a fresh game scene. Set
 * writes RunTimeData directly rather than through AddDataValue, so the on-screen stats are not
 * refreshed, and NextDay clicks the day button as a player would.
 */
using Xunit;
using static ActionManager.ACTION_TYPE;

/// <summary>
/// The scoring and scheduling rules the jobs rest on, one path each.
/// </summary>
public class RuleTests
{
    private static void Set(GameData.DATA_TYPE Type, float Value)
    {
        GameManager.Instance.RunTimeData[(int)Type].Value = Value;
    }

    private static void NextDay()
    {
        Example.Click("GameManager HandleNextDay");
    }

    [Theory]
    [InlineData(0, 0, 8, 100, 800, GameManager.ENDING_TYPE.SUCCESS)]
    [InlineData(1, 0, 8, 100, 800, GameManager.ENDING_TYPE.BANKRUPT)]
    [InlineData(1, 1, 8, 100, 1500, GameManager.ENDING_TYPE.FAIL)]
    [InlineData(1, 1, 8, 30, 1200, GameManager.ENDING_TYPE.PERFECT)]
    [InlineData(1, 1, 8, 50, 1000, GameManager.ENDING_TYPE.CONTROVERSIAL)]
    [InlineData(1, 1, 8, 40, 1000, GameManager.ENDING_TYPE.COMMON)]
    public void EndingsAreCheckedInOrder(float Heat, float Money, float Days, float Anger, float Fans, GameManager.ENDING_TYPE Ending)
    {
        // Row order shows the priority: heat 0 with money 0 gives SUCCESS, so heat is checked
        // before money, and anger 100 with fans 1500 still gives FAIL.
        Example.Load(1);
        Set(GameData.DATA_TYPE.HEAT, Heat);
        Set(GameData.DATA_TYPE.MONEY, Money);
        Set(GameData.DATA_TYPE.DAYS, Days);
        Set(GameData.DATA_TYPE.ANGRY_LEVEL, Anger);
        Set(GameData.DATA_TYPE.FANS, Fans);

        Assert.True(ActionManager.Instance.CheckGameEnds());
        Assert.Equal(Ending, GameManager.Instance.EndingResult);
        // On day 7 only the heat and money rows still end the game; the other endings need more
        // days.
        Set(GameData.DATA_TYPE.DAYS, 7);
        Assert.Equal(Heat <= 0 || Money <= 0, ActionManager.Instance.CheckGameEnds());
    }

    [Fact]
    public void FansModifierIsNotAppliedToAGain()
    {
        Example.Load(1);
        Example.Click("ActionManager HandleActionMade 0");
        Example.Click("ActionManager HandleActionMade 13");
        NextDay();

        // Press conference +100, donation +200, drift -8: a gain, so the donation's 0.5 stays unused.
        Assert.Equal(1292, GameManager.Instance.GetCurrentValue(GameData.DATA_TYPE.FANS));
    }

    [Fact]
    public void UnusedPointIsSilenceAndASecondSilenceEndsTheContract()
    {
        Example.Load(1);
        // No action is taken on day one, so the unspent point counts as keeping silent.
        NextDay();
        Assert.Contains("[StatementsText] " + SelfStatementManager.Instance.Statements[(int)KEEP_SILENT], Example.Screen());
        Assert.DoesNotContain(CONTRACT_TERMINATION, ActionManager.Instance.ActionMadeToday);

        // Anger below 70, so only the second silence can bring the termination.
        Set(GameData.DATA_TYPE.ANGRY_LEVEL, 40);
        NextDay();
        Assert.Contains(CONTRACT_TERMINATION, ActionManager.Instance.ActionMadeToday);
        Assert.Contains("[Prompt] " + PromptManager.Instance.Prompts[(int)CONTRACT_TERMINATION], Example.Screen());
    }

    [Fact]
    public void ApologyBringsALeakTheNextDayAndOnlyOnce()
    {
        Example.Load(1);
        Example.Click("ActionManager HandleActionMade 4");
        // The apology's leak lands among the next day's actions.
        NextDay();
        Assert.Contains(DOUBLE_EXPOSURE, ActionManager.Instance.ActionMadeToday);

        Example.Click("ActionManager HandleActionMade 4");
        // A second apology brings no second leak, yet the News board still shows the first leak's
        // headline.
        NextDay();
        Assert.DoesNotContain(DOUBLE_EXPOSURE, ActionManager.Instance.ActionMadeToday);
        Assert.Contains("[NewsName] " + NewsManager.Instance.Headlines[(int)DOUBLE_EXPOSURE], Example.Screen());
    }

    [Fact]
    public void LegalLetterAfterAnInterviewIsWorseAndBringsALeak()
    {
        Example.Load(1);
        // Interview on day one and legal letter on day two; heat is read after the second night.
        Example.Click("ActionManager HandleActionMade 14");
        NextDay();
        Example.Click("ActionManager HandleActionMade 12");
        NextDay();

        // Heat 50 + 10 (not + 20) - 15.
        Assert.Equal(45, GameManager.Instance.GetCurrentValue(GameData.DATA_TYPE.HEAT));
        Assert.Contains(DOUBLE_EXPOSURE, ActionManager.Instance.ActionMadeToday);
    }

    [Fact]
    public void AngerOfAHundredMakesEveryBoardNegative()
    {
        Example.Load(1);
        // Anger is set after the day-one boards were drawn, so only the next night's boards are
        // checked.
        Set(GameData.DATA_TYPE.ANGRY_LEVEL, 100);
        NextDay();

        for (int i = 0; i < 3; i++)
        {
            Assert.Contains(JobTests.Board(i).CommentText.text, CommentsManager.Instance.NegativeComments);
        }
    }
}
