namespace Velvator.solredex {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class ActivateNCTS2Request {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ActivateNCTS2", Namespace="http://tempuri.org/", Order=0)]
        public Velvator.solredex.ActivateNCTS2RequestBody Body;
        
        public ActivateNCTS2Request() {
        }
        
        public ActivateNCTS2Request(Velvator.solredex.ActivateNCTS2RequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class ActivateNCTS2RequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string custDocNo;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string ouid;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string mrn;
        
        public ActivateNCTS2RequestBody() {
        }
        
        public ActivateNCTS2RequestBody(string custDocNo, string ouid, string mrn) {
            this.custDocNo = custDocNo;
            this.ouid = ouid;
            this.mrn = mrn;
        }
    }
}
