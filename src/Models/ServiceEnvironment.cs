namespace LocationUIF.Models
{
    /// <summary>
    /// The inference service environment that a run is sent to; kept in the app's settings by name.
    /// </summary>
    public enum ServiceEnvironment
    {
        Production,
        Dogfood,
        Int,
        Custom
    }
}
