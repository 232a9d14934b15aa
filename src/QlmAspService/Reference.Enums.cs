namespace QlmAspService
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
    public enum QlmEventType
    {
        Error = 1,
        Warning = 2,
        Information = 4,
        Verbose = 8,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
    public enum EUserType
    {
        Vendor,
        Reseller,
        Customer,
    }
}
