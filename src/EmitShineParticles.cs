using UnityEngine;

/// <summary>
/// The shine played over the screen when something is done.
/// </summary>
[RequireComponent(typeof(ParticleSystem))]
public class EmitShineParticles : Singleton<EmitShineParticles>
{
	public void EmitTheParticles ()
	{
		GetComponent<ParticleSystem> ().Play ();
	}
}
