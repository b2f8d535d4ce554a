/// <summary>
/// The particles that ProjectManager plays; each indexes one object in ProjectManager.particles.
/// </summary>
public enum Particle_name
{
	Task_Complition
}
