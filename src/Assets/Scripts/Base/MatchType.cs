// values shared with LevelConfig.matchtype / LevelType
public enum MatchType
{
    KILL_MATCH = 1,
    LAP_MATCH = 2,
    TIME_MATCH = 3,
    PAOKU_MATCH = 5,
    JINJI_MATCH = 6,
    GOLD_MATCH = 7,
    TAOTAI_MATCH = 8,
    ADDTIME_MATCH = 9,
}
