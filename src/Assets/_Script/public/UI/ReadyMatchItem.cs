using UnityEngine;

public class ReadyMatchItem : MonoBehaviour
{
    public UILabel nameL;
    public UILabel introL;
    public UILabel tipL;
    public UILabel skillnumL;

    public void setText(string title, string intro, string tip)
    {
        nameL.text = title;
        introL.text = intro;
        tipL.text = tip;
    }
}
