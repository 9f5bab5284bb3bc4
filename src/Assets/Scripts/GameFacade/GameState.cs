public enum GameState
{
    Login,
    CarPort,
    LevelUI,
    readyMatch,
    Matching,
    JinjiMatching,
    scUI,
    treasureUI,
    chengjiu,
    jinjiUI,
    backChuji,
    backJinji,
    backLevel,
}
