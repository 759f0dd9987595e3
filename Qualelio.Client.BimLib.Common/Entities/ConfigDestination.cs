namespace Qualelio.Client.BimLib.Common.Entities
{
    /// <summary>
    /// Where the configurator writes a config node.
    /// </summary>
    public enum ConfigDestination
    {
        Local
    }
}
