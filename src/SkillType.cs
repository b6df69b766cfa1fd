/// <summary>
/// 技能类型
/// </summary>
public enum SkillType
{
    Normal,
}
