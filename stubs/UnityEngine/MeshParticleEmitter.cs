// Stand-in for the Unity engine: a particle emitter; nothing is emitted or drawn here.
namespace UnityEngine;

public class MeshParticleEmitter : Behaviour
{
	public void ClearParticles()
	{
	}
}
