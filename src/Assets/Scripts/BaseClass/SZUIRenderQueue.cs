using UnityEngine;

[ExecuteInEditMode]
public class SZUIRenderQueue : MonoBehaviour
{
	public bool runOnlyOnce;
	public bool delay;
	public int renderQueue = 5000;
    // Use this for initialization
    void Start()
    {
		if(delay)
			Invoke ("Reset", 0.03f);
		else
        Reset();
    }

    void Reset()
    {
        var ren = GetComponentsInChildren<Renderer>();
        foreach (Renderer r in ren)
        {
            r.sharedMaterial.renderQueue = renderQueue;
        }
    }
}
