// overtime: finish the laps in time; each lap done adds the level's limittime again
public class AddTimeMatchController : MatchControllderBase
{
    private int lap = 0;

    protected override bool isFailue()
    {
        return isTimeOut();
    }

    protected override bool isFinishSuccess()
    {
        if (mycar.finishLapNum >= config.finishLapNum)
        {
            isSuccess = true;
            return true;
        }
        if (mycar.finishLapNum > lap)
        {
            lap = mycar.finishLapNum;
            limitT += config.limittime;
        }
        return false;
    }

    public void addTime(int t)
    {
        limitT = t;
        reset();
    }
}
