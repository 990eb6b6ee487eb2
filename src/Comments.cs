/*
 * Holds one comment slot's pages. Each HandleConfigComments call appends a name and text pair and
 * shows it, and the previous and next page methods step through the stored pairs, clamped at both
 * ends.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class Comments : MonoBehaviour
{
    public struct TextData
    {
        public string name;
        public string content;
    }

    public int Index;
    private List<TextData> TextDatas;
    public Text CommentorName;
    public Text CommentText;
    
    void Awake()
    {
        
    }
    void Start()
    {
        
    }

    public void HandleConfigComments(string Name, string Content)
    {
        TextData data;
        data.name = Name;
        data.content = Content;
        // The list is created on the first configure call, so paging before any configure has no
        // list to read.
        if (TextDatas == null)
        {
            Index = -1;
            TextDatas = new List<TextData>();
        }
        TextDatas.Add(data);
        CommentorName.text = Name;
        CommentText.text = Content;
        Index = TextDatas.Count - 1;
    }

    /// <summary>
    /// Stepping back from index 0 stays on page 0 and redraws it; stepping forward past the newest
    /// page does the same at the end.
    /// </summary>
    public void HandlePrevPage()
    {
        Index--;
        if (Index < 0)
        {
            Index = 0;
        }
        CommentorName.text = TextDatas[Index].name;
        CommentText.text = TextDatas[Index].content;
    }

    public void HandleNextPage()
    {
        Index++;
        if (Index >= TextDatas.Count)
        {
            Index = TextDatas.Count - 1;
        }
        CommentorName.text = TextDatas[Index].name;
        CommentText.text = TextDatas[Index].content;
    }



    // Update is called once per frame
    void Update()
    {
        
    }
}
