/*
 * Fires pooled bullets and spawns hit effects. CreateBullet pops a bullet from the stack when one
 * is there and otherwise instantiates the prototype with a SkillEvent attached, then pushes it
 * toward the target. The bullet's trigger handler later calls PlayerNormalVFX and
 * GCRedundanceBullet, which returns it to the stack.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SkillMgr : MonoBehaviour
{

    public GameObject bulletProto;

    private Stack<GameObject> bulletPool = new Stack<GameObject>();

    private Stack<GameObject> hitVFXPool = new Stack<GameObject>();

    public GameObject hitVFX;

    public static SkillMgr Instance { get; private set; }


    public void Awake()
    {
        // The most recently awakened SkillMgr becomes the one that bullets report back to.
        Instance = this;
    }

    public void CreateBullet(Vector3 bornPos, Vector3 targetPos,SkillType skillType=SkillType.Normal )
    {
        GameObject bullet;
        Quaternion quaternion = Quaternion.LookRotation((targetPos - bornPos).normalized);
        if (bulletPool.Count <= 0)
        {
            bullet = GameObject.Instantiate(bulletProto, bornPos, quaternion);
            bullet.tag = "FlyingProps";
            bullet.AddComponent<SkillEvent>().skillType = skillType;
        }
        else
        {
            // A reused bullet is shown again and takes the requested skill type.
            bullet = bulletPool.Pop();
            bullet.SetActive(true);
            bullet.GetComponent<SkillEvent>().skillType = skillType;
            bullet.transform.position = bornPos;
            bullet.transform.rotation = quaternion;
        }
        Rigidbody rig = bullet.GetComponent<Rigidbody>();
        // Impulse of 50 along the unit direction, e.g. born (0,0,0) and target (3,0,4) give
        // direction (0.6,0,0.8) and impulse (30,0,40).
        rig.AddForce((targetPos-bornPos).normalized*50f,ForceMode.Impulse);
        rig.WakeUp();
    }

    public void PlayerNormalVFX(Transform target)
    {
        GameObject.Instantiate(hitVFX, target.position, Quaternion.identity);
    }


    public void GCRedundanceBullet(GameObject bullet)
    {
        // The bullet sleeps and is hidden, so no further trigger pushes it into the pool twice.
        bulletPool.Push(bullet);
        bullet.GetComponent<Rigidbody>().Sleep();
        bullet.SetActive(false);
        Debug.Log("回收成功回收成功");
    }

}
