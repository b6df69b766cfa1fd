/*
 * Plain data: a monster's type, AI, skills and combat stats, and a spawn rule linking a monster id
 * and timing to its MonsterData.
 */
using UnityEngine;

public class MonsterData 
{
    public MonsterRace monsterRece; //怪物类型（Boss, 精英， 小怪等）
    public int aiType; //ai类型
    public int attackId;
    public int[] skills;
    //基础属性
    public float atk;      //攻击力
    public float hp;       //生命值
    public float defense;  //防御力
    public float speed;    //移动速度
    public float atkSpeed; //攻击速度
    public float atkRange; //攻击距离
    public int powerBar;   //解锁大招值
}

public class RefreshData
{
    public int MonsterID;
    public float startTime;
    public float interval;
    public float RefreshType;
    public float Num;

    public MonsterData monster;

    /// <summary>
    /// Private, so code outside the class can't create one with new.
    /// </summary>
    private RefreshData()
    {
    }
}
