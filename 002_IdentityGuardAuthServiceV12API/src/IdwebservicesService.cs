#pragma warning disable 1591

namespace IdentityGuardAuthServiceV12API {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System.Web.Services;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://IdentityGuardAuthServiceV12API")]
    public partial class GenericAuthenticateParmsEx {
        
        private System.Nullable<SecurityLevel> securityLevelField;
        
        private System.Nullable<AuthenticationTypeEx> authenticationTypeField;
        
        private string applicationNameField;
        
        private System.Nullable<int> challengeSizeField;
        
        private System.Nullable<int> numWrongAnswersAllowedField;
        
        private System.Nullable<AuthenticationTypeEx>[] authTypesRequiringPVNField;
        
        private string serialNumberField;
        
        private string tokenVendorIdField;
        
        private string[] tokenSetsField;
        
        private System.Nullable<bool> tokenMutualAuthenticationField;
        
        private string[] dataSignatureValuesField;
        
        private AuthenticationSecretParms authSecretParmsField;
        
        private SharedSecretParms sharedSecretParmsField;
        
        private System.Nullable<bool> registerMachineSecretField;
        
        private MachineSecret machineSecretField;
        
        private string iPAddressField;
        
        private string certificateField;
        
        private ExternalRiskScoreParms externalRiskScoreField;
        
        private string newPasswordField;
        
        private string passwordNameField;
        
        private string newPVNField;
        
        private System.Nullable<AuthenticationTypeEx>[] challengeHistoryField;
        
        private string transactionIdField;
        
        private System.Nullable<bool> cancelTransactionField;
        
        private System.Nullable<bool> returnCertificateResponseField;
        
        private NameValue[] transactionDetailsField;
        
        private System.Nullable<bool> useDefaultDeliveryField;
        
        private string[] contactInfoLabelField;
        
        private System.Nullable<bool> deliverForDynamicRefreshField;
        
        private System.Nullable<bool> performDeliveryAndSignatureField;
        
        private System.Nullable<bool> requireDeliveryAndSignatureIfAvailableField;
        
        private string[] retrieveRepositoryAttributesField;
        
        private byte[] tokenProtectedOfflineOTPClientSecretField;
        
        private string tokenProtectedOfflineOTPClientNameField;
        
        private System.Nullable<TokenProtectedOfflineOTPGetType> tokenProtectedOfflineOTPGetField;
        
        private System.Nullable<int> tokenProtectedOfflineOTPSizeField;
        
        private System.Nullable<bool> tokenProtectedOfflineOTPDoNotOptimizeField;
        
        private System.Nullable<bool> passkeyAllowOriginPortField;
        
        private System.Nullable<bool> passkeyAllowOriginSubdomainField;
        
        public System.Nullable<SecurityLevel> SecurityLevel {
            get {
                return this.securityLevelField;
            }
            set {
                this.securityLevelField = value;
            }
        }
        
        public System.Nullable<AuthenticationTypeEx> AuthenticationType {
            get {
                return this.authenticationTypeField;
            }
            set {
                this.authenticationTypeField = value;
            }
        }
        
        public string ApplicationName {
            get {
                return this.applicationNameField;
            }
            set {
                this.applicationNameField = value;
            }
        }
        
        public System.Nullable<int> ChallengeSize {
            get {
                return this.challengeSizeField;
            }
            set {
                this.challengeSizeField = value;
            }
        }
        
        public System.Nullable<int> numWrongAnswersAllowed {
            get {
                return this.numWrongAnswersAllowedField;
            }
            set {
                this.numWrongAnswersAllowedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("AuthenticationTypeEx", IsNullable=false)]
        public System.Nullable<AuthenticationTypeEx>[] AuthTypesRequiringPVN {
            get {
                return this.authTypesRequiringPVNField;
            }
            set {
                this.authTypesRequiringPVNField = value;
            }
        }
        
        public string serialNumber {
            get {
                return this.serialNumberField;
            }
            set {
                this.serialNumberField = value;
            }
        }
        
        public string tokenVendorId {
            get {
                return this.tokenVendorIdField;
            }
            set {
                this.tokenVendorIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("string", IsNullable=false)]
        public string[] tokenSets {
            get {
                return this.tokenSetsField;
            }
            set {
                this.tokenSetsField = value;
            }
        }
        
        public System.Nullable<bool> tokenMutualAuthentication {
            get {
                return this.tokenMutualAuthenticationField;
            }
            set {
                this.tokenMutualAuthenticationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("string", IsNullable=false)]
        public string[] dataSignatureValues {
            get {
                return this.dataSignatureValuesField;
            }
            set {
                this.dataSignatureValuesField = value;
            }
        }
        
        public AuthenticationSecretParms authSecretParms {
            get {
                return this.authSecretParmsField;
            }
            set {
                this.authSecretParmsField = value;
            }
        }
        
        public SharedSecretParms sharedSecretParms {
            get {
                return this.sharedSecretParmsField;
            }
            set {
                this.sharedSecretParmsField = value;
            }
        }
        
        public System.Nullable<bool> registerMachineSecret {
            get {
                return this.registerMachineSecretField;
            }
            set {
                this.registerMachineSecretField = value;
            }
        }
        
        public MachineSecret machineSecret {
            get {
                return this.machineSecretField;
            }
            set {
                this.machineSecretField = value;
            }
        }
        
        public string IPAddress {
            get {
                return this.iPAddressField;
            }
            set {
                this.iPAddressField = value;
            }
        }
        
        public string certificate {
            get {
                return this.certificateField;
            }
            set {
                this.certificateField = value;
            }
        }
        
        public ExternalRiskScoreParms externalRiskScore {
            get {
                return this.externalRiskScoreField;
            }
            set {
                this.externalRiskScoreField = value;
            }
        }
        
        public string newPassword {
            get {
                return this.newPasswordField;
            }
            set {
                this.newPasswordField = value;
            }
        }
        
        public string passwordName {
            get {
                return this.passwordNameField;
            }
            set {
                this.passwordNameField = value;
            }
        }
        
        public string newPVN {
            get {
                return this.newPVNField;
            }
            set {
                this.newPVNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("AuthenticationTypeEx", IsNullable=false)]
        public System.Nullable<AuthenticationTypeEx>[] ChallengeHistory {
            get {
                return this.challengeHistoryField;
            }
            set {
                this.challengeHistoryField = value;
            }
        }
        
        public string transactionId {
            get {
                return this.transactionIdField;
            }
            set {
                this.transactionIdField = value;
            }
        }
        
        public System.Nullable<bool> cancelTransaction {
            get {
                return this.cancelTransactionField;
            }
            set {
                this.cancelTransactionField = value;
            }
        }
        
        public System.Nullable<bool> ReturnCertificateResponse {
            get {
                return this.returnCertificateResponseField;
            }
            set {
                this.returnCertificateResponseField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("NameValue", IsNullable=false)]
        public NameValue[] transactionDetails {
            get {
                return this.transactionDetailsField;
            }
            set {
                this.transactionDetailsField = value;
            }
        }
        
        public System.Nullable<bool> useDefaultDelivery {
            get {
                return this.useDefaultDeliveryField;
            }
            set {
                this.useDefaultDeliveryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("string", IsNullable=false)]
        public string[] contactInfoLabel {
            get {
                return this.contactInfoLabelField;
            }
            set {
                this.contactInfoLabelField = value;
            }
        }
        
        public System.Nullable<bool> deliverForDynamicRefresh {
            get {
                return this.deliverForDynamicRefreshField;
            }
            set {
                this.deliverForDynamicRefreshField = value;
            }
        }
        
        public System.Nullable<bool> performDeliveryAndSignature {
            get {
                return this.performDeliveryAndSignatureField;
            }
            set {
                this.performDeliveryAndSignatureField = value;
            }
        }
        
        public System.Nullable<bool> requireDeliveryAndSignatureIfAvailable {
            get {
                return this.requireDeliveryAndSignatureIfAvailableField;
            }
            set {
                this.requireDeliveryAndSignatureIfAvailableField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("string", IsNullable=false)]
        public string[] retrieveRepositoryAttributes {
            get {
                return this.retrieveRepositoryAttributesField;
            }
            set {
                this.retrieveRepositoryAttributesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] tokenProtectedOfflineOTPClientSecret {
            get {
                return this.tokenProtectedOfflineOTPClientSecretField;
            }
            set {
                this.tokenProtectedOfflineOTPClientSecretField = value;
            }
        }
        
        public string tokenProtectedOfflineOTPClientName {
            get {
                return this.tokenProtectedOfflineOTPClientNameField;
            }
            set {
                this.tokenProtectedOfflineOTPClientNameField = value;
            }
        }
        
        public System.Nullable<TokenProtectedOfflineOTPGetType> tokenProtectedOfflineOTPGet {
            get {
                return this.tokenProtectedOfflineOTPGetField;
            }
            set {
                this.tokenProtectedOfflineOTPGetField = value;
            }
        }
        
        public System.Nullable<int> tokenProtectedOfflineOTPSize {
            get {
                return this.tokenProtectedOfflineOTPSizeField;
            }
            set {
                this.tokenProtectedOfflineOTPSizeField = value;
            }
        }
        
        public System.Nullable<bool> tokenProtectedOfflineOTPDoNotOptimize {
            get {
                return this.tokenProtectedOfflineOTPDoNotOptimizeField;
            }
            set {
                this.tokenProtectedOfflineOTPDoNotOptimizeField = value;
            }
        }
        
        public System.Nullable<bool> passkeyAllowOriginPort {
            get {
                return this.passkeyAllowOriginPortField;
            }
            set {
                this.passkeyAllowOriginPortField = value;
            }
        }
        
        public System.Nullable<bool> passkeyAllowOriginSubdomain {
            get {
                return this.passkeyAllowOriginSubdomainField;
            }
            set {
                this.passkeyAllowOriginSubdomainField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://IdentityGuardAuthServiceV12API")]
    public partial class MachineSecret {
        
        private string machineLabelField;
        
        private string machineNonceField;
        
        private string sequenceNonceField;
        
        private NameValue[] applicationDataField;
        
        private string deviceFingerprintField;
        
        private string machineExternalIdField;
        
        public string machineLabel {
            get {
                return this.machineLabelField;
            }
            set {
                this.machineLabelField = value;
            }
        }
        
        public string machineNonce {
            get {
                return this.machineNonceField;
            }
            set {
                this.machineNonceField = value;
            }
        }
        
        public string sequenceNonce {
            get {
                return this.sequenceNonceField;
            }
            set {
                this.sequenceNonceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("NameValue", IsNullable=false)]
        public NameValue[] applicationData {
            get {
                return this.applicationDataField;
            }
            set {
                this.applicationDataField = value;
            }
        }
        
        public string deviceFingerprint {
            get {
                return this.deviceFingerprintField;
            }
            set {
                this.deviceFingerprintField = value;
            }
        }
        
        public string machineExternalId {
            get {
                return this.machineExternalIdField;
            }
            set {
                this.machineExternalIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class AuthenticateGenericChallengeCallParms {
        
        private string userIdField;
        
        private Response responseField;
        
        private GenericAuthenticateParms parmsField;
        
        public string userId {
            get {
                return this.userIdField;
            }
            set {
                this.userIdField = value;
            }
        }
        
        public Response response {
            get {
                return this.responseField;
            }
            set {
                this.responseField = value;
            }
        }
        
        public GenericAuthenticateParms parms {
            get {
                return this.parmsField;
            }
            set {
                this.parmsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://IdentityGuardAuthServiceV12API")]
    public partial class GenericAuthenticateParms {
        
        private System.Nullable<SecurityLevel> securityLevelField;
        
        private System.Nullable<AuthenticationType> authenticationTypeField;
        
        private string applicationNameField;
        
        private System.Nullable<int> challengeSizeField;
        
        private System.Nullable<int> numWrongAnswersAllowedField;
        
        private System.Nullable<AuthenticationType>[] authTypesRequiringPVNField;
        
        private string serialNumberField;
        
        private string tokenVendorIdField;
        
        private string[] tokenSetsField;
        
        private System.Nullable<bool> tokenMutualAuthenticationField;
        
        private BiometricFilter biometricFilterField;
        
        private string[] dataSignatureValuesField;
        
        private AuthenticationSecretParms authSecretParmsField;
        
        private SharedSecretParms sharedSecretParmsField;
        
        private System.Nullable<bool> registerMachineSecretField;
        
        private MachineSecret machineSecretField;
        
        private string iPAddressField;
        
        private string certificateField;
        
        private ExternalRiskScoreParms externalRiskScoreField;
        
        private string newPasswordField;
        
        private string passwordNameField;
        
        private string newPVNField;
        
        private System.Nullable<AuthenticationType>[] challengeHistoryField;
        
        private string transactionIdField;
        
        private System.Nullable<bool> cancelTransactionField;
        
        private System.Nullable<bool> returnCertificateResponseField;
        
        private NameValue[] transactionDetailsField;
        
        private System.Nullable<bool> useDefaultDeliveryField;
        
        private string[] contactInfoLabelField;
        
        private System.Nullable<bool> deliverForDynamicRefreshField;
        
        private System.Nullable<bool> performDeliveryAndSignatureField;
        
        private System.Nullable<bool> requireDeliveryAndSignatureIfAvailableField;
        
        private string[] retrieveRepositoryAttributesField;
        
        private byte[] tokenProtectedOfflineOTPClientSecretField;

        private string tokenProtectedOfflineOTPClientNameField;
        
        private System.Nullable<TokenProtectedOfflineOTPGetType> tokenProtectedOfflineOTPGetField;
        
        private System.Nullable<int> tokenProtectedOfflineOTPSizeField;
        
        private System.Nullable<bool> tokenProtectedOfflineOTPDoNotOptimizeField;
        
        public System.Nullable<SecurityLevel> SecurityLevel {
            get {
                return this.securityLevelField;
            }
            set {
                this.securityLevelField = value;
            }
        }
        
        public System.Nullable<AuthenticationType> AuthenticationType {
            get {
                return this.authenticationTypeField;
            }
            set {
                this.authenticationTypeField = value;
            }
        }
        
        public string ApplicationName {
            get {
                return this.applicationNameField;
            }
            set {
                this.applicationNameField = value;
            }
        }
        
        public System.Nullable<int> ChallengeSize {
            get {
                return this.challengeSizeField;
            }
            set {
                this.challengeSizeField = value;
            }
        }
        
        public System.Nullable<int> numWrongAnswersAllowed {
            get {
                return this.numWrongAnswersAllowedField;
            }
            set {
                this.numWrongAnswersAllowedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("AuthenticationType", IsNullable=false)]
        public System.Nullable<AuthenticationType>[] AuthTypesRequiringPVN {
            get {
                return this.authTypesRequiringPVNField;
            }
            set {
                this.authTypesRequiringPVNField = value;
            }
        }
        
        public string serialNumber {
            get {
                return this.serialNumberField;
            }
            set {
                this.serialNumberField = value;
            }
        }
        
        public string tokenVendorId {
            get {
                return this.tokenVendorIdField;
            }
            set {
                this.tokenVendorIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("string", IsNullable=false)]
        public string[] tokenSets {
            get {
                return this.tokenSetsField;
            }
            set {
                this.tokenSetsField = value;
            }
        }
        
        public System.Nullable<bool> tokenMutualAuthentication {
            get {
                return this.tokenMutualAuthenticationField;
            }
            set {
                this.tokenMutualAuthenticationField = value;
            }
        }
        
        public BiometricFilter biometricFilter {
            get {
                return this.biometricFilterField;
            }
            set {
                this.biometricFilterField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("string", IsNullable=false)]
        public string[] dataSignatureValues {
            get {
                return this.dataSignatureValuesField;
            }
            set {
                this.dataSignatureValuesField = value;
            }
        }
        
        public AuthenticationSecretParms authSecretParms {
            get {
                return this.authSecretParmsField;
            }
            set {
                this.authSecretParmsField = value;
            }
        }
        
        public SharedSecretParms sharedSecretParms {
            get {
                return this.sharedSecretParmsField;
            }
            set {
                this.sharedSecretParmsField = value;
            }
        }
        
        public System.Nullable<bool> registerMachineSecret {
            get {
                return this.registerMachineSecretField;
            }
            set {
                this.registerMachineSecretField = value;
            }
        }
        
        public MachineSecret machineSecret {
            get {
                return this.machineSecretField;
            }
            set {
                this.machineSecretField = value;
            }
        }
        
        public string IPAddress {
            get {
                return this.iPAddressField;
            }
            set {
                this.iPAddressField = value;
            }
        }
        
        public string certificate {
            get {
                return this.certificateField;
            }
            set {
                this.certificateField = value;
            }
        }
        
        public ExternalRiskScoreParms externalRiskScore {
            get {
                return this.externalRiskScoreField;
            }
            set {
                this.externalRiskScoreField = value;
            }
        }
        
        public string newPassword {
            get {
                return this.newPasswordField;
            }
            set {
                this.newPasswordField = value;
            }
        }
        
        public string passwordName {
            get {
                return this.passwordNameField;
            }
            set {
                this.passwordNameField = value;
            }
        }
        
        public string newPVN {
            get {
                return this.newPVNField;
            }
            set {
                this.newPVNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("AuthenticationType", IsNullable=false)]
        public System.Nullable<AuthenticationType>[] ChallengeHistory {
            get {
                return this.challengeHistoryField;
            }
            set {
                this.challengeHistoryField = value;
            }
        }
        
        public string transactionId {
            get {
                return this.transactionIdField;
            }
            set {
                this.transactionIdField = value;
            }
        }
        
        public System.Nullable<bool> cancelTransaction {
            get {
                return this.cancelTransactionField;
            }
            set {
                this.cancelTransactionField = value;
            }
        }
        
        public System.Nullable<bool> ReturnCertificateResponse {
            get {
                return this.returnCertificateResponseField;
            }
            set {
                this.returnCertificateResponseField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("NameValue", IsNullable=false)]
        public NameValue[] transactionDetails {
            get {
                return this.transactionDetailsField;
            }
            set {
                this.transactionDetailsField = value;
            }
        }
        
        public System.Nullable<bool> useDefaultDelivery {
            get {
                return this.useDefaultDeliveryField;
            }
            set {
                this.useDefaultDeliveryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("string", IsNullable=false)]
        public string[] contactInfoLabel {
            get {
                return this.contactInfoLabelField;
            }
            set {
                this.contactInfoLabelField = value;
            }
        }
        
        public System.Nullable<bool> deliverForDynamicRefresh {
            get {
                return this.deliverForDynamicRefreshField;
            }
            set {
                this.deliverForDynamicRefreshField = value;
            }
        }
        
        public System.Nullable<bool> performDeliveryAndSignature {
            get {
                return this.performDeliveryAndSignatureField;
            }
            set {
                this.performDeliveryAndSignatureField = value;
            }
        }
        
        public System.Nullable<bool> requireDeliveryAndSignatureIfAvailable {
            get {
                return this.requireDeliveryAndSignatureIfAvailableField;
            }
            set {
                this.requireDeliveryAndSignatureIfAvailableField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("string", IsNullable=false)]
        public string[] retrieveRepositoryAttributes {
            get {
                return this.retrieveRepositoryAttributesField;
            }
            set {
                this.retrieveRepositoryAttributesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] tokenProtectedOfflineOTPClientSecret {
            get {
                return this.tokenProtectedOfflineOTPClientSecretField;
            }
            set {
                this.tokenProtectedOfflineOTPClientSecretField = value;
            }
        }
        
        public string tokenProtectedOfflineOTPClientName {
            get {
                return this.tokenProtectedOfflineOTPClientNameField;
            }
            set {
                this.tokenProtectedOfflineOTPClientNameField = value;
            }
        }
        
        public System.Nullable<TokenProtectedOfflineOTPGetType> tokenProtectedOfflineOTPGet {
            get {
                return this.tokenProtectedOfflineOTPGetField;
            }
            set {
                this.tokenProtectedOfflineOTPGetField = value;
            }
        }
        
        public System.Nullable<int> tokenProtectedOfflineOTPSize {
            get {
                return this.tokenProtectedOfflineOTPSizeField;
            }
            set {
                this.tokenProtectedOfflineOTPSizeField = value;
            }
        }
        
        public System.Nullable<bool> tokenProtectedOfflineOTPDoNotOptimize {
            get {
                return this.tokenProtectedOfflineOTPDoNotOptimizeField;
            }
            set {
                this.tokenProtectedOfflineOTPDoNotOptimizeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://IdentityGuardAuthServiceV12API")]
    public partial class BiometricFilter {
        
        private string[] vendorIdsField;
        
        private string vendorManufacturerField;
        
        private System.Nullable<BiometricType>[] typesField;
        
        [System.Xml.Serialization.XmlArrayItemAttribute("string", IsNullable=false)]
        public string[] VendorIds {
            get {
                return this.vendorIdsField;
            }
            set {
                this.vendorIdsField = value;
            }
        }
        
        public string VendorManufacturer {
            get {
                return this.vendorManufacturerField;
            }
            set {
                this.vendorManufacturerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("BiometricType", IsNullable=false)]
        public System.Nullable<BiometricType>[] Types {
            get {
                return this.typesField;
            }
            set {
                this.typesField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://IdentityGuardAuthServiceV12API")]
    public partial class GetGenericChallengeExCallParms {
        
        private string userIdField;
        
        private GenericChallengeParmsEx parmsField;
        
        public string userId {
            get {
                return this.userIdField;
            }
            set {
                this.userIdField = value;
            }
        }
        
        public GenericChallengeParmsEx parms {
            get {
                return this.parmsField;
            }
            set {
                this.parmsField = value;
            }
        }
    }
}

#pragma warning restore 1591
