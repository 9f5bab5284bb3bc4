using UnityEngine;

public class Tip1UI : TipBase
{
    public UILabel tipL;

    public void setLab(string s)
    {
        tipL.text = s;
    }

    public override void close()
    {
        CancelInvoke("guanbi");
        base.close();
    }
}
