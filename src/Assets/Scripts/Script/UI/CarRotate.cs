using UnityEngine;

public class CarRotate : MonoBehaviour
{
    public float speed = 30f;

    void Update()
    {
        transform.Rotate(new Vector3(0, speed * Time.deltaTime, 0));
    }
}
