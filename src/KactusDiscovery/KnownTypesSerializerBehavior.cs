namespace KactusDiscovery
{
    /// <summary>
    /// Serializador de contrato de datos que recibe los ServiceKnownType de cada operación
    /// (object[] en IBridgeService). El WCF de Mono no los entrega en las operaciones síncronas, y
    /// sin ellos un arreglo pasado como object no se serializa.
    /// </summary>
    public class KnownTypesSerializerBehavior : System.ServiceModel.Description.DataContractSerializerOperationBehavior
    {
        private readonly System.ServiceModel.Description.OperationDescription operation;

        private KnownTypesSerializerBehavior(System.ServiceModel.Description.OperationDescription operation)
            : base(operation)
        {
            this.operation = operation;
        }

        /// <summary>
        /// Reemplaza el serializador de cada operación del endpoint; se llama antes de abrirlo.
        /// </summary>
        public static void Apply(System.ServiceModel.Description.ServiceEndpoint endpoint)
        {
            foreach (System.ServiceModel.Description.OperationDescription operation in endpoint.Contract.Operations)
            {
                operation.Behaviors.Remove<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                operation.Behaviors.Add(new KnownTypesSerializerBehavior(operation));
            }
        }

        public override System.Runtime.Serialization.XmlObjectSerializer CreateSerializer(System.Type type, string name, string ns, System.Collections.Generic.IList<System.Type> knownTypes)
        {
            return base.CreateSerializer(type, name, ns, System.Linq.Enumerable.ToList(System.Linq.Enumerable.Union(knownTypes, operation.KnownTypes)));
        }
    }
}
