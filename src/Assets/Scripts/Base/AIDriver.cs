using UnityEngine;

// an AI car: drives its laps on its own at maxSpeed once the race has started
public class AIDriver : Car
{
    public static float lapLength = 600f;

    protected override void Update()
    {
        base.Update();
        if (MatchControllderBase.instance != null && MatchControllderBase.instance.isStartMatch)
        {
            lapPos += maxSpeed * speedRate * Time.deltaTime / lapLength;
            finishLapNum = (int)lapPos;
        }
    }
}
