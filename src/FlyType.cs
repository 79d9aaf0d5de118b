/// <summary>
/// How a flying creature moves through the air: flapping or gliding.
/// </summary>
public enum FlyType
{
    /// <summary>
    /// The order sets the values: Fly is 0 and Glide is 1.
    /// </summary>
    Fly,
    Glide
}
