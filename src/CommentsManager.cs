/*
 * Fills every comment slot with a fresh page each day and pages all slots together. HandleNextDay
 * draws a distinct name index for each slot, picks the positive or negative text at that same
 * index, and appends it through Comments.HandleConfigComments. The page methods forward to each
 * slot so all slots stay in step.
 */
using System.Collections.Generic;
using UnityEngine;

public class CommentsManager : MonoBehaviour
{
    public static CommentsManager Instance;
    public GameObject[] CommentsObj;
    public string[] Names;
    public string[] PositiveComments;
    public string[] NegativeComments;


    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }
    // Start is called before the first frame update
    void Start()
    {

    }

    private int GetARandomIndex(List<int> UsedIndexs)
    {
        // Rerolls until the index is unused, so Names needs at least as many entries as there are
        // slots; otherwise no unused index remains.
        int index = UnityEngine.Random.Range(0, Names.Length);
        while (UsedIndexs.Contains(index))
        {
            index = UnityEngine.Random.Range(0, Names.Length);
        }
        return index;
    }

    public void HandleNextDay(float angryLevel)
    {
        List<int> UsedIndexes = new List<int>();
        for (int i = 0; i < CommentsObj.Length; i++)
        {
            // Integer Range excludes its upper bound, giving 0 to 100. Anger 30 makes 31 of the
            // 101 values negative, and anger 100 or more always does.
            bool IsNegative = UnityEngine.Random.Range(0, 101) <= angryLevel;
            int index = GetARandomIndex(UsedIndexes);
            UsedIndexes.Add(index);
            if (IsNegative == true)
            {
                // Both text arrays are indexed by the name index, so each must be at least as long
                // as Names.
                CommentsObj[i].GetComponent<Comments>().HandleConfigComments(Names[index], NegativeComments[index]);
            }
            else
            {
                CommentsObj[i].GetComponent<Comments>().HandleConfigComments(Names[index], PositiveComments[index]);
            }
            
        }
    }

    public void HandleNextPage()
    {
        for(int i = 0; i < CommentsObj.Length; i++)
        {
            CommentsObj[i].GetComponent<Comments>().HandleNextPage();
        }
    }

    public void HandlePrevPage()
    {
        for (int i = 0; i < CommentsObj.Length; i++)
        {
            CommentsObj[i].GetComponent<Comments>().HandlePrevPage();
        }
    }

    
    // Update is called once per frame
    void Update()
    {
        
    }
}
