// The start: does the Unity player's part. It makes the scene's objects with the project's
// behaviours, their serialized fields and prototypes, as a scene file would, runs the frame loop
// for a few seconds of game time, and exits.
using UnityEngine;

Engine.Start();

new GameObject("InitJEngine").AddComponent<InitJEngine>();
new GameObject("TimeBehaviour").AddComponent<TimeBehaviour>();

var battle = new GameObject("BattleCtrl").AddComponent<BattleCtrl>();
battle.ParticleProto = new GameObject("DeathParticle").AddComponent<ParticleSystem>();

var skills = new GameObject("SkillMgr").AddComponent<SkillMgr>();
skills.bulletProto = new GameObject("Bullet", typeof(Rigidbody));
skills.hitVFX = new GameObject("HitVFX", typeof(ParticleSystem));

var player = new GameObject("Player", typeof(Animator));
new GameObject("firePoint").transform.SetParent(player.transform, false);
player.AddComponent<BasePlayerCtrl>();

int frames = 0;
for (; frames < 180; frames++)
    Engine.Frame(1f / 60);
Debug.Log($"Frames run: {frames}, game time {Time.time:F2} s");
