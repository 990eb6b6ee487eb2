/*
 * Shows "Day N" on TransitionText, so Day 2 gives "Day 2"; the first instance to wake keeps
 * Instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class TransitionManager : MonoBehaviour
{
    public static TransitionManager Instance;
    public Text TransitionText;

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }

    public void ShowTransition(int Day)
    {
        TransitionText.text = "Day " + Day;
    }
}
