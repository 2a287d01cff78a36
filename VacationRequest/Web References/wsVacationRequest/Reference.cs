// Client proxy of the outside vacation-request web service, in the form a web reference generates;
// the workflow sets its Url.
namespace VacationRequest.wsVacationRequest {
    using System;
    using System.Web.Services;
    using System.Web.Services.Description;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    [System.Web.Services.WebServiceBindingAttribute(Name="WebServiceSoap", Namespace="http://tempuri.org/")]
    public partial class WebService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// The action and both namespaces must match what the service declares, or the reply will
        /// not be read back.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetUserDetails", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public UserDetails GetUserDetails(int RecordID, int CheckDigit) {
            // Invoke sends the two values as the request's child elements and returns the reply's
            // values with the return value first.
            object[] results = this.Invoke("GetUserDetails", new object[] {
                        RecordID,
                        CheckDigit});
            // The method's return type tells the serializer to read element 0 as UserDetails, so
            // the cast holds for any reply it could parse.
            return ((UserDetails)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateVacationRequest", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateVacationRequest(int RecordID, int CheckDigit, bool Approved, bool Complete, bool NeedsApproval, int VacationDays) {
            // Wrapped literal style sends each value as an element named after its parameter, so
            // these names must match the service's, not only their order.
            object[] results = this.Invoke("UpdateVacationRequest", new object[] {
                        RecordID,
                        CheckDigit,
                        Approved,
                        Complete,
                        NeedsApproval,
                        VacationDays});
            // A SOAP fault from the service makes Invoke throw SoapException, so this line runs
            // only when a reply came back.
            return ((bool)(results[0]));
        }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class UserDetails {
        
        /// <summary>
        /// With no VacationDays element in the reply this stays 0, the int default.
        /// </summary>
        private int vacationDaysField;
        
        private int daysRequestedField;
        
        /// <summary>
        /// An absent RequestedDate element leaves DateTime.MinValue here.
        /// </summary>
        private System.DateTime requestedDateField;
        
        /// <summary>
        /// The serializer maps each public property to an XML element of the same name, so renaming
        /// one changes what is sent and read.
        /// </summary>
        public int VacationDays {
            get {
                return this.vacationDaysField;
            }
            set {
                this.vacationDaysField = value;
            }
        }
        
        public int DaysRequested {
            get {
                return this.daysRequestedField;
            }
            set {
                this.daysRequestedField = value;
            }
        }
        
        public System.DateTime RequestedDate {
            get {
                return this.requestedDateField;
            }
            set {
                this.requestedDateField = value;
            }
        }
    }
}
