/// <summary>
/// The particle effects that blocks can place in the world.
/// </summary>
public enum ParticleType
{
    PortalLight
}
