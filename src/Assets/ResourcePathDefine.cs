using UnityEngine;

public class ResourcePathDefine
{
    /// <summary>
    /// 技能路径
    /// </summary>
    public static string ResourceSkillPath = "Skill/Prefab/";

    /// <summary>
    /// 配置。目前放在resoures里面
    /// </summary>
    public static string ResourceCfgPath = "Config/";

    //标志信息
    public static string ResourceShaderPrefabPath = "Shader/";

    //车子的预设路径
    public static string ResourceCarPrefabPath = "jykcarprefab/";

    public static string ResourceCarPath = "jykcarprefab/";

    /// <summary>
    /// 主角的出生点
    /// </summary>
    public static string ResourceBornPointPath = "bornPrefab/";

    /// <summary>
    /// 道具生成点
    /// </summary>
    public static string ResourceItemPointPath = "itemPrefab/";

    /// <summary>
    /// UIPrefabs路径
    /// </summary>
    public static string ResourceUIPath = "UIPrefabs/";

    public static string ResourceTreePath = "treePrefab/";

    public static string ResourceSoundsPath = "sound/";

}
