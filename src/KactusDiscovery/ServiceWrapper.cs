namespace KactusDiscovery
{
    /// <summary>
    /// Crea el canal net.tcp hacia el servidor de aplicaciones; host es el nombre del servidor y
    /// port su puerto. El contrato exige sesión, que net.tcp da sin seguridad de transporte.
    /// </summary>
    public class ServiceWrapper<T>
    {
        public ServiceWrapper(string host, string port)
        {
            System.ServiceModel.NetTcpBinding binding = new System.ServiceModel.NetTcpBinding(System.ServiceModel.SecurityMode.None);
            System.ServiceModel.EndpointAddress address = new System.ServiceModel.EndpointAddress("net.tcp://" + host + ":" + port + "/");
            System.ServiceModel.ChannelFactory<T> factory = new System.ServiceModel.ChannelFactory<T>(binding, address);
            KnownTypesSerializerBehavior.Apply(factory.Endpoint);
            Channel = factory.CreateChannel();
        }

        public T Channel { get; private set; }
    }
}
