using UnityEngine;

/// <summary>
/// A recycling scroll list: poolNum rows made from the row template stand for all the contents.
/// Row slot i shows the content on screen whose ID % poolNum is i, so scrolling redraws only the
/// rows whose content changed. Rows past the last content are hidden.
/// </summary>
public class UIScrollController : MonoBehaviour
{
    public ExtendsListContentMane listContentMane;

    /// <summary>The row template, kept inactive as a prefab is.</summary>
    public UIScrollContent contentP;

    public int poolNum = 8;

    public float itemHeight = 150f;

    private UIScrollContent[] contentList;

    private int[] contentListID;

    private int itemTimes = -1;

    private int seigenTime = int.MaxValue;

    private int topID;

    private bool hold;

    private void Start()
    {
        contentList = new UIScrollContent[poolNum];
        contentListID = new int[poolNum];
        for (int i = 0; i < poolNum; i++)
        {
            contentList[i] = Instantiate(contentP, contentP.transform.parent);
            contentListID[i] = -1;
        }
        listContentMane.setContentList(contentList);
    }

    /// <summary>
    /// The last content index.
    /// </summary>
    public void setItemTimes(int last)
    {
        itemTimes = last;
        refresh(true);
    }

    /// <summary>
    /// The last content index shown; the ones after it stay hidden.
    /// </summary>
    public void setSeigenTime(int last)
    {
        seigenTime = last;
        refresh(true);
    }

    /// <summary>
    /// The list was dragged to y (0 at the top). A pressed row holds it still.
    /// </summary>
    public void OnScroll(float y)
    {
        if (hold)
        {
            return;
        }
        topID = (int)(y / itemHeight);
        refresh(false);
    }

    private void refresh(bool all)
    {
        int last = System.Math.Min(itemTimes, seigenTime);
        topID = System.Math.Max(0, System.Math.Min(topID, last - poolNum + 1));
        for (int i = 0; i < poolNum; i++)
        {
            int id = topID + (i - topID % poolNum + poolNum) % poolNum;
            GameObject row = contentList[i].gameObject;
            bool changed = contentListID[i] != id || !row.activeSelf;
            contentListID[i] = id;
            row.SetActive(id <= last);
            row.transform.localPosition = new Vector3(0f, -id * itemHeight, 0f);
            if (id <= last && (all || changed))
            {
                listContentMane.itemUpdate(row, i, id);
            }
        }
    }

    public int getContentIDFromListID(int listID)
    {
        return contentListID[listID];
    }

    public int[] getContentListID()
    {
        return contentListID;
    }

    public void buttonDown()
    {
        hold = true;
    }

    public void buttonUp()
    {
        hold = false;
    }
}
