using UnityEngine;

// versus: knock AI cars out with lightning; all finishLapNum of them wins at once,
// else when the time runs out star1num..star3num knocked out give the stars
public class KillMatchController : MatchControllderBase
{
    private int getKillNum()
    {
        return MatchManager.Instance.cars.Count - getCarNum();
    }

    protected override bool isFailue()
    {
        if (isTimeOut())
        {
            currStar = getCountStar(getKillNum());
            isSuccess = currStar > 0;
            return true;
        }
        return false;
    }

    protected override bool isFinishSuccess()
    {
        if (getKillNum() >= Mathf.Clamp(config.finishLapNum, 1, MatchManager.Instance.cars.Count - 1))
        {
            currStar = getCountStar(getKillNum());
            isSuccess = true;
            return true;
        }
        return false;
    }

    public void addTime(int t)
    {
        limitT = t;
        reset();
    }
}
