#pragma warning disable 1591

namespace LocationUIF.InferenceServiceV21 {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://inference.location.live.com")]
    public class Eutramrl7 : MulticellNeighbor {
        
        private short mccField;
        
        private short mncField;
        
        private int cidField;
        
        private int earfcnField;
        
        private int physcellidField;
        
        private int tacField;
        
        private int rsrpField;
        
        private int rsrqField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public short mcc {
            get {
                return this.mccField;
            }
            set {
                this.mccField = value;
                this.RaisePropertyChanged("mcc");
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public short mnc {
            get {
                return this.mncField;
            }
            set {
                this.mncField = value;
                this.RaisePropertyChanged("mnc");
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int cid {
            get {
                return this.cidField;
            }
            set {
                this.cidField = value;
                this.RaisePropertyChanged("cid");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int earfcn {
            get {
                return this.earfcnField;
            }
            set {
                this.earfcnField = value;
                this.RaisePropertyChanged("earfcn");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int physcellid {
            get {
                return this.physcellidField;
            }
            set {
                this.physcellidField = value;
                this.RaisePropertyChanged("physcellid");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int tac {
            get {
                return this.tacField;
            }
            set {
                this.tacField = value;
                this.RaisePropertyChanged("tac");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int rsrp {
            get {
                return this.rsrpField;
            }
            set {
                this.rsrpField = value;
                this.RaisePropertyChanged("rsrp");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int rsrq {
            get {
                return this.rsrqField;
            }
            set {
                this.rsrqField = value;
                this.RaisePropertyChanged("rsrq");
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://inference.location.live.com")]
    public class C2kmrl7 : MulticellNeighbor {
        
        private int nidField;
        
        private int sidField;
        
        private int bidField;
        
        private int laField;
        
        private int loField;
        
        private int pnField;
        
        private int weekField;
        
        private int secField;
        
        private int pilotpnphaseField;
        
        private int pilotstrengthField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int nid {
            get {
                return this.nidField;
            }
            set {
                this.nidField = value;
                this.RaisePropertyChanged("nid");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int sid {
            get {
                return this.sidField;
            }
            set {
                this.sidField = value;
                this.RaisePropertyChanged("sid");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int bid {
            get {
                return this.bidField;
            }
            set {
                this.bidField = value;
                this.RaisePropertyChanged("bid");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int la {
            get {
                return this.laField;
            }
            set {
                this.laField = value;
                this.RaisePropertyChanged("la");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int lo {
            get {
                return this.loField;
            }
            set {
                this.loField = value;
                this.RaisePropertyChanged("lo");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int pn {
            get {
                return this.pnField;
            }
            set {
                this.pnField = value;
                this.RaisePropertyChanged("pn");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int week {
            get {
                return this.weekField;
            }
            set {
                this.weekField = value;
                this.RaisePropertyChanged("week");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int sec {
            get {
                return this.secField;
            }
            set {
                this.secField = value;
                this.RaisePropertyChanged("sec");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int pilotpnphase {
            get {
                return this.pilotpnphaseField;
            }
            set {
                this.pilotpnphaseField = value;
                this.RaisePropertyChanged("pilotpnphase");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int pilotstrength {
            get {
                return this.pilotstrengthField;
            }
            set {
                this.pilotstrengthField = value;
                this.RaisePropertyChanged("pilotstrength");
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://inference.location.live.com")]
    public class Nmr7 : MulticellNeighbor {
        
        private short mccField;
        
        private short mncField;
        
        private int lacField;
        
        private int cidField;
        
        private int arfcnField;
        
        private int baseidField;
        
        private int rxField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public short mcc {
            get {
                return this.mccField;
            }
            set {
                this.mccField = value;
                this.RaisePropertyChanged("mcc");
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public short mnc {
            get {
                return this.mncField;
            }
            set {
                this.mncField = value;
                this.RaisePropertyChanged("mnc");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int lac {
            get {
                return this.lacField;
            }
            set {
                this.lacField = value;
                this.RaisePropertyChanged("lac");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int cid {
            get {
                return this.cidField;
            }
            set {
                this.cidField = value;
                this.RaisePropertyChanged("cid");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int arfcn {
            get {
                return this.arfcnField;
            }
            set {
                this.arfcnField = value;
                this.RaisePropertyChanged("arfcn");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int baseid {
            get {
                return this.baseidField;
            }
            set {
                this.baseidField = value;
                this.RaisePropertyChanged("baseid");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int rx {
            get {
                return this.rxField;
            }
            set {
                this.rxField = value;
                this.RaisePropertyChanged("rx");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Lte7))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Gsm7))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UmtsDetection))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(WifiDetection))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CdmaDetection))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Wifi7))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Umts7))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Cdma7))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GsmDetection))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LteDetection))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://inference.location.live.com")]
    public class Detection : object, System.ComponentModel.INotifyPropertyChanged {
        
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
    public class Gsm7 : Detection {
        
        private Nmr7[] nmr7Field;
        
        private short mccField;
        
        private short mncField;
        
        private int lacField;
        
        private int cidField;
        
        private int taField;
        
        private int arfcnField;
        
        private int baseidField;
        
        private int rxField;

        [System.Xml.Serialization.XmlElementAttribute("Nmr7", Order=0)]
        public Nmr7[] Nmr7 {
            get {
                return this.nmr7Field;
            }
            set {
                this.nmr7Field = value;
                this.RaisePropertyChanged("Nmr7");
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public short mcc {
            get {
                return this.mccField;
            }
            set {
                this.mccField = value;
                this.RaisePropertyChanged("mcc");
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public short mnc {
            get {
                return this.mncField;
            }
            set {
                this.mncField = value;
                this.RaisePropertyChanged("mnc");
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int lac {
            get {
                return this.lacField;
            }
            set {
                this.lacField = value;
                this.RaisePropertyChanged("lac");
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int cid {
            get {
                return this.cidField;
            }
            set {
                this.cidField = value;
                this.RaisePropertyChanged("cid");
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int ta {
            get {
                return this.taField;
            }
            set {
                this.taField = value;
                this.RaisePropertyChanged("ta");
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int arfcn {
            get {
                return this.arfcnField;
            }
            set {
                this.arfcnField = value;
                this.RaisePropertyChanged("arfcn");
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int baseid {
            get {
                return this.baseidField;
            }
            set {
                this.baseidField = value;
                this.RaisePropertyChanged("baseid");
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int rx {
            get {
                return this.rxField;
            }
            set {
                this.rxField = value;
                this.RaisePropertyChanged("rx");
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://inference.location.live.com")]
    public class Umts7 : Detection {
        
        private MulticellNeighbor[] itemsField;
        
        private short mccField;
        
        private short mncField;
        
        private int lacField;
        
        private int cidField;
        
        private int uarfcnField;
        
        private int pscField;
        
        private int rscpField;
        
        private int ecnoField;
        
        private int pathlossField;
        
        private int fiulField;
        
        private int fidlField;
        
        private int fintField;

        [System.Xml.Serialization.XmlElementAttribute("Mrl7", typeof(Mrl7), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Nmr7", typeof(Nmr7), Order=0)]
        public MulticellNeighbor[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
                this.RaisePropertyChanged("Items");
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public short mcc {
            get {
                return this.mccField;
            }
            set {
                this.mccField = value;
                this.RaisePropertyChanged("mcc");
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public short mnc {
            get {
                return this.mncField;
            }
            set {
                this.mncField = value;
                this.RaisePropertyChanged("mnc");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int lac {
            get {
                return this.lacField;
            }
            set {
                this.lacField = value;
                this.RaisePropertyChanged("lac");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int cid {
            get {
                return this.cidField;
            }
            set {
                this.cidField = value;
                this.RaisePropertyChanged("cid");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int uarfcn {
            get {
                return this.uarfcnField;
            }
            set {
                this.uarfcnField = value;
                this.RaisePropertyChanged("uarfcn");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int psc {
            get {
                return this.pscField;
            }
            set {
                this.pscField = value;
                this.RaisePropertyChanged("psc");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int rscp {
            get {
                return this.rscpField;
            }
            set {
                this.rscpField = value;
                this.RaisePropertyChanged("rscp");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int ecno {
            get {
                return this.ecnoField;
            }
            set {
                this.ecnoField = value;
                this.RaisePropertyChanged("ecno");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int pathloss {
            get {
                return this.pathlossField;
            }
            set {
                this.pathlossField = value;
                this.RaisePropertyChanged("pathloss");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int fiul {
            get {
                return this.fiulField;
            }
            set {
                this.fiulField = value;
                this.RaisePropertyChanged("fiul");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int fidl {
            get {
                return this.fidlField;
            }
            set {
                this.fidlField = value;
                this.RaisePropertyChanged("fidl");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int fint {
            get {
                return this.fintField;
            }
            set {
                this.fintField = value;
                this.RaisePropertyChanged("fint");
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://inference.location.live.com")]
    public class Cdma7 : Detection {
        
        private int nidField;
        
        private int sidField;
        
        private int bidField;
        
        private int laField;
        
        private int loField;
        
        private int pnField;
        
        private int weekField;
        
        private int secField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int nid {
            get {
                return this.nidField;
            }
            set {
                this.nidField = value;
                this.RaisePropertyChanged("nid");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int sid {
            get {
                return this.sidField;
            }
            set {
                this.sidField = value;
                this.RaisePropertyChanged("sid");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int bid {
            get {
                return this.bidField;
            }
            set {
                this.bidField = value;
                this.RaisePropertyChanged("bid");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int la {
            get {
                return this.laField;
            }
            set {
                this.laField = value;
                this.RaisePropertyChanged("la");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int lo {
            get {
                return this.loField;
            }
            set {
                this.loField = value;
                this.RaisePropertyChanged("lo");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int pn {
            get {
                return this.pnField;
            }
            set {
                this.pnField = value;
                this.RaisePropertyChanged("pn");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int week {
            get {
                return this.weekField;
            }
            set {
                this.weekField = value;
                this.RaisePropertyChanged("week");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int sec {
            get {
                return this.secField;
            }
            set {
                this.secField = value;
                this.RaisePropertyChanged("sec");
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://inference.location.live.com")]
    public class GsmDetection : Detection {
        
        private BeaconSignalStrength beaconSignalStrengthField;
        
        private GsmIdentifier gsmIdentifierField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public BeaconSignalStrength BeaconSignalStrength {
            get {
                return this.beaconSignalStrengthField;
            }
            set {
                this.beaconSignalStrengthField = value;
                this.RaisePropertyChanged("BeaconSignalStrength");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public GsmIdentifier GsmIdentifier {
            get {
                return this.gsmIdentifierField;
            }
            set {
                this.gsmIdentifierField = value;
                this.RaisePropertyChanged("GsmIdentifier");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://inference.location.live.com")]
    public class WifiDetection : Detection {
        
        private BeaconSignalStrength beaconSignalStrengthField;
        
        private WifiIdentifier wifiIdentifierField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public BeaconSignalStrength BeaconSignalStrength {
            get {
                return this.beaconSignalStrengthField;
            }
            set {
                this.beaconSignalStrengthField = value;
                this.RaisePropertyChanged("BeaconSignalStrength");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public WifiIdentifier WifiIdentifier {
            get {
                return this.wifiIdentifierField;
            }
            set {
                this.wifiIdentifierField = value;
                this.RaisePropertyChanged("WifiIdentifier");
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://inference.location.live.com")]
    public class UmtsDetection : Detection {
        
        private BeaconSignalStrength beaconSignalStrengthField;
        
        private UmtsIdentifier umtsIdentifierField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public BeaconSignalStrength BeaconSignalStrength {
            get {
                return this.beaconSignalStrengthField;
            }
            set {
                this.beaconSignalStrengthField = value;
                this.RaisePropertyChanged("BeaconSignalStrength");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public UmtsIdentifier UmtsIdentifier {
            get {
                return this.umtsIdentifierField;
            }
            set {
                this.umtsIdentifierField = value;
                this.RaisePropertyChanged("UmtsIdentifier");
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://inference.location.live.com")]
    public class LteDetection : Detection {
        
        private BeaconSignalStrength beaconSignalStrengthField;
        
        private LteIdentifier lteIdentifierField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public BeaconSignalStrength BeaconSignalStrength {
            get {
                return this.beaconSignalStrengthField;
            }
            set {
                this.beaconSignalStrengthField = value;
                this.RaisePropertyChanged("BeaconSignalStrength");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public LteIdentifier LteIdentifier {
            get {
                return this.lteIdentifierField;
            }
            set {
                this.lteIdentifierField = value;
                this.RaisePropertyChanged("LteIdentifier");
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://inference.location.live.com")]
    public class CdmaDetection : Detection {
        
        private BeaconSignalStrength beaconSignalStrengthField;
        
        private CdmaIdentifier cdmaIdentifierField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public BeaconSignalStrength BeaconSignalStrength {
            get {
                return this.beaconSignalStrengthField;
            }
            set {
                this.beaconSignalStrengthField = value;
                this.RaisePropertyChanged("BeaconSignalStrength");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public CdmaIdentifier CdmaIdentifier {
            get {
                return this.cdmaIdentifierField;
            }
            set {
                this.cdmaIdentifierField = value;
                this.RaisePropertyChanged("CdmaIdentifier");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://inference.location.live.com")]
    public class Lte7 : Detection {
        
        private MulticellNeighbor[] itemsField;
        
        private short mccField;
        
        private short mncField;
        
        private int cidField;
        
        private int earfcnField;
        
        private int physcellidField;
        
        private int tacField;
        
        private int rsrpField;
        
        private int rsrqField;
        
        private int taField;

        [System.Xml.Serialization.XmlElementAttribute("C2kmrl7", typeof(C2kmrl7), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Eutramrl7", typeof(Eutramrl7), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Mrl7", typeof(Mrl7), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Nmr7", typeof(Nmr7), Order=0)]
        public MulticellNeighbor[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
                this.RaisePropertyChanged("Items");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public short mcc {
            get {
                return this.mccField;
            }
            set {
                this.mccField = value;
                this.RaisePropertyChanged("mcc");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public short mnc {
            get {
                return this.mncField;
            }
            set {
                this.mncField = value;
                this.RaisePropertyChanged("mnc");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int cid {
            get {
                return this.cidField;
            }
            set {
                this.cidField = value;
                this.RaisePropertyChanged("cid");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int earfcn {
            get {
                return this.earfcnField;
            }
            set {
                this.earfcnField = value;
                this.RaisePropertyChanged("earfcn");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int physcellid {
            get {
                return this.physcellidField;
            }
            set {
                this.physcellidField = value;
                this.RaisePropertyChanged("physcellid");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int tac {
            get {
                return this.tacField;
            }
            set {
                this.tacField = value;
                this.RaisePropertyChanged("tac");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int rsrp {
            get {
                return this.rsrpField;
            }
            set {
                this.rsrpField = value;
                this.RaisePropertyChanged("rsrp");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int rsrq {
            get {
                return this.rsrqField;
            }
            set {
                this.rsrqField = value;
                this.RaisePropertyChanged("rsrq");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int ta {
            get {
                return this.taField;
            }
            set {
                this.taField = value;
                this.RaisePropertyChanged("ta");
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://inference.location.live.com")]
    public class Wifi7 : Detection {
        
        private string bssIdField;
        
        private string ssidField;
        
        private int rssiField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BssId {
            get {
                return this.bssIdField;
            }
            set {
                this.bssIdField = value;
                this.RaisePropertyChanged("BssId");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ssid {
            get {
                return this.ssidField;
            }
            set {
                this.ssidField = value;
                this.RaisePropertyChanged("ssid");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int rssi {
            get {
                return this.rssiField;
            }
            set {
                this.rssiField = value;
                this.RaisePropertyChanged("rssi");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://inference.location.live.com")]
    public class BeaconFingerprint : object, System.ComponentModel.INotifyPropertyChanged {
        
        private Detection[] detectionsField;

        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(GsmDetection))]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(LteDetection))]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(UmtsDetection))]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Umts7))]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(WifiDetection))]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Cdma7))]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(CdmaDetection))]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Gsm7))]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Lte7))]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Wifi7))]
        public Detection[] Detections {
            get {
                return this.detectionsField;
            }
            set {
                this.detectionsField = value;
                this.RaisePropertyChanged("Detections");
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

#pragma warning restore 1591
