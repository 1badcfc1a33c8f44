namespace Velvator.Shared
{
    /// <summary>
    /// Defines the communication domain enumeration that helps GMS/NCTS communication modules and endpoints
    /// to create the respective binding and endpoint names with which they're configured within the metadata of the application
    /// </summary>
    public class CommunicationDomain
    {
        /// <summary>
        /// Indicates that the given communication domain/endpoint pair is for manipulating Community's customs transit management system (phase 2)
        /// </summary>
        public const string NCTS = "NCTS";

        /// <summary>
        /// Indicates that the given communication domain/endpoint pair is for manipulating Community's national customs management system (phase 1)
        /// </summary>
        public const string GMS = "GMS";
    }
}
