/*
 * Lazily created singleton that tracks the player object and the living monsters, keyed by a small
 * integer id. InsertMonsterDic attaches a BaseEnemyCtrl and gives it the lowest free id, and
 * GCMontser frees that id again. GetTargetMonster picks a monster from the same dictionary.
 */
using System.Collections.Generic;
using UnityEngine;

public class BattleMgr
{
    private static BattleMgr _instance;
    public static BattleMgr Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new BattleMgr();
            }
            return _instance;
        }
    }

    // 进入战斗
    public void StartGame()
    {
    }

    private GameObject m_player;
    private Dictionary<int, GameObject> aliveMonsterDic = new Dictionary<int, GameObject>();
    // 添加玩家引用
    public void InitPlayer(GameObject player)
    {
        m_player = player;
    }

    // 加入缓存队列
    public void InsertMonsterDic(GameObject monster)
    {
        BaseEnemyCtrl CtrlComponent = monster.AddComponent<BaseEnemyCtrl>();
        CtrlComponent.modelId = 1;

        if (aliveMonsterDic.Count <= 0)
        {
            CtrlComponent.modelId = 1;
            aliveMonsterDic.Add(CtrlComponent.modelId, monster);
            return;
        }
        else
        {
            // Takes the lowest unused key from 1 to 99, so with ids 1, 2 and 3 in use and 2 then
            // removed, the next monster gets 2. If all 99 are in use, the monster is not stored.
            for (int i = 1; i < 100; i++)
            {
                if (!aliveMonsterDic.ContainsKey(i))
                {
                    CtrlComponent.modelId = i;
                    aliveMonsterDic.Add(CtrlComponent.modelId, monster);
                    return;
                }
            }
        }
    }

    public Transform GetTargetMonster()
    {
        // Returns the first value the dictionary enumerates, or null when no monster is alive.
        foreach(var obj in aliveMonsterDic.Values)
        {
            return obj.transform;
        }
        return null;
    }
    // 获取缓存怪物列表
    public Dictionary<int, GameObject> GetMonsterDic()
    {
        return aliveMonsterDic;
    }

    // 获取玩家位置
    public Transform GetPlayerTrans()
    {
        if (m_player != null)
            return m_player.transform;
        return null;
    }

    // 怪物死亡后清除缓存
    public void GCMontser(BaseEnemyCtrl monsterObj)
    {
        if (aliveMonsterDic.ContainsKey(monsterObj.modelId))
        {
            aliveMonsterDic.Remove(monsterObj.modelId);
        }
    }
}
