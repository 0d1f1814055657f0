/// <summary>
/// A soldier's (or the hero's) stats at a level.
/// </summary>
public class dataMyPrame
{
    public int id;
    public int lv;
    public BigDoubleTTK hp;
    public BigDoubleTTK atk;
    /// <summary>In hundredths: 150 is 1.50.</summary>
    public int speed;
    /// <summary>Seconds between summons.</summary>
    public float addTime;
    public BigDoubleTTK coinNextCost;
    public SoldierParam2 soldierParam2;
}
