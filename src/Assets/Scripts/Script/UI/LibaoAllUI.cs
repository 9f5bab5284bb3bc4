using UnityEngine;

/// <summary>
/// 礼包内容显示 (libao_lbjn / libao_mkl)
/// </summary>
public class LibaoAllUI : MonoBehaviour
{
    public UILabel coinL;
    public UILabel itemL;

    public void notifyUI()
    {
        BuyOtherLibaoUI libao = GetComponent<BuyOtherLibaoUI>();
        string[] arr = ConfigManager.GetInstance().pagesConfig.GetCfg(libao.pagetype).peizhi.Split(',');
        coinL.text = arr[1];
        itemL.text = arr[2] + "/" + arr[3] + "/" + arr[4];
    }
}
