/// <summary>
/// 新成就系统: its achievements are history achievements (CjConfig.chengjiuType 2)
/// </summary>
public enum Achievement
{
    acNewSystem = 2
}

/// <summary>
/// 新成就条件 (CjConfig.conditionType)
/// </summary>
public enum NewChengJiuEnum
{
    signInTotalNum = 33,
    buyLibaoNum = 34
}
