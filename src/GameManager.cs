using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the stats, shows them, and runs the day button: end of day, then the ending or the next day.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static GameManager Instance;
    public enum ENDING_TYPE
    {
        SUCCESS,
        BANKRUPT,
        FAIL,
        PERFECT,
        CONTROVERSIAL,
        COMMON
    }
    public ENDING_TYPE EndingResult;
    /// <summary>
    /// One entry per DATA_TYPE, at the index of its value.
    /// </summary>
    public GameData.DATA_PAIR[] RunTimeData;
    /// <summary>
    /// One per DATA_TYPE, showing that stat.
    /// </summary>
    public Text[] DataTexts;
    public Text EndingText;

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }

        RunTimeData = new GameData.DATA_PAIR[5];
        for (int i = 0; i < 5; i++)
        {
            RunTimeData[i].Type = (GameData.DATA_TYPE)i;
        }
        RunTimeData[(int)GameData.DATA_TYPE.HEAT].Value = 50.0f;
        RunTimeData[(int)GameData.DATA_TYPE.ANGRY_LEVEL].Value = 60.0f;
        RunTimeData[(int)GameData.DATA_TYPE.FANS].Value = 1000.0f;
        RunTimeData[(int)GameData.DATA_TYPE.DAYS].Value = 1.0f;
        RunTimeData[(int)GameData.DATA_TYPE.MONEY].Value = 1000.0f;
    }

    void Start()
    {
        for (int i = 0; i < RunTimeData.Length; i++)
        {
            AddDataValue(RunTimeData, RunTimeData[i].Type, 0, true);
        }
        HandleNewDay();
    }

    public float GetCurrentValue(GameData.DATA_TYPE Type)
    {
        return RunTimeData[(int)Type].Value;
    }

    /// <summary>
    /// IsRunTimeData is true only for RunTimeData; the stat's Text then shows the new value.
    /// </summary>
    public void AddDataValue(GameData.DATA_PAIR[] Data, GameData.DATA_TYPE Type, float Value, bool IsRunTimeData)
    {
        Data[(int)Type].Value += Value;
        if (IsRunTimeData == true)
        {
            DataTexts[(int)Type].text = Data[(int)Type].Value.ToString();
        }
    }

    public void HandleNextDay()
    {
        if (ActionManager.Instance.HandleEndOfDay() == true)
        {
            EndingText.text = EndingResult.ToString();
        }
        else
        {
            HandleNewDay();
        }
    }

    private void HandleNewDay()
    {
        ActionManager.Instance.HandleNewDay();
        CommentsManager.Instance.HandleNextDay(GetCurrentValue(GameData.DATA_TYPE.ANGRY_LEVEL));
    }
}
