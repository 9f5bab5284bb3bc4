using UnityEngine;

public class Test : MonoBehaviour
{
    void Start()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }


    void Update()
    {
      
    }
}
