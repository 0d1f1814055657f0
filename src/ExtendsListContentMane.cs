using UnityEngine;

/// <summary>
/// Base of the lists that a UIScrollController fills: it hands over its pooled rows once, then
/// asks for a row to be drawn whenever the row shows another content.
/// </summary>
public abstract class ExtendsListContentMane : MonoBehaviour
{
    public UIScrollContent[] contentList;

    public UIScrollController uiScrollC;

    public MainGame mainC;

    public abstract void setContentList(UIScrollContent[] contentList);

    public abstract void itemUpdate(GameObject content, int listID, int contentID);
}
