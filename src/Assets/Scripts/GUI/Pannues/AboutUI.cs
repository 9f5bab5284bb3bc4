using UnityEngine;

public class AboutUI : PopBase {
    public UIButton closeBtn;
    // Use this for initialization
    void Start () {
        UIEventListener.Get(closeBtn.gameObject).onClick = closeBtnDown;
        this.Refresh(null);
    }

    void closeBtnDown(GameObject go)
    {
        this.Exit();
    }

}
