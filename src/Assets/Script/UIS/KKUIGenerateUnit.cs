using UnityEngine;

public class KKUIGenerateUnit : MonoBehaviour
{
	public Vector3 pos = Vector3.zero;

	public void SetPos()
	{
		transform.localPosition = pos;
	}
}
