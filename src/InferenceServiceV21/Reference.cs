namespace LocationUIF.InferenceServiceV21 {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://inference.location.live.com")]
    public class RequestHeader : System.ComponentModel.INotifyPropertyChanged {
        
        private System.DateTime timestampField;
        
        private System.Guid applicationIdField;
        
        private System.Guid trackingIdField;
        
        private DeviceProfile deviceProfileField;
        
        private string authorizationField;
        
        private MarketIdentifier marketIdentifierField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public System.DateTime Timestamp {
            get {
                return this.timestampField;
            }
            set {
                this.timestampField = value;
                this.RaisePropertyChanged("Timestamp");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public System.Guid ApplicationId {
            get {
                return this.applicationIdField;
            }
            set {
                this.applicationIdField = value;
                this.RaisePropertyChanged("ApplicationId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public System.Guid TrackingId {
            get {
                return this.trackingIdField;
            }
            set {
                this.trackingIdField = value;
                this.RaisePropertyChanged("TrackingId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public DeviceProfile DeviceProfile {
            get {
                return this.deviceProfileField;
            }
            set {
                this.deviceProfileField = value;
                this.RaisePropertyChanged("DeviceProfile");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string Authorization {
            get {
                return this.authorizationField;
            }
            set {
                this.authorizationField = value;
                this.RaisePropertyChanged("Authorization");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public MarketIdentifier MarketIdentifier {
            get {
                return this.marketIdentifierField;
            }
            set {
                this.marketIdentifierField = value;
                this.RaisePropertyChanged("MarketIdentifier");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://inference.location.live.com")]
    public class DeviceProfile : System.ComponentModel.INotifyPropertyChanged {
        
        private System.Guid clientGuidField;
        
        private string deviceTypeField;
        
        private string oSVersionField;
        
        private string lFVersionField;
        
        private string platformField;
        
        private string extendedDeviceInfoField;
        
        private string deviceIdField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.Guid ClientGuid {
            get {
                return this.clientGuidField;
            }
            set {
                this.clientGuidField = value;
                this.RaisePropertyChanged("ClientGuid");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DeviceType {
            get {
                return this.deviceTypeField;
            }
            set {
                this.deviceTypeField = value;
                this.RaisePropertyChanged("DeviceType");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string OSVersion {
            get {
                return this.oSVersionField;
            }
            set {
                this.oSVersionField = value;
                this.RaisePropertyChanged("OSVersion");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string LFVersion {
            get {
                return this.lFVersionField;
            }
            set {
                this.lFVersionField = value;
                this.RaisePropertyChanged("LFVersion");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Platform {
            get {
                return this.platformField;
            }
            set {
                this.platformField = value;
                this.RaisePropertyChanged("Platform");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ExtendedDeviceInfo {
            get {
                return this.extendedDeviceInfoField;
            }
            set {
                this.extendedDeviceInfoField = value;
                this.RaisePropertyChanged("ExtendedDeviceInfo");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DeviceId {
            get {
                return this.deviceIdField;
            }
            set {
                this.deviceIdField = value;
                this.RaisePropertyChanged("DeviceId");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://inference.location.live.com")]
    public class TileIdentifier : System.ComponentModel.INotifyPropertyChanged {
        
        private string tileIdField;
        
        private System.Guid cachedVersionField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TileId {
            get {
                return this.tileIdField;
            }
            set {
                this.tileIdField = value;
                this.RaisePropertyChanged("TileId");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.Guid CachedVersion {
            get {
                return this.cachedVersionField;
            }
            set {
                this.cachedVersionField = value;
                this.RaisePropertyChanged("CachedVersion");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://inference.location.live.com")]
    public class TilingResult : System.ComponentModel.INotifyPropertyChanged {
        
        private ResponseStatus responseStatusField;
        
        private string tileResultField;
        
        private System.Guid trackingIdField;
        
        private ExtendedV21Result extendedV21ResultField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ResponseStatus ResponseStatus {
            get {
                return this.responseStatusField;
            }
            set {
                this.responseStatusField = value;
                this.RaisePropertyChanged("ResponseStatus");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string TileResult {
            get {
                return this.tileResultField;
            }
            set {
                this.tileResultField = value;
                this.RaisePropertyChanged("TileResult");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public System.Guid TrackingId {
            get {
                return this.trackingIdField;
            }
            set {
                this.trackingIdField = value;
                this.RaisePropertyChanged("TrackingId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public ExtendedV21Result ExtendedV21Result {
            get {
                return this.extendedV21ResultField;
            }
            set {
                this.extendedV21ResultField = value;
                this.RaisePropertyChanged("ExtendedV21Result");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://inference.location.live.com")]
    public class ExtendedV21Result : System.ComponentModel.INotifyPropertyChanged {
        
        private CrowdSourcingLevel crowdSourcingLevelField;
        
        private System.DateTime serverUtcTimeField;
        
        private string detectionTypeField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CrowdSourcingLevel CrowdSourcingLevel {
            get {
                return this.crowdSourcingLevelField;
            }
            set {
                this.crowdSourcingLevelField = value;
                this.RaisePropertyChanged("CrowdSourcingLevel");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime ServerUtcTime {
            get {
                return this.serverUtcTimeField;
            }
            set {
                this.serverUtcTimeField = value;
                this.RaisePropertyChanged("ServerUtcTime");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DetectionType {
            get {
                return this.detectionTypeField;
            }
            set {
                this.detectionTypeField = value;
                this.RaisePropertyChanged("DetectionType");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
