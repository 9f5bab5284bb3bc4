using UnityEngine;

public class KKUtils
{
	public static void AddHeadLightsEffect(Transform car, bool isOn)
	{
		addEffect(car, "HeadLights", isOn);
	}

	public static void AddHeadChedengsEffect(Transform car, bool isOn)
	{
		addEffect(car, "HeadChedengs", isOn);
	}

	private static void addEffect(Transform car, string effect, bool isOn)
	{
		GameObject go = GameObject.Instantiate(Resources.Load(ResourcePathDefine.ResourceSkillPath + effect)) as GameObject;
		go.transform.parent = car;
		go.transform.localPosition = Vector3.zero;
		go.transform.localEulerAngles = Vector3.zero;
		go.SetActive(isOn);
	}
}
