/// <summary>
/// A soldier's name and stat factors: hp = kHP1 x kHP2 x kHP3, atk = (kATK1 + kATK2) x kATK3 x kATK4.
/// kHP1 and kATK1 grow with the level; kHP2, kATK2 and kATK3 come from the gold items, kHP3 and
/// kATK4 from the hero skills.
/// </summary>
public class SoldierParam2
{
    public string name;
    public double kHP1;
    public float kHP2;
    public float kHP3;
    public double kATK1;
    public double kATK2;
    public float kATK3;
    public float kATK4;
}
