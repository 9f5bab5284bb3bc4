/// <summary>
/// 关卡类型 = LevelConfig.matchtype (same values as MatchType)
/// </summary>
public enum LevelType
{
    dixiao = 1,
    sudu = 2,
    shijian = 3,
    dubulu = 5,
    junlakai = 7,
    yishuibuzu = 8,
    junbucheng = 9
}
