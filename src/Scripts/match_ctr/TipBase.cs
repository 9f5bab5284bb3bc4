/*
 * Tip base that marks itself open, restarts its scale tween on refresh, and can close itself after
 * a delay.
 */
using UnityEngine;

public class TipBase : UIBase
{
    public TweenScale tipScale;
    public override void Refresh(object refreshData)
    {
        isOpen = true;
        OnRefresh();
        if (tipScale != null)
        {
            tipScale.enabled = true;
            tipScale.ResetToBeginning();
        }
    }

    public virtual void Exit()
    {
        isOpen = false;
        OnExit();
    }

    public virtual void close()
    {
        // Invoke finds guanbi by name, so renaming that method stops the two-second close.
        Invoke("guanbi", 2);
        
    }

    void guanbi()
    {
        this.Exit();
        isOpen = false;
    }
}
