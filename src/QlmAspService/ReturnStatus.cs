namespace QlmAspService
{
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Xml.Serialization.XmlType(Namespace = "http://www.licensing-vendor.example/qlmweb")]
    public enum ReturnStatus : int
    {
        Success = 0,
        Warning = 1,
        Error = 2,
        NotSet = 3,
    }
}
