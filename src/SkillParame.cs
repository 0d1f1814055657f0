/// <summary>
/// A hero-list content at a level: 0 is the hero, 1..12 the hero skills.
/// </summary>
public class SkillParame
{
    public int contentID;
    public int lv;
    /// <summary>0 no cap; otherwise the last level is maxlv - 1.</summary>
    public int maxlv;
    public BigDoubleTTK coinNextCost;
    public string name = string.Empty;
    /// <summary>Empty while the skill is locked.</summary>
    public string setumei = string.Empty;
    /// <summary>The value at this level, as text.</summary>
    public string prmae = string.Empty;
    /// <summary>0..2.</summary>
    public int backColor;
    /// <summary>The skill whose level the condition asks; 0 no condition.</summary>
    public int zyoukeni1;
    public int zyoukenLV;
    public string zyouken = string.Empty;
}
