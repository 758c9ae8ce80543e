namespace IccLionConnector.Services
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.bpo.hp.com/EngineOperations")]
    public enum DryTimePreset
    {

        DT_R,

        DT_E,

        DT_A,

        DT_M,

        DT_N,
    }
}
