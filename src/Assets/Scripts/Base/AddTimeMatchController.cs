// overtime: each lap done adds the level's limittime again; when the time runs out the laps done give the stars
// (star1num..star3num laps, "Finish N lap" on the level page); all finishLapNum laps win at once
public class AddTimeMatchController : MatchControllderBase
{
    private int lap = 0;

    protected override bool isFailue()
    {
        if (isTimeOut())
        {
            currStar = getCountStar(mycar.finishLapNum);
            isSuccess = currStar > 0;
            return true;
        }
        return false;
    }

    protected override bool isFinishSuccess()
    {
        if (mycar.finishLapNum >= config.finishLapNum)
        {
            currStar = 3;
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
