/*
 * Runs the player's attack loop. Every atkSpeed seconds, Update either raises RegestAtkAction when
 * no target is set or starts the attack animation. PlayNormalAtkEffect asks SkillMgr for a normal
 * bullet from the player toward atkTarget, and SetAtkTargetObj supplies both the target and the
 * interval.
 */
using UnityEngine;
using UnityEngine.Events;

public class BasePlayerCtrl : MonoBehaviour
{
    public Transform firePoint;

    public Transform atkTarget;
    Animator animator;
    float m_dataTime = 0;
    float atkSpeed = 0.4f;

    public UnityAction<Collider> RegestTriggerAction;
    public UnityAction RegestAtkAction;

    void Start()
    {
        // Overwrites any inspector value with the child named firePoint, or null if there is no
        // such child.
        firePoint = transform.Find("firePoint");
        animator = GetComponent<Animator>();
    }

    void Update()
    {
        m_dataTime += Time.deltaTime;
        if (m_dataTime > atkSpeed)
        {
            m_dataTime = 0;
            
            // With no target, the tick only raises RegestAtkAction and skips the animation.
            if(atkTarget == null)
            {
                RegestAtkAction?.Invoke();
                return;
            }
            animator.SetBool("Blocking", true);
            animator.SetTrigger("Attack");

            Debug.Log("我正在发射子弹");
        }
    }

    public void PlayNormalAtkEffect()
    {
        if(atkTarget == null)
        {
            Debug.Log("没有攻击对象");
            return;
        }

        SkillMgr.Instance.CreateBullet(this.gameObject.transform.position, atkTarget.position, SkillType.Normal);
    }

    public void SetAtkTargetObj(Transform targetTrans, float curAtkSpeed)
    {
        atkTarget = targetTrans;
        atkSpeed = curAtkSpeed;
    }

    public void SetAttkSpeed(float curAtkSpeed)
    {

    }

    public void UnlockAbilityPicked()
    {

    }

    public void EmeraldAttackEvent()
    {
    }
}
