/*
 * Runs the daily turn loop. Actions are queued into ActionMadeToday through HandleActionMade.
 * HandleEndOfDay turns each queued action into stat deltas with GetActionResult, sums them, scales
 * a net fan loss by FansModifier, applies the total to GameManager's run-time data and then asks
 * CheckGameEnds for an ending. HandleNewDay moves the day's actions into the lifetime history,
 * sends statements and news for them, resets the action point and modifier, and fires any double
 * exposure or contract termination that evaluation left pending. Some actions also permanently
 * change DailyModification, the per-day drift applied through the DAILY entry, so their effect
 * repeats on every later day.
 */
using System.Collections.Generic;
using UnityEngine;

public class ActionManager : MonoBehaviour
{
    /// <summary>
    /// Singleton reference set by the first instance to wake; later instances leave it unchanged.
    /// </summary>
    public static ActionManager Instance;
    /// <summary>
    /// Order matters: the code compares their values. Values above DAILY and below DOUBLE_EXPOSURE
    /// are the declarations, silence and media. Those cost the single daily action point, get a
    /// self statement, and (except declarations and silence) skip the news. Inserting or moving a
    /// value changes which group it falls in.
    /// </summary>
    [System.Serializable] public enum ACTION_TYPE
    {
        //Benefit
        DONATION,
        BUY_FANS_COMMENT_CONTROL,
        BUY_FANS_SPAMMER,

        //Daily Trival
        DAILY,

        //Declartion
        DECLARATION_PUBLIC_APPOLOGIZE,
        DECLARATION_CONFIDENT,
        DECLARATION_ANGRY,
        DECLARATION_GENTLE,
        DECLARATION_JOKING,
        DECLARATION_INDIRECT,
        DECLARATION_KEEP_OFF_TOPIC,

        //Silent
        KEEP_SILENT,

        //Media
        LEGAL_LETTER,
        PRESS_CONFERENCE,
        INTERVIEW,

        //Negative
        DOUBLE_EXPOSURE,
        CONTRACT_TERMINATION
    }
    /// <summary>
    /// Actions queued for the current day. HandleNewDay starts it with DAILY, so DAILY sits at
    /// index 0 and, because HandleEndOfDay walks backwards, is evaluated last.
    /// </summary>
    public List<ACTION_TYPE> ActionMadeToday;
    /// <summary>
    /// Lifetime history read by GetActionMadeCountInHistory. It only grows in HandleNewDay, so an
    /// action made today is not counted until the next day starts. DAILY is never stored here.
    /// </summary>
    public List<ACTION_TYPE> ActionMadeFromDayOne;
    /// <summary>
    /// Multiplier applied to the day's fan total only when that total is negative. It is reset to 1
    /// each new day and lowered by donation, comment control and legal letter.
    /// </summary>
    public float FansModifier;
    /// <summary>
    /// Set to 1 each new day; only actions between DAILY and DOUBLE_EXPOSURE spend it.
    /// </summary>
    public int ActionPointRemain;

    /// <summary>
    /// Per-day stat drift indexed by DATA_TYPE value and returned as the DAILY action's result.
    /// Changes made through HandleDailyModificationChange are never undone, so they apply on every
    /// later day.
    /// </summary>
    private GameData.DATA_PAIR[] DailyModification;
    /// <summary>
    /// Raised during evaluation and consumed at the start of the next day by HandleNewDay.
    /// </summary>
    private bool HasDoubleExposurePending;
    private bool HasContractTerminationPending;
    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }

        ActionMadeToday = new List<ACTION_TYPE>();
        ActionMadeFromDayOne = new List<ACTION_TYPE>();
        HasDoubleExposurePending = false;
        HasContractTerminationPending = false;
    }

    /// <summary>
    /// Records the actions left in ActionMadeToday, then opens a fresh day with one action point, a
    /// neutral fan modifier and DAILY queued.
    /// </summary>
    public void HandleNewDay()
    {
        PromptManager.Instance.HidePrompt();
        // The DAYS value is truncated to an int for the transition display.
        TransitionManager.Instance.ShowTransition((int)GameManager.Instance.RunTimeData[(int)GameData.DATA_TYPE.DAYS].Value);
        // On day 1 the opening statement is posted before any recorded action's statement.
        if (GameManager.Instance.GetCurrentValue(GameData.DATA_TYPE.DAYS) == 1)
        {
            SelfStatementManager.Instance.HandleConfigSelfStatement("Dear friends,\nThank you for your continuous support and companionship! I am thrilled to announce that I will be presenting an electrifying night of music, NIGHT of LIGHT, on February 15, 2024, at 7:00 PM at the City Music Hall. Your support means the world to me, and I look forward to gathering with you at the NIGHT of LIGHT concert! Let's create beautiful memories together and immerse ourselves in the enchanting world of music!");
        }
        //Deal with legacies
        for (int i = 0; i < ActionMadeToday.Count; i++)
        {
            // DAILY is skipped, so it never enters history and never triggers statements or news.
            if (ActionMadeToday[i] != ACTION_TYPE.DAILY)
            {
                ActionMadeFromDayOne.Add(ActionMadeToday[i]);
                //self statement manager
                if (ActionMadeToday[i] > ACTION_TYPE.DAILY && ActionMadeToday[i] < ACTION_TYPE.DOUBLE_EXPOSURE)
                {
                    SelfStatementManager.Instance.HandleConfigSelfStatement(ActionMadeToday[i]);
                }
                //NewsCanvas
                if (ActionMadeToday[i] == ACTION_TYPE.DONATION || ActionMadeToday[i] == ACTION_TYPE.LEGAL_LETTER || ActionMadeToday[i] > ACTION_TYPE.INTERVIEW)
                {
                    NewsManager.Instance.HandleNewsAdded(ActionMadeToday[i]);
                }
            }
        }
        // The list is cleared only after the loop has recorded it. DAILY is re-added straight away
        // so it becomes index 0 of the new day.
        ActionMadeToday.Clear();
        ActionPointRemain = 1;
        ActionMadeToday.Add(ACTION_TYPE.DAILY);
        FansModifier = 1;

        // Pending events fire after the reset, so their actions land in the new day's list behind
        // DAILY. Because they sit outside the point-costing range, they do not use the day's
        // action point, and the cleared list lets them pass the once-per-day check.
        if (HasDoubleExposurePending == true)
        {
            HandleDoubleExposureEvent();
            HasDoubleExposurePending = false;
        }
        if (HasContractTerminationPending == true)
        {
            // Unlike double exposure, contract termination has no once-per-game guard, so it can
            // recur on any day its flag is raised.
            HandleContractTermination();
            HasContractTerminationPending = false;
        }
    }

    /// <summary>
    /// Casts straight to ACTION_TYPE, so the number is the enum position: 0 is DONATION, 3 is DAILY
    /// and 11 is KEEP_SILENT.
    /// </summary>
    public void HandleActionMade(int type)
    {
        HandleActionMade((ACTION_TYPE)type);
    }

    /// <summary>
    /// Scans today's list only; history is not consulted.
    /// </summary>
    public bool GetIfActionHasMadeToday(ACTION_TYPE Type)
    {
        for (int i = 0; i < ActionMadeToday.Count; i++)
        {
            if (ActionMadeToday[i] == Type)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Counts occurrences in the lifetime history, which leaves out today's actions until
    /// HandleNewDay records them.
    /// </summary>
    public int GetActionMadeCountInHistory(ACTION_TYPE Type)
    {
        int count = 0;
        for (int i = 0; i < ActionMadeFromDayOne.Count; i++)
        {
            if (ActionMadeFromDayOne[i] == Type)
            {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// Queues an action for today after checking that it is allowed. A refused action shows a
    /// prompt and is not queued.
    /// </summary>
    public void HandleActionMade(ACTION_TYPE type)
    {
        // Declarations, silence and media share the single daily point. With ActionPointRemain at
        // 1, the first passes and sets it to 0, and a second is refused.
        if (type > ACTION_TYPE.DAILY && type < ACTION_TYPE.DOUBLE_EXPOSURE)
        {
            if (ActionPointRemain <= 0)
            {
                print("Event " + type.ToString() + " cannot be made, because action point is 0");
                PromptManager.Instance.PopPrompt("Actions can only be taken once a day; one has already been taken.");
                return;
            }
            else
            {
                ActionPointRemain -= 1;
            }
        }
        else if (type != ACTION_TYPE.DAILY &&
                GetIfActionHasMadeToday(type)
                )
        {
            // Reached for benefit or negative actions already queued today. These cost no point,
            // but each type may be queued only once per day. DAILY skips both checks and can
            // always be queued.
            print("Event " + type.ToString() + " cannot be made, because it has been made today");
            PromptManager.Instance.PopPrompt("This option can not be made, because it has been made today.");
            return;
        }
        print("Event " + type.ToString() + " is made");
        // The prompt is shown only for accepted actions, before the action joins the list.
        PromptManager.Instance.PopPrompt(type);
        ActionMadeToday.Add(type);
    }

    /// <summary>
    /// Checks run in a fixed order, and the first match decides the ending written to
    /// GameManager.EndingResult. Heat at or below 0 wins before money is looked at, and either can
    /// end the game on any day; the other endings are judged only from day 8.
    /// </summary>
    public bool CheckGameEnds()
    {
        if (GameManager.Instance.GetCurrentValue(GameData.DATA_TYPE.HEAT) <= 0)
        {
            GameManager.Instance.EndingResult = GameManager.ENDING_TYPE.SUCCESS;
            return true;
        }
        if (GameManager.Instance.GetCurrentValue(GameData.DATA_TYPE.MONEY) <= 0)
        {
            print("结局判定可以触发");
            GameManager.Instance.EndingResult = GameManager.ENDING_TYPE.BANKRUPT;
            return true;
        }
        if (GameManager.Instance.GetCurrentValue(GameData.DATA_TYPE.DAYS) >= 8)
        {
            // Fail is tested first, so anger 20 with 700 fans ends as FAIL even though that anger
            // alone would qualify for PERFECT.
            if (GameManager.Instance.GetCurrentValue(GameData.DATA_TYPE.ANGRY_LEVEL)>= 100 || GameManager.Instance.GetCurrentValue(GameData.DATA_TYPE.FANS) <= 800)
            {
                GameManager.Instance.EndingResult = GameManager.ENDING_TYPE.FAIL;
                return true;
            }
            else if (GameManager.Instance.GetCurrentValue(GameData.DATA_TYPE.ANGRY_LEVEL) <= 30 || GameManager.Instance.GetCurrentValue(GameData.DATA_TYPE.FANS) >= 1500)
            {
                // Reached only with anger below 100 and fans above 800. Either low anger or at
                // least 1500 fans is enough here.
                GameManager.Instance.EndingResult = GameManager.ENDING_TYPE.PERFECT;
                return true;
            }
            else if (GameManager.Instance.GetCurrentValue(GameData.DATA_TYPE.ANGRY_LEVEL) >= 50 && GameManager.Instance.GetCurrentValue(GameData.DATA_TYPE.ANGRY_LEVEL) <= 100 || GameManager.Instance.GetCurrentValue(GameData.DATA_TYPE.FANS) >= 1200)
            {
                // Because && binds tighter than ||, this means anger between 50 and 100, or at
                // least 1200 fans. With anger 40 and 1000 fans neither holds, so the result is
                // COMMON.
                GameManager.Instance.EndingResult = GameManager.ENDING_TYPE.CONTROVERSIAL;
                return true;
            }
            else
            {
                // COMMON catches the rest, so from day 8 on this method always reports an ending.
                GameManager.Instance.EndingResult = GameManager.ENDING_TYPE.COMMON;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Evaluates every queued action, sums the deltas into one five-entry array, applies that array
    /// to the run-time data and returns whether the game has ended.
    /// </summary>
    public bool HandleEndOfDay()
    {
        print("----------------------------Start calculating result----------------------------");
        ///Calculate results
        GameData.DATA_PAIR[] result = new GameData.DATA_PAIR[5];
        // Entry i holds DATA_TYPE i, which is what lets later code index result by (int)DATA_TYPE
        // for the five types used here.
        for (int i = 0; i < 5; i++)
        {
            result[i].Type = (GameData.DATA_TYPE)i;
            result[i].Value = 0;
        }
        // An unspent point means no declaration, silence or media action was taken. Silence is
        // then assumed and evaluated like a chosen KEEP_SILENT.
        if (ActionPointRemain == 1)
        {
            ActionMadeToday.Add(ACTION_TYPE.KEEP_SILENT);
        }

        // Walks backwards, so DAILY at index 0 is evaluated last and its result already includes
        // any DailyModification changes made by today's other actions. An action appended during
        // evaluation lands past i and is not evaluated in this pass.
        for (int i = ActionMadeToday.Count - 1; i >= 0; i--)
        {
            print("Evaluating Event: " + ActionMadeToday[i].ToString() + " start");
            // Besides returning deltas, GetActionResult can change FansModifier, DailyModification
            // and the pending flags.
            GameData.DATA_PAIR[] tempResult = GetActionResult(ActionMadeToday[i]);
            for (int j = 0; j < tempResult.Length; j++)
            {
                GameManager.Instance.AddDataValue(result, tempResult[j].Type, tempResult[j].Value, false);
                print("result: (" + j + ")Type: " + tempResult[j].Type.ToString() + " Value: " + tempResult[j].Value.ToString());
            }
            print("Evaluating Event: " + ActionMadeToday[i].ToString() + " End");
        }

        //Calculate Modifier
        if (result[(int)GameData.DATA_TYPE.FANS].Value < 0)
        {
            // Only a net fan loss is scaled, using the modifier left by the last evaluated action
            // that set one. For example, a total of -300 with a donation's 0.5 becomes -150; a net
            // gain is left untouched.
            result[(int)GameData.DATA_TYPE.FANS].Value *= FansModifier;
        }
        for (int i = result.Length -1; i >= 0; i--)
        {
            // The summed deltas reach the live run-time data only after every action is evaluated,
            // so each action read the same start-of-day values through GetCurrentValue.
            GameManager.Instance.AddDataValue(GameManager.Instance.RunTimeData, result[i].Type, result[i].Value, true);
            print("Today Final Result: (" + i + ")Type: " + result[i].Type.ToString() + " Value: " + result[i].Value.ToString());
        }

        print("----------------------------Calculating ends!----------------------------");
        //check game ends
        return CheckGameEnds();
    }

    /// <summary>
    /// Returns per-stat deltas for one action, computed from the current stats; the values are
    /// added to running totals, not assigned. Several cases also change FansModifier,
    /// DailyModification or the pending flags, so calling this has effects beyond the returned
    /// array.
    /// </summary>
    public GameData.DATA_PAIR[] GetActionResult(ACTION_TYPE type)
    {
        GameData.DATA_PAIR[] result = new GameData.DATA_PAIR[5];
        for (int i = 0; i < 5; i++)
        {
            result[i].Type = (GameData.DATA_TYPE)i;
            result[i].Value = 0;
        }
        switch (type)
        {
            case ACTION_TYPE.DONATION:
                result[(int)GameData.DATA_TYPE.ANGRY_LEVEL].Value = -20;
                result[(int)GameData.DATA_TYPE.FANS].Value = 200;
                result[(int)GameData.DATA_TYPE.MONEY].Value = -500;
                // Donation also halves any net fan loss today and permanently shifts the daily
                // drift by -5 anger and +2 fans.
                FansModifier = 0.5f;
                HandleDailyModificationChange(GameData.DATA_TYPE.ANGRY_LEVEL, -5);
                HandleDailyModificationChange(GameData.DATA_TYPE.FANS, 2);
                return result;
            case ACTION_TYPE.BUY_FANS_COMMENT_CONTROL:
                result[(int)GameData.DATA_TYPE.HEAT].Value = -3;
                result[(int)GameData.DATA_TYPE.MONEY].Value = -50; //money related
                FansModifier = 0.8f;
                return result;
            case ACTION_TYPE.BUY_FANS_SPAMMER:
                result[(int)GameData.DATA_TYPE.HEAT].Value = -1;
                result[(int)GameData.DATA_TYPE.MONEY].Value = -50; //money related
                HandleDailyModificationChange(GameData.DATA_TYPE.FANS, 1);
                return result;
            case ACTION_TYPE.DAILY:
                // Returns the DailyModification field itself rather than a fresh array, so the
                // caller reads the accumulated drift.
                return DailyModification;
            case ACTION_TYPE.DECLARATION_PUBLIC_APPOLOGIZE:
            case ACTION_TYPE.DECLARATION_CONFIDENT:
            case ACTION_TYPE.DECLARATION_ANGRY:
                
                // Shared base for these three, traced with anger 50, heat 40 and 1000 fans: heat
                // +18, anger +24.9 (25 minus 0.1), fans -250. The inner switch then adjusts it per
                // declaration.
                result[(int)GameData.DATA_TYPE.HEAT].Value = (GameManager.Instance.GetCurrentValue(GameData.DATA_TYPE.ANGRY_LEVEL) +
                    GameManager.Instance.GetCurrentValue(GameData.DATA_TYPE.HEAT)) * 0.2f;
                result[(int)GameData.DATA_TYPE.ANGRY_LEVEL].Value = GameManager.Instance.GetCurrentValue(GameData.DATA_TYPE.ANGRY_LEVEL) * 0.5f -
                    GameManager.Instance.GetCurrentValue(GameData.DATA_TYPE.FANS) * 0.0001f;
                result[(int)GameData.DATA_TYPE.FANS].Value = GameManager.Instance.GetCurrentValue(GameData.DATA_TYPE.ANGRY_LEVEL) * (-5.0f);
                switch (type)
                {
                    case ACTION_TYPE.DECLARATION_PUBLIC_APPOLOGIZE:
                        // An apology queues a double exposure for the next day unless one is
                        // already in history.
                        if (GetActionMadeCountInHistory(ACTION_TYPE.DOUBLE_EXPOSURE) == 0)
                        {
                            HasDoubleExposurePending = true;
                        }
                        // Before day 4 the apology adds 10 heat; from day 4 it removes 5 heat and
                        // gains 10 fans. The trace above therefore gives heat +28 on day 2.
                        if (GameManager.Instance.GetCurrentValue(GameData.DATA_TYPE.DAYS) < 4)
                        {
                            result[(int)GameData.DATA_TYPE.HEAT].Value += 10;
                        }
                        else
                        {
                            result[(int)GameData.DATA_TYPE.HEAT].Value -= 5f;
                            result[(int)GameData.DATA_TYPE.FANS].Value += 10;
                        }
                        // Anger below 30 rewards 200 fans, and anger above 80 flags contract
                        // termination. Between 30 and 80 neither applies.
                        if (GameManager.Instance.GetCurrentValue(GameData.DATA_TYPE.ANGRY_LEVEL) < 30)
                        {
                            result[(int)GameData.DATA_TYPE.FANS].Value += 200;
                        }else if (GameManager.Instance.GetCurrentValue(GameData.DATA_TYPE.ANGRY_LEVEL) > 80)
                        {
                            HasContractTerminationPending = true;
                        }
                        break;
                    case ACTION_TYPE.DECLARATION_CONFIDENT:

                        result[(int)GameData.DATA_TYPE.ANGRY_LEVEL].Value += 5;
                        result[(int)GameData.DATA_TYPE.FANS].Value -= GameManager.Instance.GetCurrentValue(GameData.DATA_TYPE.ANGRY_LEVEL) * 2f;
                        result[(int)GameData.DATA_TYPE.MONEY].Value += 50; //money related
                        // Also queues comment control through HandleActionMade. As a benefit it
                        // costs no point, but it is refused if already queued today. When this
                        // runs inside HandleEndOfDay, the new entry is appended past the current
                        // index and is not evaluated in that pass.
                        HandleActionMade(ACTION_TYPE.BUY_FANS_COMMENT_CONTROL);
                        break;
                    case ACTION_TYPE.DECLARATION_ANGRY:
                        result[(int)GameData.DATA_TYPE.HEAT].Value += 10;
                        // Subtracts a fifth of the remaining headroom to 100; at anger 50 that
                        // takes 10 off the base anger delta.
                        result[(int)GameData.DATA_TYPE.ANGRY_LEVEL].Value -= (100 - GameManager.Instance.GetCurrentValue(GameData.DATA_TYPE.ANGRY_LEVEL)) * 0.2f;
                        result[(int)GameData.DATA_TYPE.FANS].Value += 10;
                        if (GameManager.Instance.GetCurrentValue(GameData.DATA_TYPE.DAYS) <= 2)
                        {
                            result[(int)GameData.DATA_TYPE.ANGRY_LEVEL].Value -= 10;
                        }
                        HandleDailyModificationChange(GameData.DATA_TYPE.FANS, 1);
                        print("粉丝出来洗地了！");
                        // An angry declaration always flags a double exposure, but
                        // HandleDoubleExposureEvent fires it only if none has happened yet.
                        HasDoubleExposurePending = true;
                        // With a double exposure already in history, the anger delta grows by half
                        // the current anger, which is 25 at anger 50.
                        if (GetActionMadeCountInHistory(ACTION_TYPE.DOUBLE_EXPOSURE) != 0)
                        {
                            result[(int)GameData.DATA_TYPE.ANGRY_LEVEL].Value += GameManager.Instance.GetCurrentValue(GameData.DATA_TYPE.ANGRY_LEVEL) * 0.5f;
                        }
                        break;
                }
                return result;
            case ACTION_TYPE.DECLARATION_GENTLE:
            case ACTION_TYPE.DECLARATION_JOKING:
                // Base for gentle and joking, traced with anger 50, heat 40 and 1000 fans: heat
                // +8, anger +20 (25 minus 5), fans -450.
                result[(int)GameData.DATA_TYPE.HEAT].Value = GameManager.Instance.GetCurrentValue(GameData.DATA_TYPE.HEAT) * 0.2f;
                result[(int)GameData.DATA_TYPE.ANGRY_LEVEL].Value = GameManager.Instance.GetCurrentValue(GameData.DATA_TYPE.ANGRY_LEVEL) * 0.5f -
                    GameManager.Instance.GetCurrentValue(GameData.DATA_TYPE.FANS) * 0.005f;
                result[(int)GameData.DATA_TYPE.FANS].Value = -(GameManager.Instance.GetCurrentValue(GameData.DATA_TYPE.ANGRY_LEVEL) + GameManager.Instance.GetCurrentValue(GameData.DATA_TYPE.HEAT)) * 5.0f;
                switch (type)
                {
                    case ACTION_TYPE.DECLARATION_GENTLE:
                        if (GameManager.Instance.GetCurrentValue(GameData.DATA_TYPE.ANGRY_LEVEL) > 60)
                        {
                            result[(int)GameData.DATA_TYPE.ANGRY_LEVEL].Value += 5;
                        }
                        // Any earlier gentle, joking, indirect or off-topic declaration in history
                        // makes a repeat cost more: at anger 50 it adds 5 anger and removes 75
                        // fans.
                        if (GetActionMadeCountInHistory(ACTION_TYPE.DECLARATION_GENTLE) + GetActionMadeCountInHistory(ACTION_TYPE.DECLARATION_JOKING) +
                            GetActionMadeCountInHistory(ACTION_TYPE.DECLARATION_INDIRECT) + GetActionMadeCountInHistory(ACTION_TYPE.DECLARATION_KEEP_OFF_TOPIC) > 0)
                        {
                            result[(int)GameData.DATA_TYPE.ANGRY_LEVEL].Value += GameManager.Instance.GetCurrentValue(GameData.DATA_TYPE.ANGRY_LEVEL) * 0.1f;
                            result[(int)GameData.DATA_TYPE.FANS].Value -= GameManager.Instance.GetCurrentValue(GameData.DATA_TYPE.ANGRY_LEVEL) * 1.5f;
                        }
                        break;
                    case ACTION_TYPE.DECLARATION_JOKING:
                        if (GameManager.Instance.GetCurrentValue(GameData.DATA_TYPE.ANGRY_LEVEL) > 50)
                        {
                            result[(int)GameData.DATA_TYPE.ANGRY_LEVEL].Value += 5;
                        }
                        // Same repeat test as gentle, but the fan cost is twice the anger, and
                        // above anger 70 a further 200 fans are lost.
                        if (GetActionMadeCountInHistory(ACTION_TYPE.DECLARATION_GENTLE) + GetActionMadeCountInHistory(ACTION_TYPE.DECLARATION_JOKING) +
                            GetActionMadeCountInHistory(ACTION_TYPE.DECLARATION_INDIRECT) + GetActionMadeCountInHistory(ACTION_TYPE.DECLARATION_KEEP_OFF_TOPIC) > 0)
                        {
                            result[(int)GameData.DATA_TYPE.ANGRY_LEVEL].Value += GameManager.Instance.GetCurrentValue(GameData.DATA_TYPE.ANGRY_LEVEL) * 0.1f;
                            result[(int)GameData.DATA_TYPE.FANS].Value -= GameManager.Instance.GetCurrentValue(GameData.DATA_TYPE.ANGRY_LEVEL) * 2; 
                            if (GameManager.Instance.GetCurrentValue(GameData.DATA_TYPE.ANGRY_LEVEL) > 70)
                            {
                                result[(int)GameData.DATA_TYPE.FANS].Value -= 200;
                            }
                        }
                        // Joking at anger below 30 pays off regardless of history: -20 anger and
                        // +300 fans.
                        if (GameManager.Instance.GetCurrentValue(GameData.DATA_TYPE.ANGRY_LEVEL) < 30)
                        {
                            result[(int)GameData.DATA_TYPE.ANGRY_LEVEL].Value -= 20;
                            result[(int)GameData.DATA_TYPE.FANS].Value += 300;
                        }
                        break;
                }
                return result;
            case ACTION_TYPE.DECLARATION_INDIRECT:
            case ACTION_TYPE.DECLARATION_KEEP_OFF_TOPIC:
                // Base for indirect and off-topic, traced with anger 50 and heat 40: heat +7.5,
                // anger +9, fans -450.
                result[(int)GameData.DATA_TYPE.HEAT].Value = GameManager.Instance.GetCurrentValue(GameData.DATA_TYPE.ANGRY_LEVEL) * 0.15f;
                result[(int)GameData.DATA_TYPE.ANGRY_LEVEL].Value = (GameManager.Instance.GetCurrentValue(GameData.DATA_TYPE.ANGRY_LEVEL) +
                    GameManager.Instance.GetCurrentValue(GameData.DATA_TYPE.HEAT)) * 0.1f;
                result[(int)GameData.DATA_TYPE.FANS].Value = -(GameManager.Instance.GetCurrentValue(GameData.DATA_TYPE.ANGRY_LEVEL) +
                    GameManager.Instance.GetCurrentValue(GameData.DATA_TYPE.HEAT)) * 5.0f;
                switch (type)
                {
                    case ACTION_TYPE.DECLARATION_INDIRECT:
                        // After a double exposure, an indirect declaration adds a fifth of the
                        // anger to the anger delta and costs fans equal to the anger. Above anger
                        // 70 it also flags contract termination and loses 200 more fans.
                        if (GetActionMadeCountInHistory(ACTION_TYPE.DOUBLE_EXPOSURE) > 0)
                        {
                            result[(int)GameData.DATA_TYPE.ANGRY_LEVEL].Value += GameManager.Instance.GetCurrentValue(GameData.DATA_TYPE.ANGRY_LEVEL) * 0.2f;
                            result[(int)GameData.DATA_TYPE.FANS].Value -= GameManager.Instance.GetCurrentValue(GameData.DATA_TYPE.ANGRY_LEVEL);
                            if (GameManager.Instance.GetCurrentValue(GameData.DATA_TYPE.ANGRY_LEVEL) > 70)
                            {
                                HasContractTerminationPending = true;
                                result[(int)GameData.DATA_TYPE.FANS].Value -= 200;
                            }
                        }
                        // Heat below 30 takes 10 off the anger delta whether or not a double
                        // exposure happened.
                        if (GameManager.Instance.GetCurrentValue(GameData.DATA_TYPE.HEAT) < 30)
                        {
                            result[(int)GameData.DATA_TYPE.ANGRY_LEVEL].Value -= 10;
                        }
                        break;
                    case ACTION_TYPE.DECLARATION_KEEP_OFF_TOPIC:
                        // Off-topic counts only indirect and off-topic repeats in history, while
                        // the gentle and joking test counts all four declarations.
                        if (GetActionMadeCountInHistory(ACTION_TYPE.DECLARATION_INDIRECT) + GetActionMadeCountInHistory(ACTION_TYPE.DECLARATION_KEEP_OFF_TOPIC) > 0)
                        {
                            result[(int)GameData.DATA_TYPE.ANGRY_LEVEL].Value += GameManager.Instance.GetCurrentValue(GameData.DATA_TYPE.ANGRY_LEVEL) * 0.1f;
                            result[(int)GameData.DATA_TYPE.FANS].Value -= GameManager.Instance.GetCurrentValue(GameData.DATA_TYPE.ANGRY_LEVEL);
                            if (GameManager.Instance.GetCurrentValue(GameData.DATA_TYPE.ANGRY_LEVEL) > 70)
                            {
                                HasContractTerminationPending = true;
                                result[(int)GameData.DATA_TYPE.FANS].Value -= 200;
                            }
                        }
                        break;
                }
                return result;
            case ACTION_TYPE.KEEP_SILENT:
                // Silence, traced with anger 50 and heat 40: anger +16, fans -330.
                result[(int)GameData.DATA_TYPE.ANGRY_LEVEL].Value = GameManager.Instance.GetCurrentValue(GameData.DATA_TYPE.HEAT) * 0.4f;
                result[(int)GameData.DATA_TYPE.FANS].Value = -GameManager.Instance.GetCurrentValue(GameData.DATA_TYPE.ANGRY_LEVEL) * 5.0f - GameManager.Instance.GetCurrentValue(GameData.DATA_TYPE.HEAT) * 2.0f;
                // Any earlier silence in history raises the cost and always flags contract
                // termination. Anger above 70 flags it too and loses a further 200 fans.
                if (GetActionMadeCountInHistory(ACTION_TYPE.KEEP_SILENT) != 0)
                {
                    result[(int)GameData.DATA_TYPE.ANGRY_LEVEL].Value += GameManager.Instance.GetCurrentValue(GameData.DATA_TYPE.ANGRY_LEVEL) * 0.1f;
                    result[(int)GameData.DATA_TYPE.FANS].Value -= GameManager.Instance.GetCurrentValue(GameData.DATA_TYPE.ANGRY_LEVEL) * 2.0f;
                    HasContractTerminationPending = true;
                }
                if (GameManager.Instance.GetCurrentValue(GameData.DATA_TYPE.ANGRY_LEVEL) > 70)
                {
                    HasContractTerminationPending = true;
                    result[(int)GameData.DATA_TYPE.FANS].Value -= 200;
                }
                return result;
            case ACTION_TYPE.LEGAL_LETTER:
                // A legal letter halves any net fan loss today. The rest of its outcome depends on
                // whether an interview is already in history.
                FansModifier = 0.5f;
                result[(int)GameData.DATA_TYPE.MONEY].Value = -5; //money related
                if (GetActionMadeCountInHistory(ACTION_TYPE.INTERVIEW) == 0)
                {
                    result[(int)GameData.DATA_TYPE.HEAT].Value = 20;
                    // Without an earlier interview, anger falls in proportion to how far anger
                    // plus heat is below 220. At 50 and 40 that is -0.003 times 130, about -0.39;
                    // if the sum exceeds 220 the delta turns positive.
                    result[(int)GameData.DATA_TYPE.ANGRY_LEVEL].Value = -0.003f * (220 - (GameManager.Instance.GetCurrentValue(GameData.DATA_TYPE.ANGRY_LEVEL) + GameManager.Instance.GetCurrentValue(GameData.DATA_TYPE.HEAT)));
                }
                else
                {
                    result[(int)GameData.DATA_TYPE.HEAT].Value = 10;
                    result[(int)GameData.DATA_TYPE.ANGRY_LEVEL].Value = 5;
                    result[(int)GameData.DATA_TYPE.FANS].Value = -GameManager.Instance.GetCurrentValue(GameData.DATA_TYPE.ANGRY_LEVEL) * 3;
                    // After an earlier interview the letter backfires: fixed heat and anger gains,
                    // a fan loss of three times the anger, and a double exposure flag.
                    HasDoubleExposurePending = true;
                }
                
                return result;
            case ACTION_TYPE.PRESS_CONFERENCE:
                // With no interview in history, a press conference gains 100 fans now and
                // permanently adds 5 fans to the daily drift. At anger 50 and heat 40, anger falls
                // by 0.002 times 110, which is 0.22.
                if (GetActionMadeCountInHistory(ACTION_TYPE.INTERVIEW) == 0)
                {
                    result[(int)GameData.DATA_TYPE.HEAT].Value = 10;
                    result[(int)GameData.DATA_TYPE.ANGRY_LEVEL].Value = -0.002f * (200
                        - (GameManager.Instance.GetCurrentValue(GameData.DATA_TYPE.ANGRY_LEVEL) + GameManager.Instance.GetCurrentValue(GameData.DATA_TYPE.HEAT)));
                    result[(int)GameData.DATA_TYPE.FANS].Value = 100;
                    HandleDailyModificationChange(GameData.DATA_TYPE.FANS, 5);
                }
                else
                {
                    result[(int)GameData.DATA_TYPE.HEAT].Value = 5;
                    result[(int)GameData.DATA_TYPE.ANGRY_LEVEL].Value = 10;
                    result[(int)GameData.DATA_TYPE.FANS].Value = -GameManager.Instance.GetCurrentValue(GameData.DATA_TYPE.ANGRY_LEVEL) * 3;
                    HasDoubleExposurePending = true;
                }
                    
                return result;
            case ACTION_TYPE.INTERVIEW:
                // Interview checks its own history count, so only the first interview gets the
                // favourable branch. Every later one gives fixed heat and anger gains, loses fans
                // equal to twice the anger, and flags a double exposure.
                if (GetActionMadeCountInHistory(ACTION_TYPE.INTERVIEW) == 0)
                {
                    result[(int)GameData.DATA_TYPE.HEAT].Value = 15;
                    result[(int)GameData.DATA_TYPE.ANGRY_LEVEL].Value = -0.0015f * (220 
                        - (GameManager.Instance.GetCurrentValue(GameData.DATA_TYPE.ANGRY_LEVEL) + GameManager.Instance.GetCurrentValue(GameData.DATA_TYPE.HEAT)));
                    result[(int)GameData.DATA_TYPE.FANS].Value = 50;
                }
                else
                {
                    result[(int)GameData.DATA_TYPE.HEAT].Value = 5;
                    result[(int)GameData.DATA_TYPE.ANGRY_LEVEL].Value = 10;
                    result[(int)GameData.DATA_TYPE.FANS].Value = -GameManager.Instance.GetCurrentValue(GameData.DATA_TYPE.ANGRY_LEVEL) * 2;
                    HasDoubleExposurePending = true;
                }
                
                return result;
            case ACTION_TYPE.DOUBLE_EXPOSURE:
                // Double exposure permanently worsens the daily drift (+5 heat, +2 anger, -100
                // fans). It also adds 30 anger at once and loses fans equal to five times the
                // current anger.
                HandleDailyModificationChange(GameData.DATA_TYPE.HEAT, 5);
                HandleDailyModificationChange(GameData.DATA_TYPE.ANGRY_LEVEL, 2);
                HandleDailyModificationChange(GameData.DATA_TYPE.FANS, -100);
                result[(int)GameData.DATA_TYPE.ANGRY_LEVEL].Value = 30;
                result[(int)GameData.DATA_TYPE.FANS].Value = -GameManager.Instance.GetCurrentValue(GameData.DATA_TYPE.ANGRY_LEVEL) * 5;
               

                return result;
            case ACTION_TYPE.CONTRACT_TERMINATION:
                // Contract termination costs 100 money and adds 5 heat; it changes nothing else.
                result[(int)GameData.DATA_TYPE.HEAT].Value = 5;
                result[(int)GameData.DATA_TYPE.MONEY].Value = -100;//money related
                return result;

            default:
                // A new ACTION_TYPE needs its own case above, because HandleEndOfDay reads the
                // length of whatever this returns.
                Debug.LogError("One or more of action type is not defined");
                return null;
        }
    }

    /// <summary>
    /// Fires a double exposure at most once per game. It is skipped if one is already queued today
    /// or recorded in history.
    /// </summary>
    public void HandleDoubleExposureEvent()
    {
        if (GetIfActionHasMadeToday(ACTION_TYPE.DOUBLE_EXPOSURE) == false && GetActionMadeCountInHistory(ACTION_TYPE.DOUBLE_EXPOSURE) == 0)
        {
            print("二次爆料发生！");
            HandleActionMade(ACTION_TYPE.DOUBLE_EXPOSURE);
        }
    }

    /// <summary>
    /// Queues a contract termination for the current day with no history guard; HandleActionMade
    /// still refuses a second one on the same day.
    /// </summary>
    public void HandleContractTermination()
    {
        print("品牌方解约！");
        HandleActionMade(ACTION_TYPE.CONTRACT_TERMINATION);
    }

    /// <summary>
    /// Adds to one entry of the daily drift rather than replacing it, and the change lasts for the
    /// rest of the game. DailyModification must already have been built in Start.
    /// </summary>
    public void HandleDailyModificationChange(GameData.DATA_TYPE type, float value)
    {
        print("Daily Modification type " + type.ToString() + " changed, value: " + value.ToString());
        DailyModification[(int)type].Value += value;
    }
    void Start()
    {
        // Default drift per DAILY evaluation is heat -15, anger -5, fans -15, days +1 and money
        // +100. Because it is built in Start, calls to HandleDailyModificationChange or
        // GetActionResult for DAILY must come after Start.
        DailyModification = new GameData.DATA_PAIR[5];
        for (int i = 0; i < 5; i++)
        {
            DailyModification[i].Type = (GameData.DATA_TYPE)i;
        }
        DailyModification[(int)GameData.DATA_TYPE.HEAT].Value = -15.0f;
        DailyModification[(int)GameData.DATA_TYPE.ANGRY_LEVEL].Value = -5.0f;
        DailyModification[(int)GameData.DATA_TYPE.FANS].Value = -15.0f;
        DailyModification[(int)GameData.DATA_TYPE.DAYS].Value = 1.0f;
        DailyModification[(int)GameData.DATA_TYPE.MONEY].Value = 100.0f;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
