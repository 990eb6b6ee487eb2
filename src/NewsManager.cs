using UnityEngine;

/// <summary>
/// Posts the news on a Comments board, so it pages like comments.
/// </summary>
public class NewsManager : MonoBehaviour
{
    public static NewsManager Instance;
    public Comments NewsBoard;
    /// <summary>
    /// One headline and one story per ACTION_TYPE, at the index of its value.
    /// </summary>
    public string[] Headlines;
    public string[] Stories;

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }

    public void HandleNewsAdded(ActionManager.ACTION_TYPE Type)
    {
        NewsBoard.HandleConfigComments(Headlines[(int)Type], Stories[(int)Type]);
    }
}
