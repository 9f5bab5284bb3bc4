using UnityEngine;

public class CarCamera : MonoBehaviour
{
    public static CarCamera Instance;

    public bool bShakeByHit = false;
    public Transform target;

    void Awake()
    {
        Instance = this;
    }

    public void startMatch()
    {
        target = MatchControllderBase.instance.mycar.transform;
    }
}
