using UnityEngine;

// versus: knock AI cars out with lightning; all finishLapNum of them wins at once,
// else when the time runs out star1num..star3num knocked out give the stars
public class KillMatchController : MatchControllderBase
{
    private int getKillNum()
    {
        return MatchManager.Instance.cars.Count - getCarNum();
    }

    private int getKillStar()
    {
        int n = getKillNum();
        return n >= config.star3num ? 3 : (n >= config.star2num ? 2 : (n >= config.star1num ? 1 : 0));
    }

    protected override bool isFailue()
    {
        if (isTimeOut())
        {
            currStar = getKillStar();
            isSuccess = currStar > 0;
            return true;
        }
        return false;
    }

    protected override bool isFinishSuccess()
    {
        if (getKillNum() >= Mathf.Clamp(config.finishLapNum, 1, MatchManager.Instance.cars.Count - 1))
        {
            currStar = getKillStar();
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
