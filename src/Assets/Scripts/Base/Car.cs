using UnityEngine;

// a car in the race: the values the match rules read (no driving physics)
public class Car : MonoBehaviour
{
    public bool isPower = false;
    public int finishLapNum = -1;
    public float lapPos = 0f;
    public float maxSpeed;
    public float AccSpeed;
    public float speedRate = 1f;
    public float magnetTime = 0f;
    public float magnetDurationTime = 10f;

    private float rateTime = 0f;
    private float powerTime = 0f;

    public void setRate(float rate, float t)
    {
        speedRate = rate;
        rateTime = t;
    }

    public void setPower(float t)
    {
        isPower = true;
        powerTime = t;
    }

    protected virtual void Update()
    {
        if (rateTime > 0f)
        {
            rateTime -= Time.deltaTime;
            if (rateTime <= 0f)
            {
                speedRate = 1f;
            }
        }
        if (powerTime > 0f)
        {
            powerTime -= Time.deltaTime;
            if (powerTime <= 0f)
            {
                isPower = false;
            }
        }
    }

    public void OnTriggerEnter(Collider other)
    {
        MatchControllderBase m = MatchControllderBase.instance;
        if (other.gameObject.name == "FinishLine" && m != null && m.isStartMatch)
        {
            finishLapNum = Mathf.Max(finishLapNum, 0) + 1;
            lapPos = finishLapNum;
        }
    }
}
