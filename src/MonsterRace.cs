/// <summary>
/// 怪物类型（Boss, 精英， 小怪等）
/// </summary>
public enum MonsterRace
{
    Boss,
    Elite,
    Minion,
}
