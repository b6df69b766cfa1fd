/*
 * Lazily created holder of the player's fight HP; ChangeHp subtracts damage and calls BattleCtrl's
 * TryGameOver at zero or below.
 */
using UnityEngine;

public class RoleData_Fight
{
    private static RoleData_Fight _instance;
    public static RoleData_Fight Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new RoleData_Fight();
            }
            return _instance;
        }
    }

    public int hp;

    public void InitData()
    {
        hp = 0;
    }

    public void ChangeHp(int lossHp)
    {
        hp -= lossHp;
        // Checked on every call, so each hit at or below 0 calls it again.
        if(hp <= 0)
        {
            BattleCtrl.Instance.TryGameOver();
        }
    }
}
