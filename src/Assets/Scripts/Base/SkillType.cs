public enum SkillType
{
    SpeedUp = 1,
    Shield = 2,
    Thunder = 3,
}
