namespace KactusDiscovery
{
    /// <summary>
    /// Crea el canal net.tcp hacia el servidor de aplicaciones; valueA es el nombre del host y
    /// valueB su puerto. El contrato exige sesión, que net.tcp da sin seguridad de transporte.
    /// </summary>
    public class ServiceWrapper<T>
    {
        public ServiceWrapper(string valueA, string valueB)
        {
            System.ServiceModel.NetTcpBinding binding = new System.ServiceModel.NetTcpBinding(System.ServiceModel.SecurityMode.None);
            System.ServiceModel.EndpointAddress address = new System.ServiceModel.EndpointAddress("net.tcp://" + valueA + ":" + valueB + "/");
            System.ServiceModel.ChannelFactory<T> factory = new System.ServiceModel.ChannelFactory<T>(binding, address);
            KnownTypesSerializerBehavior.Apply(factory.Endpoint);
            Channel = factory.CreateChannel();
        }

        public T Channel { get; private set; }
    }
}
