using UnityEngine;

public class TaotaiController : MatchControllderBase
{
    protected delegate void tipMehod();

    protected tipMehod tipExec;
    private float tt = 0f;
    private bool isOver = false;

    protected ConfigManager configManager = ConfigManager.GetInstance();
    protected override void PreMatch_End()
    {
        base.PreMatch_End();
        
        limitT = config.limittime == 0f ? 10f : config.limittime;
    }


    protected override bool isFinishSuccess()
    {
        if (instance.isStartMatch && instance.getCarNum() == 1)
        {
            currStar = 3;
            isSuccess = true;
            return true;
        }

        return false;
    }


    private int getCurrStar(int place)
    {
        if (place == 1)
        {
            return 3;
        }
        if (place == 2)
        {
            return 2;
        }
        else if (place == 3)
        {
            return 1;
        }

        return 0;
    }

    

    protected override bool isFailue()
    {
        if (matchUI.time <= 0f && mycar.finishLapNum == -1)
        {
            matchUI.time = limitT;
        }

        if (instance.isStartMatch)
        {
            matchUI.tmpT += Time.deltaTime;

            if (matchUI.time <= 0f)
            {
                matchUI.tmpT = 0f;
                int playCount = MatchInfo.PlayerCount;
                matchUI.setTip1Lab("The" + playCount + " place was eliminated");
                bool isFinish = instance.deleteAICarIndex();
                if (isFinish)
                {
                    currStar = getCurrStar(playCount);
                    //促发关卡通关
                    if (currStar > 0)
                    {
                        isSuccess = true;
                        isOver = true;
                    }
                    else
                    {
                        isSuccess = false;
                        isOver = true;
                    }

                }
            } 
        }
             

                
        return isOver;
    }
  

    public void addTime(int t)
    {
        
    }

    protected override void matchChengjiu()
    {
        configManager.FinishTaotaiDayNum++;
        configManager.FinishTaotaiHistoryNum++;
        configManager.isChengjiuConditionFinish((int)ChengjiuType.historyType, 32, configManager.FinishTaotaiHistoryNum);
        configManager.isChengjiuConditionFinish((int)ChengjiuType.dayType, 32, configManager.FinishTaotaiDayNum);
    }

}
