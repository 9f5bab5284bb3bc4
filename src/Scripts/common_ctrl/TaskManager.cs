using UnityEngine;

/// <summary>
/// 新手引导
/// </summary>
public class TaskManager : MonoBehaviour
{
	public static TaskManager Instance;

	public delegate void TaskMethod();

	public TaskMethod taskExec;

	void Awake()
	{
		Instance = this;
		taskExec = idle;
	}

	void Update()
	{
		taskExec();
	}

	void idle()
	{
	}

	// the guide's first step waits for the garage, then shows the study guide
	public void newGuide()
	{
		if (UICarPort.Instance != null && UICarPort.Instance.isOpen)
		{
			UIManager.GetInstance().openUI(PageType.chuangguan);
			taskExec = idle;
		}
	}

	// the study guide was confirmed: the guide is over
	public void skillGuidDriftDown()
	{
		taskExec = idle;
	}

	public void resetTaskExecIdel()
	{
		taskExec = idle;
	}
}
