/*
 * Drives one enemy. Awake sets fixed stats and caches the Animator, and Update raises
 * RegestAtkAction each time accumulated frame time passes the attack interval. SetAttkTarget
 * steers the NavMeshAgent toward a target, trigger contacts go to RegestTriggerAction, and
 * NormalAttack takes 2 from the shared fight HP in RoleData_Fight.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.AI;

public class BaseEnemyCtrl : MonoBehaviour
{
    public int modelId;

    int Hp;
    float attkSpeed;    //攻击速度
    float attkDistance; //攻击距离
    float moveSpeed;    //移动速度

    float m_dataTime = 0;

    Transform targetTrans;
    Animator animator;
    NavMeshAgent navMeshAgent;

    public UnityAction<Collider> RegestTriggerAction;
    public UnityAction RegestAtkAction;
    //------------------------
    public void Awake()
    {
        Hp = 10;
        attkSpeed = 0.8f; 
        attkDistance = 10; 
        moveSpeed = 5;
        animator = GetComponent<Animator>();
    }

    public void Start()
    {
    }

    public void Update()
    {
        // The timer resets to 0 instead of subtracting, so leftover time is dropped; with 0.8 a
        // tick fires on the first frame after 0.8 s has built up.
        m_dataTime += Time.deltaTime;
        if (m_dataTime > attkSpeed)
        {
            m_dataTime = 0;
            RegestAtkAction?.Invoke();
        }
    }

    public void SetAttkSpeed(float interval)
    {
        attkSpeed = interval;
    }

    public void SetAtkDistance()
    {
    }

    public void SetAttkTarget(Transform transform)
    {
        if(transform != null)
        {
            navMeshAgent = this.gameObject.GetComponent<NavMeshAgent>();
            // The parameter named transform hides Component.transform, so this.transform is the
            // enemy itself. The goal uses the midpoint x and the target's y and z, so an enemy at
            // x 0 and a target at x 10 give x 5.
            var desPos = new Vector3((this.transform.position.x + transform.position.x) / 2, transform.position.y, transform.position.z);
            navMeshAgent.destination = desPos;
            navMeshAgent.stoppingDistance = 5;  //NavMeshAgent剩余距离
            navMeshAgent.speed = 5;
        }

        animator.ResetTrigger("Attack");
        animator.SetFloat("Speed", 2);
    }

    public void NormalAttack()
    {
        RoleData_Fight.Instance.ChangeHp(2);
    }

    public void UnlockAbilityPicked()
    {
    }

    public void PlayNormalAtkEffect()
    {

    }

    public void EmeraldAttackEvent()
    {
    }

    public void Sleep()
    {
    }

    public void OnCollisionEnter(Collision collision)
    {
        Debug.Log("OnCollisionEnter" + collision.gameObject.name);
    }

    public void OnTriggerEnter(Collider other)
    {
        RegestTriggerAction?.Invoke(other);
    }
}
