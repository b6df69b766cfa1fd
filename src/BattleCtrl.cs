/*
 * Scene-level battle controller reached through the static Instance set in Awake. It raises
 * RegestUpdateAction on a roughly 0.3 s schedule, passing the total elapsed seconds. It also hides
 * dead units after spawning a particle effect at their position.
 */
using UnityEngine;
using UnityEngine.Events;

public class BattleCtrl : MonoBehaviour
{
    public static BattleCtrl Instance { get; private set; }

    public Transform _playerBornPoint;
    public Transform[] _monsterBornPoint;

    public GameObject[] playerModels;
    public GameObject[] monsterModels;

    public ParticleSystem ParticleProto;

    //--------------------------------

    public float startTime;
    public float interval;
    public float RefreshType;
    public int enemyMaxCount;
    public int startRefreshNum;

    private float runTime;
    //刷新间隔
    public float refreshInterval = 0.3f;

    public UnityAction<float> RegestUpdateAction;
    public Transform ObjectPool;//死亡的怪物对象

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
    }

    void Update()
    {
        runTime += Time.deltaTime;
        if (runTime >= refreshInterval)
        {
            // The threshold climbs by 0.3 each time it fires while runTime keeps counting, so
            // runTime 0.31 fires and moves the threshold to 0.6. After one long frame it fires
            // once per frame until it catches up.
            refreshInterval += 0.3f;
            RegestUpdateAction?.Invoke(runTime);
        }
    }

    public void PlayDeathAni(Transform trans)
    {
        GameObject.Instantiate(ParticleProto, trans.position, trans.rotation);
        trans.position = new Vector3(0, 0, -60);
        trans.gameObject.SetActive(false);
    }

    public void TryGameOver()
    {
        Debug.Log("GameOver");
    }
}
