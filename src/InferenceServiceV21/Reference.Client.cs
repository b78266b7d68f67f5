namespace LocationUIF.InferenceServiceV21 {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://inference.location.live.com")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Eutramrl7))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(C2kmrl7))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Nmr7))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Mrl7))]
    public class MulticellNeighbor : object, System.ComponentModel.INotifyPropertyChanged {
        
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
    public class Mrl7 : MulticellNeighbor {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://inference.location.live.com")]
    public class BeaconSignalStrength : object, System.ComponentModel.INotifyPropertyChanged {
        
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
    public class GsmIdentifier : object, System.ComponentModel.INotifyPropertyChanged {
        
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
    public class WifiIdentifier : object, System.ComponentModel.INotifyPropertyChanged {
        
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
    public class UmtsIdentifier : object, System.ComponentModel.INotifyPropertyChanged {
        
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
    public class LteIdentifier : object, System.ComponentModel.INotifyPropertyChanged {
        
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
    public class CdmaIdentifier : object, System.ComponentModel.INotifyPropertyChanged {
        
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
    public class MarketIdentifier : object, System.ComponentModel.INotifyPropertyChanged {
        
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
    public class TileParameters : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string beaconGroupMaskField;
        
        private string blobTypeField;
        
        private string deltaTypeField;
        
        private string encodingTypeField;
        
        private string includeTileDataField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BeaconGroupMask {
            get {
                return this.beaconGroupMaskField;
            }
            set {
                this.beaconGroupMaskField = value;
                this.RaisePropertyChanged("BeaconGroupMask");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BlobType {
            get {
                return this.blobTypeField;
            }
            set {
                this.blobTypeField = value;
                this.RaisePropertyChanged("BlobType");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DeltaType {
            get {
                return this.deltaTypeField;
            }
            set {
                this.deltaTypeField = value;
                this.RaisePropertyChanged("DeltaType");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string EncodingType {
            get {
                return this.encodingTypeField;
            }
            set {
                this.encodingTypeField = value;
                this.RaisePropertyChanged("EncodingType");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string IncludeTileData {
            get {
                return this.includeTileDataField;
            }
            set {
                this.includeTileDataField = value;
                this.RaisePropertyChanged("IncludeTileData");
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
    public class Position : object, System.ComponentModel.INotifyPropertyChanged {
        
        private double latitudeField;
        
        private double longitudeField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Latitude {
            get {
                return this.latitudeField;
            }
            set {
                this.latitudeField = value;
                this.RaisePropertyChanged("Latitude");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Longitude {
            get {
                return this.longitudeField;
            }
            set {
                this.longitudeField = value;
                this.RaisePropertyChanged("Longitude");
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
    public class Result : object, System.ComponentModel.INotifyPropertyChanged {
        
        private ResponseStatus responseStatusField;
        
        private LocationResult locationResultField;
        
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
        public LocationResult LocationResult {
            get {
                return this.locationResultField;
            }
            set {
                this.locationResultField = value;
                this.RaisePropertyChanged("LocationResult");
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
    public class LocationResult : object, System.ComponentModel.INotifyPropertyChanged {
        
        private Position resolvedPositionField;
        
        private double radialUncertaintyField;
        
        private System.Guid trackingIdField;
        
        private ResolverStatus resolverStatusField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Position ResolvedPosition {
            get {
                return this.resolvedPositionField;
            }
            set {
                this.resolvedPositionField = value;
                this.RaisePropertyChanged("ResolvedPosition");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public double RadialUncertainty {
            get {
                return this.radialUncertaintyField;
            }
            set {
                this.radialUncertaintyField = value;
                this.RaisePropertyChanged("RadialUncertainty");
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
        public ResolverStatus ResolverStatus {
            get {
                return this.resolverStatusField;
            }
            set {
                this.resolverStatusField = value;
                this.RaisePropertyChanged("ResolverStatus");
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
    public class ResolverStatus : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string sourceField;
        
        private ResolverResult statusField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Source {
            get {
                return this.sourceField;
            }
            set {
                this.sourceField = value;
                this.RaisePropertyChanged("Source");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ResolverResult Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
                this.RaisePropertyChanged("Status");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://inference.location.live.com")]
    public enum ResponseStatus {
        
        Ok,
        
        UnAuthorized,
        
        Error,
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetLocationUsingFingerprintCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetLocationUsingFingerprintCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public LocationUIF.InferenceServiceV21.Result Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((LocationUIF.InferenceServiceV21.Result)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class LocationInferenceServiceV21Client : System.ServiceModel.ClientBase<LocationUIF.InferenceServiceV21.ILocationInferenceServiceV21> {
        
        private BeginOperationDelegate onBeginGetLocationUsingFingerprintDelegate;
        
        private EndOperationDelegate onEndGetLocationUsingFingerprintDelegate;
        
        private System.Threading.SendOrPostCallback onGetLocationUsingFingerprintCompletedDelegate;
        
        public LocationInferenceServiceV21Client(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public event System.EventHandler<GetLocationUsingFingerprintCompletedEventArgs> GetLocationUsingFingerprintCompleted;
        
        private System.IAsyncResult OnBeginGetLocationUsingFingerprint(object[] inValues, System.AsyncCallback callback, object asyncState) {
            LocationUIF.InferenceServiceV21.RequestHeader RequestHeader = ((LocationUIF.InferenceServiceV21.RequestHeader)(inValues[0]));
            LocationUIF.InferenceServiceV21.TileParameters TileParameters = ((LocationUIF.InferenceServiceV21.TileParameters)(inValues[1]));
            LocationUIF.InferenceServiceV21.BeaconFingerprint BeaconFingerprint = ((LocationUIF.InferenceServiceV21.BeaconFingerprint)(inValues[2]));
            return base.Channel.BeginGetLocationUsingFingerprint(RequestHeader, TileParameters, BeaconFingerprint, callback, asyncState);
        }
        
        private object[] OnEndGetLocationUsingFingerprint(System.IAsyncResult result) {
            LocationUIF.InferenceServiceV21.Result retVal = base.Channel.EndGetLocationUsingFingerprint(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetLocationUsingFingerprintCompleted(object state) {
            if ((this.GetLocationUsingFingerprintCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetLocationUsingFingerprintCompleted(this, new GetLocationUsingFingerprintCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetLocationUsingFingerprintAsync(LocationUIF.InferenceServiceV21.RequestHeader RequestHeader, LocationUIF.InferenceServiceV21.TileParameters TileParameters, LocationUIF.InferenceServiceV21.BeaconFingerprint BeaconFingerprint) {
            if ((this.onBeginGetLocationUsingFingerprintDelegate == null)) {
                this.onBeginGetLocationUsingFingerprintDelegate = new BeginOperationDelegate(this.OnBeginGetLocationUsingFingerprint);
            }
            if ((this.onEndGetLocationUsingFingerprintDelegate == null)) {
                this.onEndGetLocationUsingFingerprintDelegate = new EndOperationDelegate(this.OnEndGetLocationUsingFingerprint);
            }
            if ((this.onGetLocationUsingFingerprintCompletedDelegate == null)) {
                this.onGetLocationUsingFingerprintCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetLocationUsingFingerprintCompleted);
            }
            base.InvokeAsync(this.onBeginGetLocationUsingFingerprintDelegate, new object[] {
                        RequestHeader,
                        TileParameters,
                        BeaconFingerprint}, this.onEndGetLocationUsingFingerprintDelegate, this.onGetLocationUsingFingerprintCompletedDelegate, null);
        }
    }
}
