using UnityEngine;

/// <summary>
/// Bullet collision handler added by SkillMgr.CreateBullet when a bullet is first instantiated; the
/// skill type is set each time the bullet is fired.
/// </summary>
public class SkillEvent : MonoBehaviour
{

    public SkillType skillType;

    private void OnTriggerEnter(Collider other)
    {
        switch (skillType)
        {
            case SkillType.Normal:
                // Only Normal bullets hitting a Wall or Enemy tag are recycled; other contacts
                // leave the bullet flying.
                if (other.gameObject.tag == "Wall"|| other.gameObject.tag=="Enemy")
                {
                    Debug.Log("我是在这里被回收的_OnTriggerEnter");
                    // The effect is placed at the bullet's position before it goes back to the
                    // pool.
                    SkillMgr.Instance.PlayerNormalVFX(transform);
                    SkillMgr.Instance.GCRedundanceBullet(gameObject);
                }
                break;
            default:                               
                break;
        }
    }

    private void OnCollisionEnter(Collision collision)
    {
        
    }
}
