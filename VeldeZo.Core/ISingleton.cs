namespace VeldeZo.Core
{
    /// <summary>
    /// Marks a service of which the application keeps a single instance.
    /// </summary>
    public interface ISingleton
    {
    }
}
