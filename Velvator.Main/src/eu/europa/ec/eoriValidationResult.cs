namespace Velvator.eu.europa.ec {
    // The result and event-args types that the EORI validation proxy (validation.cs) names.
    // Nothing in the program reads the result's fields, so the result type holds none.

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://eori.ws.eos.dds.s/")]
    public partial class eoriValidationResult {
    }

    public partial class validateEORICompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal validateEORICompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public eoriValidationResult Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((eoriValidationResult)(this.results[0]));
            }
        }
    }
}
