using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 十连抽结果
/// </summary>
public class LianxuChoujiang : PopBase
{
    public int startIndex;
    public UISprite[] spArr;
    public UILabel[] labArr;
    public UIButton closeBtn;

    void Start()
    {
        UIEventListener.Get(closeBtn.gameObject).onClick = closeDown;
    }

    void closeDown(GameObject go)
    {
        Exit();
    }

    // shows the ten prizes; those from startIndex on were skipped by the jump and are paid here
    public void setContent(List<int> list)
    {
        TreasureUI treasure = UIManager.GetInstance().getUI(PageType.treasure) as TreasureUI;
        for (int i = 0; i < list.Count && i < spArr.Length; i++)
        {
            TreasureItem item = treasure.getItem(list[i]);
            spArr[i].spriteName = item.spname;
            labArr[i].text = item.treasureNameLab.text;
            if (i >= startIndex)
            {
                getJiangli(item);
            }
        }
    }

    void getJiangli(TreasureItem item)
    {
        ConfigManager config = ConfigManager.GetInstance();
        if (item.itemType == 0)
        {
            config.Money = item.Num;
        }
        else if (item.itemType == 1)
        {
            config.CurrItem1 = item.Num;
        }
        else if (item.itemType == 2)
        {
            config.CurrItem2 = item.Num;
        }
        else if (item.itemType == 3)
        {
            config.CurrItem3 = item.Num;
        }
        else if (item.itemType == 4)
        {
            config.setUnlockCar(item.Num);
        }
    }
}
