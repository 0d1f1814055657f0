/*
 * A root component that holds references to the main managers. Awake publishes it as
 * MainGame.inst, so code that reaches inst needs Awake to have run first.
 */
using UnityEngine;

/// <summary>
/// The game's root object.
/// </summary>
public class MainGame : MonoBehaviour
{
    public static MainGame inst;

    public ParameMane parameMane;
    public HeroGraMane heroGraMane;
    public WindowUIMana windowUIMana;
    public MyMana myMana;
    public EnemyFloorMana enemyFloorMana;

    void Awake() {
        inst = this;
    }
}
