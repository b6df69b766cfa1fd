/*
 * Runs the battle code on the stub engine and checks animator flags, positions, velocities, pooled
 * clones and logged lines. It drives that code with messages sent by name, with engine time from
 * Engine.Run, and with direct calls. The constructor makes the prototypes and the player's
 * firePoint child before it adds BasePlayerCtrl and registers the player with InitPlayer. The
 * static helpers add tagged monsters to BattleMgr's dictionary, make bare colliders with a chosen
 * tag for trigger messages, and find objects by name, so instantiated clones are counted by their
 * "(Clone)" names.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

/// <summary>
/// The battle on a scene like the example's: BattleCtrl, SkillMgr with its prototypes, a player with
/// Animator and firePoint. BattleMgr and RoleData_Fight outlive a test, so each test starts them over.
/// </summary>
public class BattleTests : Scene
{
    readonly BattleCtrl battle;
    readonly GameObject player;
    readonly BasePlayerCtrl playerCtrl;

    public BattleTests()
    {
        // Without this, monsters left by an earlier test would stay in the shared dictionary and
        // shift the ids that the id test expects to start at 1.
        BattleMgr.Instance.GetMonsterDic().Clear();
        battle = new GameObject("BattleCtrl").AddComponent<BattleCtrl>();
        battle.ParticleProto = new GameObject("DeathParticle").AddComponent<ParticleSystem>();
        var skills = new GameObject("SkillMgr").AddComponent<SkillMgr>();
        skills.bulletProto = new GameObject("Bullet", typeof(Rigidbody));
        skills.hitVFX = new GameObject("HitVFX", typeof(ParticleSystem));
        player = new GameObject("Player", typeof(Animator));
        // With worldPositionStays false the child's local position stays zero, so firePoint sits
        // exactly at the player's position; the first test expects the refired bullet at that
        // position.
        new GameObject("firePoint").transform.SetParent(player.transform, false);
        playerCtrl = player.AddComponent<BasePlayerCtrl>();
        BattleMgr.Instance.InitPlayer(player);
    }

    static GameObject Monster(string name, Vector3 at)
    {
        // Id later reads a BaseEnemyCtrl that is not added here, so the tests rely on
        // InsertMonsterDic to give each monster its controller and id.
        var monster = new GameObject(name, typeof(Animator), typeof(NavMeshAgent), typeof(Collider)) { tag = "Enemy" };
        monster.transform.position = at;
        BattleMgr.Instance.InsertMonsterDic(monster);
        return monster;
    }

    /// <summary>
    /// The object's name and tag are the same string, so a trigger message can hand a bullet or
    /// monster a collider of any tag.
    /// </summary>
    static Collider Touching(string tag) => new GameObject(tag, typeof(Collider)) { tag = tag }.GetComponent<Collider>();

    /// <summary>
    /// Every object in the engine's list counts, whatever its state, so a pooled bullet still
    /// counts and a shot that reuses it leaves the count unchanged.
    /// </summary>
    static List<GameObject> Named(string name) => Engine.objects.Where(o => o.name == name).ToList();

    static int Id(GameObject monster) => monster.GetComponent<BaseEnemyCtrl>().modelId;

    [Fact]
    public void PlayerShootsTargetAndTheRecycledBulletIsReused()
    {
        var monster = Monster("Monster", new Vector3(30, 0, 40));
        // The only monster is the target, and half a second of engine time is then enough for the
        // player to set both Blocking and Attack.
        playerCtrl.SetAtkTargetObj(BattleMgr.Instance.GetTargetMonster(), 0.4f);
        Engine.Run(0.5f);
        var animator = player.GetComponent<Animator>();
        Assert.True(animator.GetBool("Blocking") && animator.GetBool("Attack"));

        player.SendMessage("PlayNormalAtkEffect");
        var bullet = Assert.Single(Named("Bullet(Clone)"));
        var body = bullet.GetComponent<Rigidbody>();
        Assert.Equal("FlyingProps", bullet.tag);
        Assert.Equal(SkillType.Normal, bullet.GetComponent<SkillEvent>().skillType);
        // The bullet leaves firePoint at the origin toward the monster at (30, 0, 40), a distance
        // of 50, so the velocity is the unit direction (0.6, 0, 0.8) times 50.
        Assert.Equal(new Vector3(30, 0, 40), body.velocity);
        Assert.False(body.IsSleeping());

        Engine.Run(0.5f);
        // The bullet is moved first so that the hit effect's position, checked next, shows that
        // the effect spawns where the bullet was hit.
        bullet.transform.position = new Vector3(29, 0, 38);
        bullet.SendMessage("OnTriggerEnter", monster.GetComponent<Collider>());
        Assert.Equal(new Vector3(29, 0, 38), Assert.Single(Named("HitVFX(Clone)")).transform.position);
        Assert.True(body.IsSleeping());
        Assert.Equal(Vector3.zero, body.velocity);

        // From (6, 0, 8) the monster is (24, 0, 32) away, again the direction (0.6, 0, 0.8), so
        // the reused bullet gets the same velocity as the first shot.
        player.transform.position = new Vector3(6, 0, 8);
        player.SendMessage("PlayNormalAtkEffect");
        Assert.Same(bullet, Assert.Single(Named("Bullet(Clone)")));
        Assert.Equal(new Vector3(6, 0, 8), bullet.transform.position);
        Assert.Equal(new Vector3(30, 0, 40), body.velocity);
        Assert.False(body.IsSleeping());
    }

    [Fact]
    public void MonstersGetTheLowestFreeIdAndFreedIdsAreReused()
    {
        var mgr = BattleMgr.Instance;
        Assert.Same(player.transform, mgr.GetPlayerTrans());
        Assert.Null(mgr.GetTargetMonster());

        var a = Monster("A", Vector3.zero);
        var b = Monster("B", Vector3.zero);
        var c = Monster("C", Vector3.zero);
        Assert.Equal(new[] { 1, 2, 3 }, new[] { Id(a), Id(b), Id(c) });
        // The dictionary is keyed by id: B, added second, got id 2.
        Assert.Same(b, mgr.GetMonsterDic()[2]);

        mgr.GCMontser(b.GetComponent<BaseEnemyCtrl>());
        mgr.GCMontser(a.GetComponent<BaseEnemyCtrl>());
        Assert.Same(c.transform, mgr.GetTargetMonster());
        // Ids 2 and 1 were freed and C still holds 3, so D takes 1, E takes 2, and F skips the
        // taken 3 to get 4.
        Assert.Equal(1, Id(Monster("D", Vector3.zero)));
        Assert.Equal(2, Id(Monster("E", Vector3.zero)));
        Assert.Equal(4, Id(Monster("F", Vector3.zero)));

        // The values are copied first because each GCMontser call removes an entry, and changing
        // the dictionary while enumerating it throws.
        foreach (var monster in mgr.GetMonsterDic().Values.ToList())
            mgr.GCMontser(monster.GetComponent<BaseEnemyCtrl>());
        Assert.Null(mgr.GetTargetMonster());
    }

    [Fact]
    public void WithoutTargetThePlayerAsksEachIntervalAndFiresNothing()
    {
        int asked = 0;
        playerCtrl.RegestAtkAction = () => asked++;
        Engine.Run(1f);
        // One second of engine time gives two requests for a target, and with none set, Attack
        // stays false.
        Assert.Equal(2, asked);
        Assert.False(player.GetComponent<Animator>().GetBool("Attack"));

        player.SendMessage("PlayNormalAtkEffect");
        // Firing with no target logs a warning and instantiates no bullet.
        Assert.Contains("没有攻击对象", Log);
        Assert.Empty(Named("Bullet(Clone)"));
    }

    [Fact]
    public void OnlyWallsAndEnemiesRecycleABullet()
    {
        Monster("Monster", new Vector3(0, 0, 20));
        playerCtrl.SetAtkTargetObj(BattleMgr.Instance.GetTargetMonster(), 0.4f);
        player.SendMessage("PlayNormalAtkEffect");
        var bullet = Assert.Single(Named("Bullet(Clone)"));
        var body = bullet.GetComponent<Rigidbody>();

        foreach (var tag in new[] { "Untagged", "Player", "FlyingProps" })
            bullet.SendMessage("OnTriggerEnter", Touching(tag));
        // None of these tags stop the bullet: it keeps the (0, 0, 50) velocity it was fired with
        // toward the monster at (0, 0, 20), and no hit effect appears.
        Assert.Equal(new Vector3(0, 0, 50), body.velocity);
        Assert.Empty(Named("HitVFX(Clone)"));
        player.SendMessage("PlayNormalAtkEffect");
        // The untouched first bullet is still in flight, so the second shot needs a new clone.
        Assert.Equal(2, Named("Bullet(Clone)").Count);

        // A pooled bullet touched again is not pooled twice: the next two shots are two bullets.
        bullet.SendMessage("OnTriggerEnter", Touching("Wall"));
        bullet.SendMessage("OnTriggerEnter", Touching("Enemy"));
        Assert.True(body.IsSleeping());
        Assert.Single(Named("HitVFX(Clone)"));
        player.SendMessage("PlayNormalAtkEffect");
        Assert.Equal(2, Named("Bullet(Clone)").Count);
        Assert.False(body.IsSleeping());
        player.SendMessage("PlayNormalAtkEffect");
        Assert.Equal(3, Named("Bullet(Clone)").Count);
    }

    [Fact]
    public void EnemyChasesAttacksEachIntervalAndDamageEndsTheGame()
    {
        var monster = Monster("Monster", new Vector3(10, 0, 20));
        var enemy = monster.GetComponent<BaseEnemyCtrl>();
        var animator = monster.GetComponent<Animator>();
        // The trigger is set before the chase so that the false read afterwards shows that
        // SetAttkTarget clears it.
        animator.SetTrigger("Attack");
        player.transform.position = new Vector3(4, 0, 0);
        enemy.SetAttkTarget(BattleMgr.Instance.GetPlayerTrans());
        var agent = monster.GetComponent<NavMeshAgent>();
        // Halfway between the two in x, at the player's y and z.
        Assert.Equal(new Vector3(7, 0, 0), agent.destination);
        // The x of the destination is (10 + 4) / 2 = 7, from the monster at x 10 and the player at
        // x 4.
        Assert.Equal(5, agent.stoppingDistance);
        Assert.Equal(5, agent.speed);
        Assert.False(animator.GetBool("Attack"));
        Assert.Equal(2, animator.GetFloat("Speed"));

        Collider touched = null;
        enemy.RegestTriggerAction = other => touched = other;
        var wall = Touching("Wall");
        monster.SendMessage("OnTriggerEnter", wall);
        // Any trigger collider, a wall here, is handed to the registered action as it is.
        Assert.Same(wall, touched);

        RoleData_Fight.Instance.hp = 4;
        enemy.RegestAtkAction = enemy.NormalAttack;
        Engine.Run(1f);
        // Health drops from 4 to 2 over the first second and to 0 over the second, and GameOver is
        // logged only once it reaches 0.
        Assert.Equal(2, RoleData_Fight.Instance.hp);
        Assert.DoesNotContain("GameOver", Log);
        Engine.Run(1f);
        Assert.Equal(0, RoleData_Fight.Instance.hp);
        Assert.Contains("GameOver", Log);
    }

    [Fact]
    public void BattleTicksEveryRefreshIntervalWithItsRunTime()
    {
        var ticks = new List<float>();
        battle.RegestUpdateAction = runTime => ticks.Add(runTime);
        Engine.Run(1f);
        Assert.Equal(3, ticks.Count);
        for (int i = 0; i < 3; i++)
            Assert.InRange(ticks[i], 0.3f * (i + 1), 0.3f * (i + 1) + 0.02f);
    }

    [Fact]
    public void DeathLeavesParticlesAtTheMonsterAndHidesIt()
    {
        var monster = Monster("Monster", new Vector3(4, 0, 8));
        battle.PlayDeathAni(monster.transform);
        Assert.Equal(new Vector3(4, 0, 8), Assert.Single(Named("DeathParticle(Clone)")).transform.position);
        // The particles stay at the monster's old position, and the hidden monster is moved to (0,
        // 0, -60).
        Assert.Equal(new Vector3(0, 0, -60), monster.transform.position);
        Assert.False(monster.activeSelf);
    }

    [Fact]
    public void UnityHelperRelaysEachMessageToItsAction()
    {
        var helper = new GameObject("Helper").AddComponent<UnityHelper>();
        var got = new List<string>();
        helper.RegisterOnCollisionEnter(c => got.Add("CollisionEnter " + c.gameObject.name));
        helper.RegisterOnCollisionStay(c => got.Add("CollisionStay " + c.gameObject.name));
        helper.RegisterOnCollisionExit(c => got.Add("CollisionExit " + c.gameObject.name));
        helper.RegisterOnTriggerEnter(c => got.Add("TriggerEnter " + c.tag));
        helper.RegisterOnTriggerStay(c => got.Add("TriggerStay " + c.tag));
        helper.RegisterOnTriggerExit(c => got.Add("TriggerExit " + c.tag));

        // A collision is built around its own object, so the collision actions log that object's
        // name, while the trigger actions log the collider's tag.
        var rock = new Collision(new GameObject("Rock"));
        foreach (var message in new[] { "OnCollisionEnter", "OnCollisionStay", "OnCollisionExit" })
            helper.gameObject.SendMessage(message, rock);
        var wall = Touching("Wall");
        foreach (var message in new[] { "OnTriggerEnter", "OnTriggerStay", "OnTriggerExit" })
            helper.gameObject.SendMessage(message, wall);
        // Each message reaches only its own action, in the order sent.
        Assert.Equal(new[] { "CollisionEnter Rock", "CollisionStay Rock", "CollisionExit Rock",
            "TriggerEnter Wall", "TriggerStay Wall", "TriggerExit Wall" }, got);
    }
}
