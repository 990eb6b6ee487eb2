using UnityEngine;

/// <summary>
/// Posts the star's own statements on a Comments board, so they page like comments.
/// </summary>
public class SelfStatementManager : MonoBehaviour
{
    public static SelfStatementManager Instance;
    public Comments SelfStatementBoard;
    public string StarName;
    /// <summary>
    /// One per ACTION_TYPE, at the index of its value.
    /// </summary>
    public string[] Statements;

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }

    public void HandleConfigSelfStatement(string Statement)
    {
        SelfStatementBoard.HandleConfigComments(StarName, Statement);
    }

    public void HandleConfigSelfStatement(ActionManager.ACTION_TYPE Type)
    {
        HandleConfigSelfStatement(Statements[(int)Type]);
    }
}
