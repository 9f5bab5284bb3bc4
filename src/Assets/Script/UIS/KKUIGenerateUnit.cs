using UnityEngine;

public class KKUIGenerateUnit : MonoBehaviour
{
	public void SetPos()
	{
		transform.localPosition = Vector3.zero;
	}
}
