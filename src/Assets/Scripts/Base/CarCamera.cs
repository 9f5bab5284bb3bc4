using UnityEngine;

public class CarCamera : MonoBehaviour
{
    public static CarCamera Instance;

    public bool bShakeByHit = false;

    void Awake()
    {
        Instance = this;
    }

    public void startMatch()
    {
    }
}
