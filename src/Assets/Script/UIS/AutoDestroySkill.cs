using UnityEngine;

public class AutoDestroySkill : MonoBehaviour
{
	public float destroyTime = 3f;

	void Update()
	{
		destroyTime -= Time.deltaTime;
		if (destroyTime <= 0f)
		{
			Destroy(gameObject);
		}
	}
}
