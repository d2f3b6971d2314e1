namespace CommsLibNetX
{
    /// <summary>
    /// Names the connection types a protocol can run over, and the name it is shown by.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ConnectionTypesAttribute : Attribute
    {
        public ConnectionTypesAttribute(Comms.ConnectionType[] connectionTypes)
        {
            ConnectionTypes = connectionTypes;
        }

        public Comms.ConnectionType[] ConnectionTypes { get; }

        public string DisplayName { get; set; }
    }
}
