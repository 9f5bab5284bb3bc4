/*
 * Measures the average frame rate over real-time windows of updateInterval seconds and writes it
 * to the label every frame. The label shows the last finished window's value, and reads 0.00 until
 * the first window closes.
 */
using UnityEngine;

public class ShowFps : MonoBehaviour
{
    private double lastInterval;

    private int frames = 0;

    private float currFPS;

    public UILabel fpsLab;
    public float updateInterval = 0.5f;

    void Start()
    {
        lastInterval = Time.realtimeSinceStartup;
        frames = 0;
    }

    // Update is called once per frame
    void Update()
    {
        //按照周期更新帧率，默认0.5秒更新一次帧率，更新间隔由updateInterval适配
        ++frames;
        float timeNow = Time.realtimeSinceStartup;

        if (timeNow > lastInterval + updateInterval)//判断是否到达一定周期
        {
            // For example, 30 frames over 0.5 s gives 60.00.
            currFPS = (float)(frames / (timeNow - lastInterval));//计算平均帧率，帧数除以时间
            frames = 0;//清空
            lastInterval = timeNow;//保存此次更新时间
        }
        fpsLab.text = currFPS.ToString("f2");
    }

}
