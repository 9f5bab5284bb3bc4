using UnityEngine;

public class Circler : MonoBehaviour
{


    /// <summary>
    /// 旋转中心就是车的位置
    /// </summary>
    public Transform target;

    public bool enableTargetRotate = true;

    public Vector3 baseCenterV3 = new Vector3(-0.5f, 0f, 1.5f);
    Vector3 carRotationCenter = Vector3.zero;
    public float carRotionAngle = 20;
 
    int mose_xDirection = 1;

    public float distance = 4.0f;
    public float cameraRotationFactor = 8.0f;
    public float carRotationFactor = -16.0f;
    public float carRotationSpeed = 5f;
    public float cameraDistanceMax = 5f;
    public float cameraDistanceMin =2.5f;

    public float scrollFactor = -2;
    public float scrollSpeed = 2.0f;
    public float touchZoomFactor = 0.1f;
    public float touchMoveFactor = 0.1f;
    public float touchCarRotationFactor = -0.4f;
    float targetDistance;
    Quaternion targetRotation;
    public bool m_IsStartDrag;
    Vector3 oldPos;
    Quaternion oldRotation;
    public float m_YawLimitMin;
    public float m_YawLimitMax;
    public float m_PitchLimitMin;
    public float m_PitchLimitMax;
    float m_PrePitchLimitMin;
    float m_PrePitchLimitMax;
    Vector3 m_RelativeDir = Vector3.zero;
    /// <summary>
    /// 这个是摄像机的偏移角
    /// </summary>
    public float m_Yaw;
    public float m_Pitch;
  

    public void Reset()
    {
     
        target = GameObject.Find("CarPort").transform;
        carRotationCenter = target.position + baseCenterV3;

        m_RelativeDir = transform.InverseTransformDirection(carRotationCenter - transform.position).normalized;
        distance = Vector3.Distance(carRotationCenter, transform.position);
        targetDistance = distance;
        targetRotation = target.rotation;
        m_Yaw = transform.rotation.eulerAngles.y;
        m_Pitch = transform.rotation.eulerAngles.x;
        ClampYawPitch();

    }

    public void SetNewPitchRange(float fPitchLimitMin,float fPitchLimitMax)
    {
        m_PitchLimitMin = fPitchLimitMin;
        m_PitchLimitMax = fPitchLimitMax;
    }

    public void ResetPtichRange()
    {
        m_PitchLimitMin = m_PrePitchLimitMin;
        m_PitchLimitMax = m_PrePitchLimitMax;
    }


   

    void Start() 
    {
        Reset();
        m_PrePitchLimitMin = m_PitchLimitMin;
        m_PrePitchLimitMax = m_PitchLimitMax;
        oldPos = transform.position;
        oldRotation = transform.rotation;
    }

    void OnDestory()
    {
  
    }
   
    void LateUpdate()
    {
        if (Application.isEditor || Application.platform == RuntimePlatform.WindowsPlayer)
        {
            if (Input.GetMouseButtonDown(0))
            {
                m_IsStartDrag = true;
            }
            else if (Input.GetMouseButtonUp(0))
            {
                m_IsStartDrag = false;
            }
            if (m_IsStartDrag)
            {
                float axisX = Mathf.Clamp(Input.GetAxis("Mouse X"), -3f, 3f) / 3;
                float axisY = Mathf.Clamp(Input.GetAxis("Mouse Y"), -3f, 3f) / 3;

                m_Pitch -= cameraRotationFactor * axisY;
                m_Yaw = transform.eulerAngles.y;//camera 依然绕着自己中心旋转                
                ClampYawPitch();
                transform.rotation = Quaternion.Euler(m_Pitch, m_Yaw, transform.rotation.eulerAngles.z);

                if (enableTargetRotate)
                {
                    targetRotation = Quaternion.Euler(targetRotation.eulerAngles.x, targetRotation.eulerAngles.y + carRotationFactor * axisX, targetRotation.eulerAngles.z);
                }

                //方向朝左滑
                if (axisX > 0)
                {
                    mose_xDirection = -1;
                }
                //方向朝右滑
                if (axisX < 0)
                {
                    mose_xDirection = 1;
                }


                //旋转车
                target.RotateAround(carRotationCenter, target.transform.up, carRotationFactor * axisX);
            }
            else
            {
                target.RotateAround(carRotationCenter, target.transform.up, carRotionAngle * Time.deltaTime * mose_xDirection);
            }

            distance = Mathf.Lerp(distance, targetDistance, Time.deltaTime * scrollSpeed);
            
            transform.position = transform.rotation * -m_RelativeDir * distance + carRotationCenter;
        }
        else
        {
            if (Input.touchCount == 1)
            {
                Touch touch = Input.GetTouch(0);
                if (touch.phase == TouchPhase.Began)
                {
                    m_IsStartDrag = true;
                }
                else if (touch.phase == TouchPhase.Ended)
                {
                    m_IsStartDrag = false;
                }
            }
            if (m_IsStartDrag && Input.touchCount > 0)
            {
                float release = 0;
                Touch touch = Input.GetTouch(0);
                if (touch.phase == TouchPhase.Moved)
                {
                    m_Pitch -= touchMoveFactor * touch.deltaPosition.y;
                    m_Yaw = transform.eulerAngles.y;//camera 依然绕着自己中心旋转
                    release = touch.deltaPosition.x;
                    if (touch.deltaPosition.x > 100)
                    {
                        release = 100;
                    }
                    if (touch.deltaPosition.x < -100)
                    {
                        release = -100;
                    }
                    
                    ClampYawPitch();
                    transform.rotation = Quaternion.Euler(m_Pitch, m_Yaw, transform.rotation.eulerAngles.z);

                    //目标车要旋转
                    if (enableTargetRotate)
                    {
                        targetRotation = Quaternion.Euler(targetRotation.eulerAngles.x, targetRotation.eulerAngles.y + touchCarRotationFactor * release, targetRotation.eulerAngles.z);
                    }
                    target.RotateAround(carRotationCenter, target.transform.up, touchCarRotationFactor * release);

                    if (release > 0)
                    {
                        mose_xDirection = -1;
                    }
                    if (release < 0)
                    {
                        mose_xDirection = 1;
                    }
                }               
               
            }
            else
            {
                target.RotateAround(carRotationCenter, target.transform.up, 20 * Time.deltaTime * mose_xDirection);
            }
            distance = Mathf.Lerp(distance, targetDistance, Time.deltaTime * scrollSpeed);
            transform.position = transform.rotation * -m_RelativeDir * distance + carRotationCenter;
           
           
        }
       
    }

    void ClampYawPitch()
    {
        if (m_Pitch > 180)
        {
            m_Pitch -= 360;
        }
        if (m_Pitch < -180)
        {
            m_Pitch += 360;
        }
        if (m_YawLimitMin != 0 || m_YawLimitMax != 0)
        {
            if (m_Yaw > 180)
            {
                m_Yaw = ClampAngle(m_Yaw - 360, m_YawLimitMin, m_YawLimitMax);
            }
            else
            {
                m_Yaw = ClampAngle(m_Yaw, m_YawLimitMin, m_YawLimitMax);
            }
        }
        if (m_PitchLimitMin != 0 || m_PitchLimitMax != 0)
        {
            m_Pitch = ClampAngle(m_Pitch, m_PitchLimitMin, m_PitchLimitMax);
        }
    }

    static float ClampAngle(float angle, float min, float max)
    {
        if (angle < -360)
        {
            angle += 360;
        }
        if (angle > 360)
        {
            angle -= 360;
        }
        return Mathf.Clamp(angle, min, max);
    }

    /// <summary>
    /// NGUI动画
    /// </summary>
    public void OnTweenEnd()
    {
        Reset();
        this.enabled = true;
    }

    public void OnAfterChangeState(object OptionData)
    {
        this.enabled = true;
    }
}
