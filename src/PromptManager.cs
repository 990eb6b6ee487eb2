/*
 * Shows one line on PromptText, given directly or as the Prompts entry at an action's enum value;
 * HidePrompt empties it, and Screen leaves an empty text out.
 */
using UnityEngine;
using UnityEngine.UI;

public class PromptManager : MonoBehaviour
{
    public static PromptManager Instance;
    public Text PromptText;
    /// <summary>
    /// One per ACTION_TYPE, at the index of its value.
    /// </summary>
    public string[] Prompts;

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }

    public void PopPrompt(string Prompt)
    {
        PromptText.text = Prompt;
    }

    public void PopPrompt(ActionManager.ACTION_TYPE Type)
    {
        PopPrompt(Prompts[(int)Type]);
    }

    public void HidePrompt()
    {
        PromptText.text = "";
    }
}
