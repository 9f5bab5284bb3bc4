using UnityEngine;

/// <summary>
/// 比赛界面
/// </summary>
public class NewMatchUI : UIBase
{
    public float time;
    public float tmpT;
    public UILabel timeL;
    public UILabel item1L;
    public UILabel item2L;
    public UILabel item3L;
    public UIButton skill1Btn;
    public UIButton skill2Btn;
    public UIButton skill3Btn;

    void Start()
    {
        UIEventListener.Get(skill1Btn.gameObject).onClick = skillDown;
        UIEventListener.Get(skill2Btn.gameObject).onClick = skillDown;
        UIEventListener.Get(skill3Btn.gameObject).onClick = skillDown;
        resetItem();
    }

    // time: what is left of the controller's limit in the current round (tmpT is the round's time so far)
    void Update()
    {
        MatchControllderBase m = MatchControllderBase.instance;
        if (m == null)
        {
            return;
        }
        time = m.limitT - (m is TaotaiController ? tmpT : m.useTime);
        timeL.text = ((int)Mathf.Max(time, 0f)).ToString();
    }

    public void setTip1Lab(string s)
    {
        Tip1UI tip = UIManager.GetInstance().openUI(PageType.tip1) as Tip1UI;
        tip.setLab(s);
        tip.close();
    }

    public void resetItem()
    {
        chanceItemLabel(item1L, MatchInfo.ItemNum(1));
        chanceItemLabel(item2L, MatchInfo.ItemNum(2));
        chanceItemLabel(item3L, MatchInfo.ItemNum(3));
    }

    public void chanceItemLabel(UILabel l, int n)
    {
        l.text = n.ToString();
    }

    // an item button uses the item; without any left it opens the item shop
    void skillDown(GameObject go)
    {
        int n = go == skill1Btn.gameObject ? 1 : (go == skill2Btn.gameObject ? 2 : 3);
        if (!MatchInfo.PerformSkill((SkillType)n))
        {
            DaojuUI daoju = UIManager.GetInstance().openUI(PageType.daoju) as DaojuUI;
            daoju.open(n);
        }
    }
}
