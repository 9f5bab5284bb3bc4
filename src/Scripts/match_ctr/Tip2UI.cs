using UnityEngine;

public class Tip2UI : TipBase
{
    public TipItem item;

    public void pushInfo(int id, int type, string info)
    {
        item.tipL.text = info;
    }

    public void startPop()
    {
        CancelInvoke("guanbi");
        close();
    }
}
