/*
 * Load builds a scene's objects into the shared Objects list, then sends every object Awake and
 * only afterwards Start. Main loads the title scene and feeds each console line to Click, printing
 * the Screen lines after each line until input ends. Click sends one message to a named object
 * and, when that message changed the active scene index, calls Load to build the new scene; the
 * tests drive the same three methods.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Plays the Unity editor's part: builds and wires the title (0) and game (1) scenes with the texts
/// their inspectors would hold, sends Awake then Start, and turns each typed line into a click.
/// </summary>
public static class Example
{
    /// <summary>
    /// Shared by Load, Click and Screen; insertion order is the order of Awake, Start and the
    /// screen lines.
    /// </summary>
    public static List<GameObject> Objects = new List<GameObject>();

    public static void Main()
    {
        Load(0);
        string Line;
        // ReadLine gives null only at end of input; the screen is printed after every line, even
        // one that Click skipped.
        while ((Line = Console.ReadLine()) != null)
        {
            Click(Line);
            foreach (string Shown in Screen())
            {
                Console.WriteLine(Shown);
            }
        }
    }

    /// <summary>
    /// Loading destroys the last scene's objects, as Unity does.
    /// </summary>
    public static void Load(int Index)
    {
        // Recorded first, so GetActiveScene already gives the new index while the new objects
        // wake.
        SceneManager.LoadScene(Index);
        foreach (GameObject Old in Objects)
        {
            // Destroyed objects compare equal to null, so the managers' Awake checks of Instance
            // == null let the new scene's managers take over the Instance fields.
            UnityEngine.Object.Destroy(Old);
        }
        Objects.Clear();
        if (Index == 0)
        {
            Add("GameLevelManager").AddComponent<GameLevelManager>();
        }
        else
        {
            BuildGame();
        }
        // All Awakes run before any Start, as in Unity, so a Start can use Instance fields that
        // other objects' Awakes set.
        foreach (GameObject New in Objects)
        {
            New.SendMessage("Awake");
        }
        foreach (GameObject New in Objects)
        {
            New.SendMessage("Start");
        }
    }

    /// <summary>
    /// One click: "object name, method, optional int". A click that changes the active scene loads it.
    /// </summary>
    public static void Click(string Line)
    {
        // Example: "ActionManager HandleActionMade 4" gives target ActionManager, method
        // HandleActionMade and value 4; repeated spaces are dropped and words past the third are
        // ignored.
        string[] Parts = Line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Fewer than two words leaves Target null and the line skipped; among objects sharing a
        // name, the first one added wins.
        GameObject Target = Parts.Length < 2 ? null : Objects.Find(Obj => Obj.name == Parts[0]);
        int Value = 0;
        // A third word that is not an int also skips the line; a two-word line sends no argument.
        if (Target == null || (Parts.Length > 2 && !int.TryParse(Parts[2], out Value)))
        {
            Console.WriteLine("Skipped, no object, method or int to click in: " + Line);
            return;
        }
        // Read before sending, so a message that loads a scene, such as GameLevelManager
        // LoadNextLevel in the tests, is caught below and that scene gets built.
        int Scene = SceneManager.GetActiveScene().buildIndex;
        if (Parts.Length > 2)
        {
            Target.SendMessage(Parts[1], Value);
        }
        else
        {
            Target.SendMessage(Parts[1]);
        }
        if (SceneManager.GetActiveScene().buildIndex != Scene)
        {
            Load(SceneManager.GetActiveScene().buildIndex);
        }
    }

    /// <summary>
    /// Every non-empty Text, as "[object name] text".
    /// </summary>
    public static List<string> Screen()
    {
        List<string> Shown = new List<string>();
        // Objects are read in the order they were added, and only the first Text of each; null or
        // empty text gives no line. Example: the Heat text holding 50 gives "[Heat] 50".
        foreach (GameObject Obj in Objects)
        {
            Text Label = Obj.GetComponent<Text>();
            if (Label != null && !string.IsNullOrEmpty(Label.text))
            {
                Shown.Add("[" + Obj.name + "] " + Label.text);
            }
        }
        return Shown;
    }

    /// <summary>
    /// Any object made without this would be neither destroyed, woken nor shown.
    /// </summary>
    private static GameObject Add(string Name)
    {
        GameObject Obj = new GameObject(Name);
        Objects.Add(Obj);
        return Obj;
    }

    private static Text AddText(string Name)
    {
        return Add(Name).AddComponent<Text>();
    }

    private static Comments AddBoard(string Name)
    {
        // A board is the Comments object plus Texts named Name + "Name" and Name + "Text": "News"
        // gives NewsName and NewsText, and clicks reach the board itself as "News HandlePrevPage".
        Comments Board = Add(Name).AddComponent<Comments>();
        Board.CommentorName = AddText(Name + "Name");
        Board.CommentText = AddText(Name + "Text");
        return Board;
    }

    private static void BuildGame()
    {
        TransitionManager Transition = Add("TransitionManager").AddComponent<TransitionManager>();
        Transition.TransitionText = AddText("Transition");

        GameManager Game = Add("GameManager").AddComponent<GameManager>();
        // The order follows DATA_TYPE, since GameManager writes each stat into DataTexts at its
        // enum value.
        Game.DataTexts = new Text[] { AddText("Heat"), AddText("Anger"), AddText("Fans"), AddText("Day"), AddText("Money") };
        Game.EndingText = AddText("Ending");

        Add("ActionManager").AddComponent<ActionManager>();

        // Every text below is indexed by ActionManager.ACTION_TYPE.
        PromptManager Prompt = Add("PromptManager").AddComponent<PromptManager>();
        Prompt.PromptText = AddText("Prompt");
        // The empty entry at index 3 leaves the prompt blank, so Screen shows no Prompt line for
        // it.
        Prompt.Prompts = new string[] {
            "You donate to charity.", "You hire a team to control the comments.", "You buy spam accounts to post for you.", "",
            "You post a public apology.", "You post a confident declaration.", "You post an angry declaration.",
            "You post a gentle declaration.", "You post a joking declaration.", "You post an indirect declaration.",
            "You post about something else.", "You keep silent.", "You send a legal letter.",
            "You hold a press conference.", "You give an interview.", "A second leak is out!", "A brand ends its contract with you!" };

        SelfStatementManager Statement = Add("SelfStatementManager").AddComponent<SelfStatementManager>();
        Statement.SelfStatementBoard = AddBoard("Statements");
        Statement.StarName = "The Star";
        Statement.Statements = new string[] {
            "", "", "", "",
            "I am deeply sorry to everyone I have let down.", "I have done nothing wrong, and the truth will show it.",
            "These lies are outrageous. Stop spreading rumours!", "I understand your worries. Please give me time.",
            "At least the rumours got my name trending!", "Some people will say anything. I stay true to my music.",
            "Rehearsals are going great. See you at NIGHT of LIGHT!", "(no post today)",
            "My lawyers have written to those spreading false stories.", "Thank you all for coming to today's press conference.",
            "My interview is out today. Thank you for hearing my side.", "", "" };

        NewsManager News = Add("NewsManager").AddComponent<NewsManager>();
        News.NewsBoard = AddBoard("News");
        // Only four of the 17 slots get text; the rest stay null, and NewsManager passes them on
        // to the board as they are.
        News.Headlines = new string[17];
        News.Stories = new string[17];
        News.Headlines[(int)ActionManager.ACTION_TYPE.DONATION] = "Star donates to charity";
        News.Stories[(int)ActionManager.ACTION_TYPE.DONATION] = "The star has made a large gift to a children's charity.";
        News.Headlines[(int)ActionManager.ACTION_TYPE.LEGAL_LETTER] = "Star sends legal letter";
        News.Stories[(int)ActionManager.ACTION_TYPE.LEGAL_LETTER] = "The star's lawyers have warned the accounts behind the scandal.";
        News.Headlines[(int)ActionManager.ACTION_TYPE.DOUBLE_EXPOSURE] = "New leak deepens scandal";
        News.Stories[(int)ActionManager.ACTION_TYPE.DOUBLE_EXPOSURE] = "A second source has come forward with new claims.";
        News.Headlines[(int)ActionManager.ACTION_TYPE.CONTRACT_TERMINATION] = "Brand drops the star";
        News.Stories[(int)ActionManager.ACTION_TYPE.CONTRACT_TERMINATION] = "A sponsor has ended its contract before the concert.";

        CommentsManager Comments = Add("CommentsManager").AddComponent<CommentsManager>();
        // The tests read these as CommentsObj 0 to 2 and check each board's text against the two
        // pools below.
        Comments.CommentsObj = new GameObject[] { AddBoard("Comments1").gameObject, AddBoard("Comments2").gameObject, AddBoard("Comments3").gameObject };
        Comments.Names = new string[] { "Mia", "Leo", "Ava", "Sam" };
        Comments.PositiveComments = new string[] {
            "Still your fan, see you at the concert!", "Everyone makes mistakes. I believe in you.",
            "Can't wait for NIGHT of LIGHT!", "Leave the star alone and let the music talk." };
        Comments.NegativeComments = new string[] {
            "I want my ticket money back.", "How can anyone still defend this?", "Cancel the concert already.", "Unfollowed. So disappointing." };
    }
}
