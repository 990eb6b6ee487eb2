/*
 * End-to-end checks of the game scene as Example builds it: each test calls Example.Load to start
 * fresh, then sends clicks with Example.Click and reads Example.Screen lines or the managers'
 * fields. The static Objects list and the managers' Instance fields are shared across tests, so
 * the assembly attribute turns off parallel runs, and each fresh Load destroys the last test's
 * objects so their Instance fields are taken over.
 */
using System.Linq;
using System.Collections.Generic;
using Xunit;
using static ActionManager.ACTION_TYPE;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test per job, clicking the game scene as the example builds it and reading its screen.
/// </summary>
public class JobTests
{
    /// <summary>
    /// Compared with whole screen lines, so the wording must match the shown prompt exactly.
    /// </summary>
    private const string Refused = "[Prompt] Actions can only be taken once a day; one has already been taken.";
    private const string RepeatRefused = "[Prompt] This option can not be made, because it has been made today.";

    /// <summary>
    /// Index 0 to 2 picks Comments1 to Comments3, in the order BuildGame creates them.
    /// </summary>
    public static Comments Board(int Index)
    {
        return CommentsManager.Instance.CommentsObj[Index].GetComponent<Comments>();
    }

    [Fact]
    public void StartOpensDayOne()
    {
        Example.Load(0);
        // LoadNextLevel changes the active scene index, so Click loads scene 1 and the day-one
        // screen appears.
        Example.Click("GameLevelManager LoadNextLevel");

        List<string> Screen = Example.Screen();
        Assert.Contains("[Transition] Day 1", Screen);
        Assert.Contains(Screen, Line => Line.StartsWith("[StatementsText] Dear friends,\nThank you"));
        // Stats print with float ToString, so 1000.0 shows as 1000.
        foreach (string Stat in new[] { "[Heat] 50", "[Anger] 60", "[Fans] 1000", "[Day] 1", "[Money] 1000" })
        {
            Assert.Contains(Stat, Screen);
        }
        for (int i = 0; i < 3; i++)
        {
            Assert.Contains(Board(i).CommentText.text, CommentsManager.Instance.PositiveComments.Concat(CommentsManager.Instance.NegativeComments));
        }
    }

    [Fact]
    public void ActionSpendsThePointAndASecondIsRefused()
    {
        Example.Load(1);
        Example.Click("ActionManager HandleActionMade 4");
        Assert.Contains("[Prompt] " + PromptManager.Instance.Prompts[4], Example.Screen());

        Example.Click("ActionManager HandleActionMade 14");
        Assert.Contains(Refused, Example.Screen());
        // Order matters here: DAILY comes before the one action taken, and the refused interview
        // (14) is not recorded.
        Assert.Equal(new[] { DAILY, DECLARATION_PUBLIC_APPOLOGIZE }, ActionManager.Instance.ActionMadeToday);
    }

    [Fact]
    public void BenefitCostsNoPointAndARepeatIsRefused()
    {
        Example.Load(1);
        Example.Click("ActionManager HandleActionMade 2");
        Assert.Contains("[Prompt] " + PromptManager.Instance.Prompts[2], Example.Screen());

        Example.Click("ActionManager HandleActionMade 2");
        Assert.Contains(RepeatRefused, Example.Screen());
        // The spam purchase (2) leaves the day's single point unspent, both before and after the
        // refused repeat.
        Assert.Equal(1, ActionManager.Instance.ActionPointRemain);
    }

    [Fact]
    public void EndOfDayScoresDonationSilenceAndDriftAgainstTheMorningStats()
    {
        Example.Load(1);
        Example.Click("ActionManager HandleActionMade 0");
        Example.Click("GameManager HandleNextDay");

        // Silence: anger +20, fans -400. Donation: anger -20, fans +200, money -500, drift anger
        // -10 and fans -13 from tonight on. Fans -213 are halved by the donation's modifier.
        List<string> Screen = Example.Screen();
        // Whole-line matches, so 893.5 also checks that the half survives float formatting.
        foreach (string Stat in new[] { "[Heat] 35", "[Anger] 50", "[Fans] 893.5", "[Day] 2", "[Money] 600" })
        {
            Assert.Contains(Stat, Screen);
        }
    }

    [Fact]
    public void NextDayPostsStatementNewsAndANewCommentPage()
    {
        Example.Load(1);
        Example.Click("ActionManager HandleActionMade 0");
        Example.Click("ActionManager HandleActionMade 12");
        Example.Click("GameManager HandleNextDay");

        List<string> Screen = Example.Screen();
        Assert.Contains("[Transition] Day 2", Screen);
        // Day one's prompt does not carry over into day two.
        Assert.DoesNotContain(Screen, Line => Line.StartsWith("[Prompt]"));
        Assert.Contains("[StatementsText] " + SelfStatementManager.Instance.Statements[12], Screen);
        Assert.Contains("[NewsName] " + NewsManager.Instance.Headlines[12], Screen);
        Example.Click("News HandlePrevPage");
        // Each news item is its own page: one step back from the legal letter (12) shows the
        // donation's (0).
        Assert.Contains("[NewsName] " + NewsManager.Instance.Headlines[0], Example.Screen());
        for (int i = 0; i < 3; i++)
        {
            Assert.Equal(1, Board(i).Index);
        }
    }

    [Fact]
    public void PagingMovesAllBoardsTogetherAndStopsAtTheEnds()
    {
        Example.Load(1);
        string DayOne = Board(0).CommentText.text + Board(1).CommentText.text + Board(2).CommentText.text;
        Example.Click("GameManager HandleNextDay");
        string DayTwo = Board(0).CommentText.text + Board(1).CommentText.text + Board(2).CommentText.text;

        Example.Click("CommentsManager HandlePrevPage");
        // The second PrevPage is already on the first page and changes nothing, which is why two
        // clicks still give day one.
        Example.Click("CommentsManager HandlePrevPage");
        Assert.Equal(DayOne, Board(0).CommentText.text + Board(1).CommentText.text + Board(2).CommentText.text);
        Example.Click("CommentsManager HandleNextPage");
        Example.Click("CommentsManager HandleNextPage");
        Assert.Equal(DayTwo, Board(0).CommentText.text + Board(1).CommentText.text + Board(2).CommentText.text);

        // The statement board pages on its own; going back shows day one's opening statement.
        Example.Click("Statements HandlePrevPage");
        Assert.Contains(Example.Screen(), Line => Line.StartsWith("[StatementsText] Dear friends,"));
    }

    [Fact]
    public void EndingIsShownAndNoNewDayOpens()
    {
        Example.Load(1);
        // EndingText starts null, because AddText sets no text, so the loop stops at the first
        // night that shows an ending, or after seven.
        for (int Night = 0; Night < 7 && GameManager.Instance.EndingText.text == null; Night++)
        {
            Example.Click("GameManager HandleNextDay");
        }

        List<string> Screen = Example.Screen();
        Assert.Contains("[Ending] " + GameManager.Instance.EndingResult, Screen);
        // When the game ends no new day opens, so the transition still shows the last day, one
        // below the DAYS stat.
        Assert.Contains("[Transition] Day " + (GameManager.Instance.GetCurrentValue(GameData.DATA_TYPE.DAYS) - 1), Screen);
    }
}
