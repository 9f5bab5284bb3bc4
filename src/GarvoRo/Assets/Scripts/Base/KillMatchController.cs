using UnityEngine;

// versus: knock out the level's number (finishLapNum) of AI cars with lightning before the time runs out
public class KillMatchController : MatchControllderBase
{
    protected override bool isFailue()
    {
        return isTimeOut();
    }

    protected override bool isFinishSuccess()
    {
        int aiNum = MatchManager.Instance.cars.Count - 1;
        if (isStartMatch && aiNum + 1 - getCarNum() >= Mathf.Clamp(config.finishLapNum, 1, aiNum))
        {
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
