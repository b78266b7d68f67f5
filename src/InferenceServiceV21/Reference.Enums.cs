namespace LocationUIF.InferenceServiceV21 {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://inference.location.live.com")]
    public enum CrowdSourcingLevel {
        
        None,
        
        Low,
        
        Medium,
        
        High,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://inference.location.live.com")]
    public enum ResolverResult {
        
        Success,
        
        CouldNotDetermineLocation,
    }
}
