using UnityEngine;

/// <summary>
/// Forces the renderer into a fixed render queue; a higher value draws later.
/// </summary>
public class SetRenderQueue : MonoBehaviour
{
	public int renderQueue;
	Material mMat;
	Renderer ren;

	// Use this for initialization
	void Start ()
	{
		ren = GetComponent<Renderer>();

		// Try to find a particle renderer if no standard one is present.
		if (ren == null)
		{
			ParticleSystem ps = GetComponent<ParticleSystem>();
			if (ps != null) ren = ps.GetComponent<Renderer>();
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (ren != null)
		{
			// The queue is set on a copy so that the shared material keeps its own queue.
			if (mMat == null) mMat = new Material(ren.sharedMaterial);
			mMat.renderQueue = renderQueue;
			ren.material = mMat;
		}
	}

	void OnDestroy()
	{
		if (mMat != null) Destroy(mMat);
	}
}
