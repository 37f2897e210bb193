namespace ExchangeWS.ExchangeWebService {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.832")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public enum AffectedTaskOccurrencesType {
        
        /// <remarks/>
        AllOccurrences,
        
        /// <remarks/>
        SpecifiedOccurrenceOnly,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.832")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public enum AggregateType {
        
        /// <remarks/>
        Minimum,
        
        /// <remarks/>
        Maximum,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.832")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public enum BodyTypeResponseType {
        
        /// <remarks/>
        Best,
        
        /// <remarks/>
        HTML,
        
        /// <remarks/>
        Text,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.832")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public enum BodyTypeType {
        
        /// <remarks/>
        HTML,
        
        /// <remarks/>
        Text,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.832")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public enum CalendarItemCreateOrDeleteOperationType {
        
        /// <remarks/>
        SendToNone,
        
        /// <remarks/>
        SendOnlyToAll,
        
        /// <remarks/>
        SendToAllAndSaveCopy,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.832")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public enum CalendarItemTypeType {
        
        /// <remarks/>
        Single,
        
        /// <remarks/>
        Occurrence,
        
        /// <remarks/>
        Exception,
        
        /// <remarks/>
        RecurringMaster,
    }
}
