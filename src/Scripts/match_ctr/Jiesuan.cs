using UnityEngine;

/// <summary>
/// 结算
/// </summary>
public class Jiesuan : PopBase
{
    public UILabel titleL;
    public UILabel starL;
    public UIButton backBtn;
    public UIButton againBtn;
    private bool isSuccess;

    public bool IsSuccess
    {
        get { return isSuccess; }
        set
        {
            isSuccess = value;
            titleL.text = isSuccess ? "victory" : "fail";
            starL.text = MatchControllderBase.instance.currStar.ToString();
        }
    }

    public override void Refresh(object refreshData)
    {
        base.Refresh(refreshData);
        if (MatchControllderBase.instance != null)
        {
            IsSuccess = MatchControllderBase.instance.isSuccess;
        }
    }

    void Start()
    {
        UIEventListener.Get(backBtn.gameObject).onClick = backDown;
        UIEventListener.Get(againBtn.gameObject).onClick = backDown;
    }

    // back to the levels, or (againBtn) to the race's ready page
    void backDown(GameObject go)
    {
        Exit();
        Time.timeScale = 1f;
        GameFacadeManager.Instance.nextPage(go == againBtn.gameObject ? GameState.backChuji : GameState.backLevel);
    }
}
