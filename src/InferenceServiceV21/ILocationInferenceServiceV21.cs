using System.Xml.Serialization;

namespace LocationUIF.InferenceServiceV21 
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://inference.location.live.com", ConfigurationName="InferenceServiceV21.ILocationInferenceServiceV21")]
    public interface ILocationInferenceServiceV21 {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetLocationUsingFingerprint", ReplyAction="http://inference.location.live.com/ILocationInferenceServiceV21/GetLocationUsingFing" +
            "erprintResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LocationUIF.InferenceServiceV21.MulticellNeighbor))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.IAsyncResult BeginGetLocationUsingFingerprint(LocationUIF.InferenceServiceV21.RequestHeader RequestHeader, LocationUIF.InferenceServiceV21.TileParameters TileParameters, LocationUIF.InferenceServiceV21.BeaconFingerprint BeaconFingerprint, System.AsyncCallback callback, object asyncState);
        
        LocationUIF.InferenceServiceV21.Result EndGetLocationUsingFingerprint(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetTileUsingPosition", ReplyAction="http://inference.location.live.com/ILocationInferenceServiceV21/GetTileUsingPositi" +
            "onResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LocationUIF.InferenceServiceV21.MulticellNeighbor))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.IAsyncResult BeginGetTileUsingPosition(LocationUIF.InferenceServiceV21.RequestHeader RequestHeader, LocationUIF.InferenceServiceV21.TileParameters TileParameters, LocationUIF.InferenceServiceV21.Position Position, System.AsyncCallback callback, object asyncState);
        
        LocationUIF.InferenceServiceV21.TilingResult EndGetTileUsingPosition(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetTileUsingId", ReplyAction="http://inference.location.live.com/ILocationInferenceServiceV21/GetTileUsingIdResp" +
            "onse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LocationUIF.InferenceServiceV21.MulticellNeighbor))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.IAsyncResult BeginGetTileUsingId(LocationUIF.InferenceServiceV21.RequestHeader RequestHeader, LocationUIF.InferenceServiceV21.TileParameters TileParameters, LocationUIF.InferenceServiceV21.TileIdentifier[] TileIdentifiers, System.AsyncCallback callback, object asyncState);
        
        LocationUIF.InferenceServiceV21.TilingResult EndGetTileUsingId(System.IAsyncResult result);
    }
}
