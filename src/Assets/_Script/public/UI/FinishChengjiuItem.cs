using UnityEngine;

public class FinishChengjiuItem : MonoBehaviour
{
    public bool isF;
    public UILabel finishL;
    public UILabel chengjiuName;
}
