namespace OPCXMLDAWrapper
{
    using System;
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using System.Xml;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    using System.Runtime.InteropServices;

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Web.Services.WebServiceBindingAttribute(Name="Service", Namespace="http://opcfoundation.org/webservices/XMLDA/1.0/")]
public partial class OPCXML_DataAccess : System.Web.Services.Protocols.SoapHttpClientProtocol {
    
    private System.Threading.SendOrPostCallback WriteOperationCompleted;
    
    public event WriteCompletedEventHandler WriteCompleted;
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://opcfoundation.org/webservices/XMLDA/1.0/GetStatus", RequestNamespace="http://opcfoundation.org/webservices/XMLDA/1.0/", ResponseNamespace="http://opcfoundation.org/webservices/XMLDA/1.0/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("GetStatusResult")]
    public ReplyBase GetStatus([System.Xml.Serialization.XmlAttributeAttribute()] string LocaleID, [System.Xml.Serialization.XmlAttributeAttribute()] string ClientRequestHandle, out ServerStatus Status) {
        object[] results = this.Invoke("GetStatus", new object[] {
                    LocaleID,
                    ClientRequestHandle});
        Status = ((ServerStatus)(results[1]));
        return ((ReplyBase)(results[0]));
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://opcfoundation.org/webservices/XMLDA/1.0/Read", RequestNamespace="http://opcfoundation.org/webservices/XMLDA/1.0/", ResponseNamespace="http://opcfoundation.org/webservices/XMLDA/1.0/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("ReadResult")]
    public ReplyBase Read(RequestOptions Options, ReadRequestItemList ItemList, out ReplyItemList RItemList, [System.Xml.Serialization.XmlElementAttribute("Errors")] out OPCError[] Errors) {
        object[] results = this.Invoke("Read", new object[] {
                    Options,
                    ItemList});
        RItemList = ((ReplyItemList)(results[1]));
        Errors = ((OPCError[])(results[2]));
        return ((ReplyBase)(results[0]));
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://opcfoundation.org/webservices/XMLDA/1.0/Write", RequestNamespace="http://opcfoundation.org/webservices/XMLDA/1.0/", ResponseNamespace="http://opcfoundation.org/webservices/XMLDA/1.0/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("WriteResult")]
    public ReplyBase Write(RequestOptions Options, WriteRequestItemList ItemList, [System.Xml.Serialization.XmlAttributeAttribute()] bool ReturnValuesOnReply, out ReplyItemList RItemList, [System.Xml.Serialization.XmlElementAttribute("Errors")] out OPCError[] Errors) {
        object[] results = this.Invoke("Write", new object[] {
                    Options,
                    ItemList,
                    ReturnValuesOnReply});
        RItemList = ((ReplyItemList)(results[1]));
        Errors = ((OPCError[])(results[2]));
        return ((ReplyBase)(results[0]));
    }
    
    public void WriteAsync(RequestOptions Options, WriteRequestItemList ItemList, bool ReturnValuesOnReply) {
        if ((this.WriteOperationCompleted == null)) {
            this.WriteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnWriteOperationCompleted);
        }
        this.InvokeAsync("Write", new object[] {
                    Options,
                    ItemList,
                    ReturnValuesOnReply}, this.WriteOperationCompleted, null);
    }
    
    private void OnWriteOperationCompleted(object arg) {
        if ((this.WriteCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.WriteCompleted(this, new WriteCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://opcfoundation.org/webservices/XMLDA/1.0/Subscribe", RequestNamespace="http://opcfoundation.org/webservices/XMLDA/1.0/", ResponseNamespace="http://opcfoundation.org/webservices/XMLDA/1.0/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("SubscribeResult")]
    public ReplyBase Subscribe(RequestOptions Options, SubscribeRequestItemList ItemList, [System.Xml.Serialization.XmlAttributeAttribute()] bool ReturnValuesOnReply, [System.Xml.Serialization.XmlAttributeAttribute()] int SubscriptionPingRate, out SubscribeReplyItemList RItemList, [System.Xml.Serialization.XmlElementAttribute("Errors")] out OPCError[] Errors, [System.Xml.Serialization.XmlAttributeAttribute()] out string ServerSubHandle) {
        object[] results = this.Invoke("Subscribe", new object[] {
                    Options,
                    ItemList,
                    ReturnValuesOnReply,
                    SubscriptionPingRate});
        RItemList = ((SubscribeReplyItemList)(results[1]));
        Errors = ((OPCError[])(results[2]));
        ServerSubHandle = ((string)(results[3]));
        return ((ReplyBase)(results[0]));
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://opcfoundation.org/webservices/XMLDA/1.0/SubscriptionPolledRefresh", RequestNamespace="http://opcfoundation.org/webservices/XMLDA/1.0/", ResponseNamespace="http://opcfoundation.org/webservices/XMLDA/1.0/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("SubscriptionPolledRefreshResult")]
    public ReplyBase SubscriptionPolledRefresh(RequestOptions Options, [System.Xml.Serialization.XmlElementAttribute("ServerSubHandles")] string[] ServerSubHandles, [System.Xml.Serialization.XmlAttributeAttribute()] System.DateTime HoldTime, [System.Xml.Serialization.XmlIgnoreAttribute()] bool HoldTimeSpecified, [System.Xml.Serialization.XmlAttributeAttribute()] int WaitTime, [System.Xml.Serialization.XmlAttributeAttribute()] bool ReturnAllItems, [System.Xml.Serialization.XmlElementAttribute("InvalidServerSubHandles")] out string[] InvalidServerSubHandles, [System.Xml.Serialization.XmlElementAttribute("RItemList")] out SubscribePolledRefreshReplyItemList[] RItemList, [System.Xml.Serialization.XmlElementAttribute("Errors")] out OPCError[] Errors, [System.Xml.Serialization.XmlAttributeAttribute()] out bool DataBufferOverflow) {
        object[] results = this.Invoke("SubscriptionPolledRefresh", new object[] {
                    Options,
                    ServerSubHandles,
                    HoldTime,
                    HoldTimeSpecified,
                    WaitTime,
                    ReturnAllItems});
        InvalidServerSubHandles = ((string[])(results[1]));
        RItemList = ((SubscribePolledRefreshReplyItemList[])(results[2]));
        Errors = ((OPCError[])(results[3]));
        DataBufferOverflow = ((bool)(results[4]));
        return ((ReplyBase)(results[0]));
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://opcfoundation.org/webservices/XMLDA/1.0/SubscriptionCancel", RequestNamespace="http://opcfoundation.org/webservices/XMLDA/1.0/", ResponseNamespace="http://opcfoundation.org/webservices/XMLDA/1.0/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void SubscriptionCancel([System.Xml.Serialization.XmlAttributeAttribute()] string ServerSubHandle, [System.Xml.Serialization.XmlAttributeAttribute()] ref string ClientRequestHandle) {
        object[] results = this.Invoke("SubscriptionCancel", new object[] {
                    ServerSubHandle,
                    ClientRequestHandle});
        ClientRequestHandle = ((string)(results[0]));
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://opcfoundation.org/webservices/XMLDA/1.0/")]
public partial class RequestOptions {
    
    private string clientRequestHandleField;
    
    private bool returnItemTimeField;
    
    private bool returnItemNameField;
    
    private bool returnErrorTextField;
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string ClientRequestHandle {
        get {
            return this.clientRequestHandleField;
        }
        set {
            this.clientRequestHandleField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public bool ReturnItemTime {
        get {
            return this.returnItemTimeField;
        }
        set {
            this.returnItemTimeField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public bool ReturnItemName {
        get {
            return this.returnItemNameField;
        }
        set {
            this.returnItemNameField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public bool ReturnErrorText {
        get {
            return this.returnErrorTextField;
        }
        set {
            this.returnErrorTextField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://opcfoundation.org/webservices/XMLDA/1.0/")]
public partial class ReplyBase {
    
    private System.DateTime rcvTimeField;
    
    private System.DateTime replyTimeField;
    
    private string clientRequestHandleField;
    
    private string revisedLocaleIDField;
    
    private serverState serverStateField;
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public System.DateTime RcvTime {
        get {
            return this.rcvTimeField;
        }
        set {
            this.rcvTimeField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public System.DateTime ReplyTime {
        get {
            return this.replyTimeField;
        }
        set {
            this.replyTimeField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string ClientRequestHandle {
        get {
            return this.clientRequestHandleField;
        }
        set {
            this.clientRequestHandleField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string RevisedLocaleID {
        get {
            return this.revisedLocaleIDField;
        }
        set {
            this.revisedLocaleIDField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public serverState ServerState {
        get {
            return this.serverStateField;
        }
        set {
            this.serverStateField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://opcfoundation.org/webservices/XMLDA/1.0/")]
public partial class ServerStatus {
    
    private string statusInfoField;
    
    private string vendorInfoField;
    
    private string[] supportedLocaleIDsField;
    
    private interfaceVersion[] supportedInterfaceVersionsField;
    
    private System.DateTime startTimeField;
    
    private string productVersionField;
    
    public string StatusInfo {
        get {
            return this.statusInfoField;
        }
        set {
            this.statusInfoField = value;
        }
    }
    
    public string VendorInfo {
        get {
            return this.vendorInfoField;
        }
        set {
            this.vendorInfoField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("SupportedLocaleIDs")]
    public string[] SupportedLocaleIDs {
        get {
            return this.supportedLocaleIDsField;
        }
        set {
            this.supportedLocaleIDsField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("SupportedInterfaceVersions")]
    public interfaceVersion[] SupportedInterfaceVersions {
        get {
            return this.supportedInterfaceVersionsField;
        }
        set {
            this.supportedInterfaceVersionsField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public System.DateTime StartTime {
        get {
            return this.startTimeField;
        }
        set {
            this.startTimeField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string ProductVersion {
        get {
            return this.productVersionField;
        }
        set {
            this.productVersionField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://opcfoundation.org/webservices/XMLDA/1.0/")]
public partial class ItemValue {
    
    private string diagnosticInfoField;
    
    private object valueField;
    
    private OPCQuality qualityField;
    
    private System.Xml.XmlQualifiedName valueTypeQualifierField;
    
    private string itemPathField;
    
    private string itemNameField;
    
    private string clientItemHandleField;
    
    private System.DateTime timestampField;
    
    private bool timestampFieldSpecified;
    
    private System.Xml.XmlQualifiedName resultIDField;
    
    public string DiagnosticInfo {
        get {
            return this.diagnosticInfoField;
        }
        set {
            this.diagnosticInfoField = value;
        }
    }
    
    public object Value {
        get {
            return this.valueField;
        }
        set {
            this.valueField = value;
        }
    }
    
    public OPCQuality Quality {
        get {
            return this.qualityField;
        }
        set {
            this.qualityField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public System.Xml.XmlQualifiedName ValueTypeQualifier {
        get {
            return this.valueTypeQualifierField;
        }
        set {
            this.valueTypeQualifierField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string ItemPath {
        get {
            return this.itemPathField;
        }
        set {
            this.itemPathField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string ItemName {
        get {
            return this.itemNameField;
        }
        set {
            this.itemNameField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string ClientItemHandle {
        get {
            return this.clientItemHandleField;
        }
        set {
            this.clientItemHandleField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public System.DateTime Timestamp {
        get {
            return this.timestampField;
        }
        set {
            this.timestampField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool TimestampSpecified {
        get {
            return this.timestampFieldSpecified;
        }
        set {
            this.timestampFieldSpecified = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public System.Xml.XmlQualifiedName ResultID {
        get {
            return this.resultIDField;
        }
        set {
            this.resultIDField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://opcfoundation.org/webservices/XMLDA/1.0/")]
public partial class OPCQuality {
    
    private qualityBits qualityFieldField;
    
    private limitBits limitFieldField;
    
    private byte vendorFieldField;
    
    public OPCQuality() {
        this.qualityFieldField = qualityBits.good;
        this.limitFieldField = limitBits.none;
        this.vendorFieldField = ((byte)(0));
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    [System.ComponentModel.DefaultValueAttribute(qualityBits.good)]
    public qualityBits QualityField {
        get {
            return this.qualityFieldField;
        }
        set {
            this.qualityFieldField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    [System.ComponentModel.DefaultValueAttribute(limitBits.none)]
    public limitBits LimitField {
        get {
            return this.limitFieldField;
        }
        set {
            this.limitFieldField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    [System.ComponentModel.DefaultValueAttribute(typeof(byte), "0")]
    public byte VendorField {
        get {
            return this.vendorFieldField;
        }
        set {
            this.vendorFieldField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://opcfoundation.org/webservices/XMLDA/1.0/")]
public partial class OPCError {
    
    private string textField;
    
    private System.Xml.XmlQualifiedName idField;
    
    public string Text {
        get {
            return this.textField;
        }
        set {
            this.textField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public System.Xml.XmlQualifiedName ID {
        get {
            return this.idField;
        }
        set {
            this.idField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://opcfoundation.org/webservices/XMLDA/1.0/")]
public partial class ReadRequestItemList {
    
    private ReadRequestItem[] itemsField;
    
    private int maxAgeField;
    
    private bool maxAgeFieldSpecified;
    
    [System.Xml.Serialization.XmlElementAttribute("Items")]
    public ReadRequestItem[] Items {
        get {
            return this.itemsField;
        }
        set {
            this.itemsField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public int MaxAge {
        get {
            return this.maxAgeField;
        }
        set {
            this.maxAgeField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaxAgeSpecified {
        get {
            return this.maxAgeFieldSpecified;
        }
        set {
            this.maxAgeFieldSpecified = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://opcfoundation.org/webservices/XMLDA/1.0/")]
public partial class ReadRequestItem {
    
    private string itemNameField;
    
    private int maxAgeField;
    
    private bool maxAgeFieldSpecified;
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string ItemName {
        get {
            return this.itemNameField;
        }
        set {
            this.itemNameField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public int MaxAge {
        get {
            return this.maxAgeField;
        }
        set {
            this.maxAgeField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaxAgeSpecified {
        get {
            return this.maxAgeFieldSpecified;
        }
        set {
            this.maxAgeFieldSpecified = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://opcfoundation.org/webservices/XMLDA/1.0/")]
public partial class ReplyItemList {
    
    private ItemValue[] itemsField;
    
    [System.Xml.Serialization.XmlElementAttribute("Items")]
    public ItemValue[] Items {
        get {
            return this.itemsField;
        }
        set {
            this.itemsField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://opcfoundation.org/webservices/XMLDA/1.0/")]
public partial class WriteRequestItemList {
    
    private ItemValue[] itemsField;
    
    [System.Xml.Serialization.XmlElementAttribute("Items")]
    public ItemValue[] Items {
        get {
            return this.itemsField;
        }
        set {
            this.itemsField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://opcfoundation.org/webservices/XMLDA/1.0/")]
public partial class SubscribeRequestItemList {
    
    private SubscribeRequestItem[] itemsField;
    
    private float deadbandField;
    
    private bool deadbandFieldSpecified;
    
    private int requestedSamplingRateField;
    
    private bool requestedSamplingRateFieldSpecified;
    
    private bool enableBufferingField;
    
    private bool enableBufferingFieldSpecified;
    
    [System.Xml.Serialization.XmlElementAttribute("Items")]
    public SubscribeRequestItem[] Items {
        get {
            return this.itemsField;
        }
        set {
            this.itemsField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public float Deadband {
        get {
            return this.deadbandField;
        }
        set {
            this.deadbandField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool DeadbandSpecified {
        get {
            return this.deadbandFieldSpecified;
        }
        set {
            this.deadbandFieldSpecified = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public int RequestedSamplingRate {
        get {
            return this.requestedSamplingRateField;
        }
        set {
            this.requestedSamplingRateField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool RequestedSamplingRateSpecified {
        get {
            return this.requestedSamplingRateFieldSpecified;
        }
        set {
            this.requestedSamplingRateFieldSpecified = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public bool EnableBuffering {
        get {
            return this.enableBufferingField;
        }
        set {
            this.enableBufferingField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool EnableBufferingSpecified {
        get {
            return this.enableBufferingFieldSpecified;
        }
        set {
            this.enableBufferingFieldSpecified = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://opcfoundation.org/webservices/XMLDA/1.0/")]
public partial class SubscribeRequestItem {
    
    private string itemNameField;
    
    private float deadbandField;
    
    private bool deadbandFieldSpecified;
    
    private int requestedSamplingRateField;
    
    private bool requestedSamplingRateFieldSpecified;
    
    private bool enableBufferingField;
    
    private bool enableBufferingFieldSpecified;
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string ItemName {
        get {
            return this.itemNameField;
        }
        set {
            this.itemNameField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public float Deadband {
        get {
            return this.deadbandField;
        }
        set {
            this.deadbandField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool DeadbandSpecified {
        get {
            return this.deadbandFieldSpecified;
        }
        set {
            this.deadbandFieldSpecified = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public int RequestedSamplingRate {
        get {
            return this.requestedSamplingRateField;
        }
        set {
            this.requestedSamplingRateField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool RequestedSamplingRateSpecified {
        get {
            return this.requestedSamplingRateFieldSpecified;
        }
        set {
            this.requestedSamplingRateFieldSpecified = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public bool EnableBuffering {
        get {
            return this.enableBufferingField;
        }
        set {
            this.enableBufferingField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool EnableBufferingSpecified {
        get {
            return this.enableBufferingFieldSpecified;
        }
        set {
            this.enableBufferingFieldSpecified = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://opcfoundation.org/webservices/XMLDA/1.0/")]
public partial class SubscribeReplyItemList {
    
    private SubscribeItemValue[] itemsField;
    
    private int revisedSamplingRateField;
    
    private bool revisedSamplingRateFieldSpecified;
    
    [System.Xml.Serialization.XmlElementAttribute("Items")]
    public SubscribeItemValue[] Items {
        get {
            return this.itemsField;
        }
        set {
            this.itemsField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public int RevisedSamplingRate {
        get {
            return this.revisedSamplingRateField;
        }
        set {
            this.revisedSamplingRateField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool RevisedSamplingRateSpecified {
        get {
            return this.revisedSamplingRateFieldSpecified;
        }
        set {
            this.revisedSamplingRateFieldSpecified = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://opcfoundation.org/webservices/XMLDA/1.0/")]
public partial class SubscribeItemValue {
    
    private ItemValue itemValueField;
    
    private int revisedSamplingRateField;
    
    private bool revisedSamplingRateFieldSpecified;
    
    public ItemValue ItemValue {
        get {
            return this.itemValueField;
        }
        set {
            this.itemValueField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public int RevisedSamplingRate {
        get {
            return this.revisedSamplingRateField;
        }
        set {
            this.revisedSamplingRateField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool RevisedSamplingRateSpecified {
        get {
            return this.revisedSamplingRateFieldSpecified;
        }
        set {
            this.revisedSamplingRateFieldSpecified = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://opcfoundation.org/webservices/XMLDA/1.0/")]
public partial class SubscribePolledRefreshReplyItemList {
    
    private ItemValue[] itemsField;
    
    private string subscriptionHandleField;
    
    [System.Xml.Serialization.XmlElementAttribute("Items")]
    public ItemValue[] Items {
        get {
            return this.itemsField;
        }
        set {
            this.itemsField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string SubscriptionHandle {
        get {
            return this.subscriptionHandleField;
        }
        set {
            this.subscriptionHandleField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://opcfoundation.org/webservices/XMLDA/1.0/")]
public partial class BrowseElement {
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://opcfoundation.org/webservices/XMLDA/1.0/")]
public partial class PropertyReplyList {
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://opcfoundation.org/webservices/XMLDA/1.0/")]
public enum qualityBits {
    
    bad,
    
    badConfigurationError,
    
    badNotConnected,
    
    badDeviceFailure,
    
    badSensorFailure,
    
    badLastKnownValue,
    
    badCommFailure,
    
    badOutOfService,
    
    badWaitingForInitialData,
    
    uncertain,
    
    uncertainLastUsableValue,
    
    uncertainSensorNotAccurate,
    
    uncertainEUExceeded,
    
    uncertainSubNormal,
    
    good,
    
    goodLocalOverride,
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://opcfoundation.org/webservices/XMLDA/1.0/")]
public enum limitBits {
    
    none,
    
    low,
    
    high,
    
    constant,
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://opcfoundation.org/webservices/XMLDA/1.0/")]
public enum browseFilter {
    
    all,
    
    branch,
    
    item,
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://opcfoundation.org/webservices/XMLDA/1.0/")]
public enum interfaceVersion {
    
    XML_DA_Version_1_0,
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://opcfoundation.org/webservices/XMLDA/1.0/")]
public enum serverState {
    
    running,
    
    failed,
    
    noConfig,
    
    suspended,
    
    test,
    
    commFault,
}

[ComVisible(true)]
public enum eHRESULT
{
    S_OK              = 0,
    S_FAIL            = 1
}

[ComVisible(true)]
public enum eResultID
{
    E_OK              = 0,
    E_FAIL            = 1,
    E_ACCESS_DENIED   = 2,
    E_BUSY            = 3,
    E_INVALIDCONTINUATIONPOINT = 4,
    E_INVALIDFILTER   = 5,
    E_INVALIDHOLDTIME = 6,
    E_INVALIDITEMNAME = 7,
    E_INVALIDITEMPATH = 8,
    E_INVALIDPID      = 9,
    E_NOSUBSCRIPTION  = 10,
    E_NOTSUPPORTED    = 11,
    E_OUTOFMEMORY     = 12,
    E_RANGE           = 13,
    E_READONLY        = 14,
    E_SERVERSTATE     = 15,
    E_TIMEDOUT        = 16,
    E_UNKNOWNITEMNAME = 17,
    E_UNKNOWNITEMPATH = 18,
    E_WRITEONLY       = 19,
    E_UNKNOWNERROR    = 20
}

[ComVisible(true)]
public enum eQualityStatus
{
    Bad                       = 0,
    BadConfigurationError     = 1,
    BadNotConnected           = 2,
    BadDeviceFailure          = 3,
    BadSensorFailure          = 4,
    BadLastKnownValue         = 5,
    BadCommFailure            = 6,
    BadOutOfService           = 7,
    BadWaitingForInitialData  = 8,
    Uncertain                 = 9,
    UncertainLastUsableValue  = 10,
    UncertainSensorNotAccurate = 11,
    UncertainEUExceeded       = 12,
    UncertainSubNormal        = 13,
    Good                      = 14,
    GoodLocalOverride         = 15
}

[ComVisible(true)]
public enum eLimitStatus
{
    None     = 0,
    Low      = 1,
    High     = 2,
    Constant = 3
}

[ComVisible(true)]
public enum eServerState
{
    Running                 = 0,
    Failed                  = 1,
    NoConfig                = 2,
    Suspended               = 3,
    Test                    = 4,
    CommFault               = 5
}

[ComVisible(true)]
public enum eInterfaceVersion
{
    XML_DA_Version_1_0 = 0
}

[ComVisible(true)]
public enum eWebExceptionStatus
{
    Success = 0, 
    NameResolutionFailure = 1, 
    ConnectFailure = 2, 
    ReceiveFailure = 3, 
    SendFailure = 4, 
    PipelineFailure = 5, 
    RequestCanceled = 6, 
    ProtocolError = 7, 
    ConnectionClosed = 8, 
    TrustFailure = 9, 
    SecureChannelFailure = 10, 
    ServerProtocolViolation = 11, 
    KeepAliveFailure = 12, 
    Pending = 13, 
    Timeout = 14, 
    ProxyNameResolutionFailure = 15, 
    UnknownError = 16, 
    MessageLengthLimitExceeded = 17, 
    CacheEntryNotFound = 18, 
    RequestProhibitedByCachePolicy = 19, 
    RequestProhibitedByProxy = 20, 
    InvalidURI = 21
}

[StructLayout(LayoutKind.Sequential)]
[ComVisible(true)]
public struct FILE_TIME {
    public long dwLowDateTime;
    public long dwHighDateTime;
}       
    
[ComVisible(true)]    
public struct OPCXML_ItemIdentifier {
    [MarshalAs(UnmanagedType.BStr)]
    public string ItemName;
    [MarshalAs(UnmanagedType.BStr)]
    public string ItemPath;
}

[ComVisible(true)]
public struct OPCXML_ItemProperty {
    [MarshalAs(UnmanagedType.BStr)]
    public string Description;
    [MarshalAs(UnmanagedType.BStr)]
    public string ItemName;
    [MarshalAs(UnmanagedType.BStr)]
    public string ItemPath;
    [MarshalAs(UnmanagedType.BStr)]
    public string Name;
    [MarshalAs(UnmanagedType.Error)]
    public int ResultID;
    [MarshalAs(UnmanagedType.Struct)]
    public object Value;
}
    
[ComVisible(true)]
public struct OPCXML_ItemValue {
    [MarshalAs(UnmanagedType.BStr)]
    public string ClientItemHandle;
    [MarshalAs(UnmanagedType.BStr)]
    public string DiagnosticInfo;
    [MarshalAs(UnmanagedType.BStr)]
    public string ItemName;
    [MarshalAs(UnmanagedType.BStr)]
    public string ItemPath;
    public OPCXML_OPCQuality Quality;
    [MarshalAs(UnmanagedType.Error)]
    public int ResultID;
    public FILE_TIME Timestamp;
    public bool TimestampSpecified;
    [MarshalAs(UnmanagedType.Struct)]
    public object Value;
    [MarshalAs(UnmanagedType.BStr)]
    public string ValueTypeQualifier;
}

[ComVisible(true)]
public struct OPCXML_OPCError {
    [MarshalAs(UnmanagedType.Error)]
    public int ID;
    [MarshalAs(UnmanagedType.BStr)]
    public string Text;
}

[ComVisible(true)]
public struct OPCXML_OPCQuality {
    public eLimitStatus LimitField;
    public eQualityStatus QualityField;
    public byte VendorField;
}

[ComVisible(true)]
public struct OPCXML_PropertyReplyList {
    [MarshalAs(UnmanagedType.BStr)]
    public string ItemName;
    [MarshalAs(UnmanagedType.BStr)]
    public string ItemPath;
    public OPCXML_ItemProperty[] Properties;
    [MarshalAs(UnmanagedType.Error)]
    public int ResultID;
}
    
[ComVisible(true)]
public struct OPCXML_ReadRequestItem {
    [MarshalAs(UnmanagedType.BStr)]
    public string ClientItemHandle;
    [MarshalAs(UnmanagedType.BStr)]
    public string ItemName;
    [MarshalAs(UnmanagedType.BStr)]
    public string ItemPath;
    public int MaxAge;
    public bool MaxAgeSpecified;
    [MarshalAs(UnmanagedType.BStr)]
    public string ReqType;
}

[ComVisible(true)]
public struct OPCXML_ReadRequestItemList {
    [MarshalAs(UnmanagedType.BStr)]
    public string ItemPath;
    public OPCXML_ReadRequestItem[] Items;
    public int MaxAge;
    public bool MaxAgeSpecified;
    [MarshalAs(UnmanagedType.BStr)]
    public string ReqType;
}

[ComVisible(true)]
public struct OPCXML_ReplyBase {
    [MarshalAs(UnmanagedType.BStr)]
    public string ClientRequestHandle;
    public FILE_TIME RcvTime;
    public FILE_TIME ReplyTime;
    [MarshalAs(UnmanagedType.BStr)]
    public string RevisedLocaleID;
    public eServerState ServerState;
}

[ComVisible(true)]
public struct OPCXML_ReplyItemList {
    public OPCXML_ItemValue[] Items;
    [MarshalAs(UnmanagedType.BStr)]
    public string Reserved;
}
    
[ComVisible(true)]
public struct OPCXML_RequestOptions {
    [MarshalAs(UnmanagedType.BStr)]
    public string ClientRequestHandle;
    [MarshalAs(UnmanagedType.BStr)]
    public string LocaleID;
    public FILE_TIME RequestDeadline;
    public bool RequestDeadlineSpecified;
    public bool ReturnDiagnosticInfo;
    public bool ReturnErrorText;
    public bool ReturnItemName;
    public bool ReturnItemPath;
    public bool ReturnItemTime;
}

[ComVisible(true)]
public struct OPCXML_ServerStatus {
    [MarshalAs(UnmanagedType.BStr)]
    public string ProductVersion;
    public FILE_TIME StartTime;
    [MarshalAs(UnmanagedType.BStr)]
    public string StatusInfo;
    public eInterfaceVersion[] SupportedInterfaceVersions;
    public string[] SupportedLocaleIDs;
    [MarshalAs(UnmanagedType.BStr)]
    public string VendorInfo;
}
    
[ComVisible(true)]
public struct OPCXML_SubscribeItemValue {
    public OPCXML_ItemValue ItemValue;
    public int RevisedSamplingRate;
    public bool RevisedSamplingRateSpecified;
}

[ComVisible(true)]
public struct OPCXML_SubscribePolledRefreshReplyItemList {
    public OPCXML_ItemValue[] Items;
    [MarshalAs(UnmanagedType.BStr)]
    public string SubscriptionHandle;
}
    
[ComVisible(true)]
public struct OPCXML_SubscribeReplyItemList {
    public OPCXML_SubscribeItemValue[] Items;
    public int RevisedSamplingRate;
    public bool RevisedSamplingRateSpecified;
}

[ComVisible(true)]
public struct OPCXML_SubscribeRequestItem {
    [MarshalAs(UnmanagedType.BStr)]
    public string ClientItemHandle;
    public float DeadBand;
    public bool DeadbandSpecified;
    public bool EnableBuffering;
    public bool EnableBufferingSpecified;
    [MarshalAs(UnmanagedType.BStr)]
    public string ItemName;
    [MarshalAs(UnmanagedType.BStr)]
    public string ItemPath;
    [MarshalAs(UnmanagedType.BStr)]
    public string ReqType;
    public int RequestedSamplingRate;
    public bool RequestedSamplingRateSpecified;
}
    
[ComVisible(true)]
public struct OPCXML_SubscribeRequestItemList {
    public float Deadband;
    public bool DeadbandSpecified;
    public bool EnableBuffering;
    public bool EnableBufferingSpecified;
    [MarshalAs(UnmanagedType.BStr)]
    public string ItemPath;
    public OPCXML_SubscribeRequestItem[] Items;
    [MarshalAs(UnmanagedType.BStr)]
    public string ReqType;
    public int RequestedSamplingRate;
    public bool RequestedSamplingRateSpecified;
}

[ComVisible(true)]
public struct OPCXML_WriteRequestItemList {
    [MarshalAs(UnmanagedType.BStr)]
    public string ItemPath;
    public OPCXML_ItemValue[] Items;
}
    
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class SubscriptionPolledRefreshCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    
    private object[] results;
    
    internal SubscriptionPolledRefreshCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    
    public ReplyBase Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((ReplyBase)(this.results[0]));
        }
    }
    
    public string[] InvalidServerSubHandles {
        get {
            this.RaiseExceptionIfNecessary();
            return ((string[])(this.results[1]));
        }
    }
    
    public SubscribePolledRefreshReplyItemList[] RItemList {
        get {
            this.RaiseExceptionIfNecessary();
            return ((SubscribePolledRefreshReplyItemList[])(this.results[2]));
        }
    }
    
    public OPCError[] Errors {
        get {
            this.RaiseExceptionIfNecessary();
            return ((OPCError[])(this.results[3]));
        }
    }
    
    public bool DataBufferOverflow {
        get {
            this.RaiseExceptionIfNecessary();
            return ((bool)(this.results[4]));
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class BrowseCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    
    private object[] results;
    
    internal BrowseCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    
    public ReplyBase Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((ReplyBase)(this.results[0]));
        }
    }
    
    public string ContinuationPoint {
        get {
            this.RaiseExceptionIfNecessary();
            return ((string)(this.results[1]));
        }
    }
    
    public BrowseElement[] Elements {
        get {
            this.RaiseExceptionIfNecessary();
            return ((BrowseElement[])(this.results[2]));
        }
    }
    
    public OPCError[] Errors {
        get {
            this.RaiseExceptionIfNecessary();
            return ((OPCError[])(this.results[3]));
        }
    }
    
    public bool MoreElements {
        get {
            this.RaiseExceptionIfNecessary();
            return ((bool)(this.results[4]));
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
public delegate void BrowseCompletedEventHandler(object sender, BrowseCompletedEventArgs e);

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class GetPropertiesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    
    private object[] results;
    
    internal GetPropertiesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    
    public ReplyBase Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((ReplyBase)(this.results[0]));
        }
    }
    
    public PropertyReplyList[] PropertyLists {
        get {
            this.RaiseExceptionIfNecessary();
            return ((PropertyReplyList[])(this.results[1]));
        }
    }
    
    public OPCError[] Errors {
        get {
            this.RaiseExceptionIfNecessary();
            return ((OPCError[])(this.results[2]));
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
public delegate void GetPropertiesCompletedEventHandler(object sender, GetPropertiesCompletedEventArgs e);

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
public delegate void GetStatusCompletedEventHandler(object sender, GetStatusCompletedEventArgs e);

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class SubscriptionCancelCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    
    private object[] results;
    
    internal SubscriptionCancelCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    
    public string ClientRequestHandle {
        get {
            this.RaiseExceptionIfNecessary();
            return ((string)(this.results[0]));
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
public delegate void ReadCompletedEventHandler(object sender, ReadCompletedEventArgs e);

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
public delegate void SubscribeCompletedEventHandler(object sender, SubscribeCompletedEventArgs e);

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
public delegate void SubscriptionCancelCompletedEventHandler(object sender, SubscriptionCancelCompletedEventArgs e);

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
public delegate void SubscriptionPolledRefreshCompletedEventHandler(object sender, SubscriptionPolledRefreshCompletedEventArgs e);

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
public delegate void WriteCompletedEventHandler(object sender, WriteCompletedEventArgs e);

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class WriteCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    
    private object[] results;
    
    internal WriteCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    
    public ReplyBase Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((ReplyBase)(this.results[0]));
        }
    }
    
    public ReplyItemList RItemList {
        get {
            this.RaiseExceptionIfNecessary();
            return ((ReplyItemList)(this.results[1]));
        }
    }
    
    public OPCError[] Errors {
        get {
            this.RaiseExceptionIfNecessary();
            return ((OPCError[])(this.results[2]));
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class GetStatusCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    
    internal GetStatusCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class ReadCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    
    internal ReadCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class SubscribeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    
    internal SubscribeCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
    }
}

[ComVisible(true), Guid("53BC48A2-6594-4ed3-B38E-7E228F3B16CA")]
public interface IOPCXMLDataAccess
{
    [DispId(1)]
	string UrlName{get; set;}

    [DispId(2), PreserveSig]
	eWebExceptionStatus GetPage([In] string urlName);

	[DispId(3), PreserveSig]
	eServerState OPCXML_GetStatus([In] string localeID, 
			ref OPCXML_ServerStatus status, 
			ref OPCXML_ReplyBase replyBase,
			[Out] out string statusMessage					
			);

	[DispId(4), PreserveSig]
	[return:MarshalAs(UnmanagedType.Error)] 
	int OPCXML_Subscribe(
			System.String[] opcItems,
			ref OPCXML_SubscribeReplyItemList itemList,
			[Out]out OPCXML_OPCError[] errors,
			[Out]out string serverSubHandle,
			ref OPCXML_ReplyBase replyBase,
			[Out] out string statusMessage
			);
	
	[DispId(5), PreserveSig]
	[return:MarshalAs(UnmanagedType.Error)] 
	int OPCXML_SubscriptionPolledRefresh(
			System.String serverSubHandles,
			System.Boolean returnAllItems,
			[Out] out string invalidServerSubHandles,
			ref OPCXML_SubscribePolledRefreshReplyItemList itemList,
			[Out]out OPCXML_OPCError[] errors,
			[Out] out System.Boolean dataBufferOverflow,
			ref OPCXML_ReplyBase replyBase,
			[Out] out string statusMessage
			);
	
	[DispId(6), PreserveSig]
	eHRESULT OPCXML_SubscriptionCancel(
			System.String serverSubHandle,
			[Out] out string statusMessage
			);

	[DispId(7)]
	System.Single OPCXMLDeadBand {get; set;}

	[DispId(8)]
	System.Boolean OPCXMLDeadBandSpecified {get; set;}
	
	[DispId(9), PreserveSig]
	[return:MarshalAs(UnmanagedType.Error)] 
	int OPCXML_Read(
			System.String[] opcItems,
			ref OPCXML_ReplyItemList relyList,
			[Out] out OPCXML_OPCError[] errors,
			ref OPCXML_ReplyBase replyBase,
			[Out] out string statusMessage
			);
	
	[DispId(10), PreserveSig]
	[return:MarshalAs(UnmanagedType.Error)] 
	int OPCXML_Write(
			System.String[] opcItems,
			System.Object[] itemValue,
			[Out] out OPCXML_OPCError[] errors,
			ref OPCXML_ReplyBase replyBase,
			[Out] out string statusMessage
			);
	
	[DispId(11), PreserveSig]
	void OPCXML_SetDeadBand(
			System.Single deadBand
			);

	[DispId(12), PreserveSig]
	void OPCXML_SetPingRate(
			System.Int32 pingRate
			);
	
    [DispId(13), PreserveSig]
	[return:MarshalAs(UnmanagedType.Error)] 
    int OPCXML_AsyncWrite(
			System.String[] opcItems,
			System.Object[] itemValue,
			[Out] out string statusMessage
		    );

}

[ComVisible(true), Guid("926531F2-5E09-48EC-BFF3-BEA62B5D384D"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
public interface IAsyncWriteEvent
{
    [DispId(14)]
	void OPCXML_GetAsyncWriteStatus(
			[Out] OPCXML_OPCError[] errors,
			[Out] string statusMessage
	);
}
}
