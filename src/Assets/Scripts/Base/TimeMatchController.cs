using UnityEngine;

public class TimeMatchController : MatchControllderBase
{
    protected delegate void tipMehod();

    protected tipMehod tipExec;
    protected ConfigManager configManager = ConfigManager.GetInstance();

    private void idle()
    {

    }

    protected override void PreMatch_End()
    {
        base.PreMatch_End();
       
        limitT = config.limittime;
    }

    private void start4Exec()
    {
        tipUI = UIManager.GetInstance().openUI(PageType.tip1) as Tip1UI;
        tipUI.setLab("3 Star target：" + config.star3num);
        tipUI.close();
        tipExec = start3Exec;
    }

    private void start3Exec()
    {
        if (config.star3num < useTime)
        {
            tipUI = UIManager.GetInstance().openUI(PageType.tip1) as Tip1UI;
            tipUI.setLab("2 Star target：" + config.star2num);
            tipUI.close();
            tipExec = start2Exec;
        }
    }


    private void start2Exec()
    {
        if (config.star2num < useTime)
        {
            tipUI = UIManager.GetInstance().openUI(PageType.tip1) as Tip1UI;
            tipUI.setLab("一星目标：" + config.star1num);
            tipUI.close();
            tipExec = start1Exec;
        }
    }

    private void start1Exec()
    {
        if (config.star1num < useTime)
        {
            tipUI = UIManager.GetInstance().openUI(PageType.tip1) as Tip1UI;
            tipUI.setLab("Unlock the next mission：" + config.limittime+" finish the game");
            tipUI.close();
            
            tipExec = idle;
        }
    }

    protected override bool isFinishSuccess()
    {

        
        if (tipExec == null)
        {
            tipExec = start4Exec;
        }

        tipExec();

        if (mycar != null && mycar.finishLapNum >= config.finishLapNum)
        {
            int curr = getCurrStar();

            if (curr > 0 && curr >= config.finishStar)
            {
                isSuccess = true;               
            }
            else
            {
                isSuccess = false;
            }

            return true;
        }

        return false;
    }


    private int getCurrStar()
    {
        if (useTime <= config.star3num)
        {
            return 3;
        }
        if (useTime <= config.star2num)
        {
            return 2;
        }
        else if (useTime <= config.star1num)
        {
            return 1;
        }

        return 0;
    }

    public void addTime(int t)
    {
        useTime -= t;
        if (useTime < 0f)
        {
            useTime = 0f;
        }
        NewMatchUI match = UIManager.GetInstance().getUI(PageType.match) as NewMatchUI;
        match.tmpT = 0f;
        
        
        limitT = t;
        
        reset();

        tipUI.setLab("add " + t + " seconds");
        tipUI.close();
    }
    protected override bool isFailue()
    {
        if (instance.isStartMatch)
        {
            useTime += Time.deltaTime;
        }
        

        if (useTime > limitT)
        {
            isSuccess = false;

            return true;
        }


        return false;
    }

    protected override void matchChengjiu()
    {
        configManager.FinishTimeDayNum++;
        configManager.FinishTimeHistoryNum++;
        configManager.isChengjiuConditionFinish((int)ChengjiuType.historyType, 19, configManager.FinishTimeHistoryNum);
        configManager.isChengjiuConditionFinish((int)ChengjiuType.dayType, 19, configManager.FinishTimeDayNum);
    }
}
