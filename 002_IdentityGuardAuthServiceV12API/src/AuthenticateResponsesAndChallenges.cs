namespace IdentityGuardAuthServiceV12API {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Xml.Schema;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GenericAuthenticateResponseEx {
        
        private CardData cardInfoField;
        
        private TokenData tokenInfoField;
        
        private PasswordInfo passwordInfoField;
        
        private CertificateData certificateInfoField;
        
        private SmartCredentialData smartCredentialInfoField;
        
        private PasskeyData passkeyInfoField;
        
        private NameValue[] authenticationSecretsField;
        
        private SharedSecret[] sharedSecretsField;
        
        private AuthenticationFaultInfo warningFaultField;
        
        private MachineSecret machineSecretField;
        
        private IPLocation iPLocationField;
        
        private CertificateData certificateRegisteredField;

        private System.Nullable<AuthenticationTypeEx>[] challengeHistoryField;
        
        private byte[] mSCHAPV2AuthenticatorResponseField;
        
        private TransactionReceiptInfo transactionReceiptInfoField;

        private DeliveryMechanism[] deliveryMechanismUsedField;

        private DeliveryMechanism[] deliveryMechanismFailedField;
        
        private AuthenticationFaultInfo[] deliveryMechanismFailureReasonField;

        private System.Nullable<bool> oTPDynamicRefreshField;

        private System.Nullable<bool> oTPNewGeneratedField;
        
        private string groupField;
        
        private string userNameField;
        
        private string fullNameField;
        
        private AuthenticationInfoEx lastAuthField;
        
        private AuthenticationInfoEx lastFailedAuthField;
        
        private NameValues[] retrievedRepositoryAttributesField;
        
        private string[] accessGroupsField;
        
        /// <remarks/>
        public CardData cardInfo {
            get {
                return this.cardInfoField;
            }
            set {
                this.cardInfoField = value;
            }
        }
        
        /// <remarks/>
        public TokenData tokenInfo {
            get {
                return this.tokenInfoField;
            }
            set {
                this.tokenInfoField = value;
            }
        }
        
        /// <remarks/>
        public PasswordInfo PasswordInfo {
            get {
                return this.passwordInfoField;
            }
            set {
                this.passwordInfoField = value;
            }
        }
        
        /// <remarks/>
        public CertificateData certificateInfo {
            get {
                return this.certificateInfoField;
            }
            set {
                this.certificateInfoField = value;
            }
        }
        
        /// <remarks/>
        public SmartCredentialData smartCredentialInfo {
            get {
                return this.smartCredentialInfoField;
            }
            set {
                this.smartCredentialInfoField = value;
            }
        }
        
        /// <remarks/>
        public PasskeyData passkeyInfo {
            get {
                return this.passkeyInfoField;
            }
            set {
                this.passkeyInfoField = value;
            }
        }
        
        /// <remarks/>
        public NameValue[] AuthenticationSecrets {
            get {
                return this.authenticationSecretsField;
            }
            set {
                this.authenticationSecretsField = value;
            }
        }
        
        /// <remarks/>
        public SharedSecret[] SharedSecrets {
            get {
                return this.sharedSecretsField;
            }
            set {
                this.sharedSecretsField = value;
            }
        }
        
        /// <remarks/>
        public AuthenticationFaultInfo WarningFault {
            get {
                return this.warningFaultField;
            }
            set {
                this.warningFaultField = value;
            }
        }
        
        /// <remarks/>
        public MachineSecret machineSecret {
            get {
                return this.machineSecretField;
            }
            set {
                this.machineSecretField = value;
            }
        }
        
        /// <remarks/>
        public IPLocation IPLocation {
            get {
                return this.iPLocationField;
            }
            set {
                this.iPLocationField = value;
            }
        }
        
        /// <remarks/>
        public CertificateData certificateRegistered {
            get {
                return this.certificateRegisteredField;
            }
            set {
                this.certificateRegisteredField = value;
            }
        }
        
        /// <remarks/>
        public System.Nullable<AuthenticationTypeEx>[] ChallengeHistory {
            get {
                return this.challengeHistoryField;
            }
            set {
                this.challengeHistoryField = value;
            }
        }
        
        /// <remarks/>
        public byte[] MSCHAPV2AuthenticatorResponse {
            get {
                return this.mSCHAPV2AuthenticatorResponseField;
            }
            set {
                this.mSCHAPV2AuthenticatorResponseField = value;
            }
        }
        
        /// <remarks/>
        public TransactionReceiptInfo transactionReceiptInfo {
            get {
                return this.transactionReceiptInfoField;
            }
            set {
                this.transactionReceiptInfoField = value;
            }
        }
        
        /// <remarks/>
        public DeliveryMechanism[] deliveryMechanismUsed {
            get {
                return this.deliveryMechanismUsedField;
            }
            set {
                this.deliveryMechanismUsedField = value;
            }
        }
        
        /// <remarks/>
        public DeliveryMechanism[] deliveryMechanismFailed {
            get {
                return this.deliveryMechanismFailedField;
            }
            set {
                this.deliveryMechanismFailedField = value;
            }
        }
        
        /// <remarks/>
        public AuthenticationFaultInfo[] deliveryMechanismFailureReason {
            get {
                return this.deliveryMechanismFailureReasonField;
            }
            set {
                this.deliveryMechanismFailureReasonField = value;
            }
        }
        
        /// <remarks/>
        public System.Nullable<bool> OTPDynamicRefresh {
            get {
                return this.oTPDynamicRefreshField;
            }
            set {
                this.oTPDynamicRefreshField = value;
            }
        }
        
        /// <remarks/>
        public System.Nullable<bool> OTPNewGenerated {
            get {
                return this.oTPNewGeneratedField;
            }
            set {
                this.oTPNewGeneratedField = value;
            }
        }
        
        /// <remarks/>
        public string group {
            get {
                return this.groupField;
            }
            set {
                this.groupField = value;
            }
        }
        
        /// <remarks/>
        public string userName {
            get {
                return this.userNameField;
            }
            set {
                this.userNameField = value;
            }
        }
        
        /// <remarks/>
        public string FullName {
            get {
                return this.fullNameField;
            }
            set {
                this.fullNameField = value;
            }
        }
        
        /// <remarks/>
        public AuthenticationInfoEx lastAuth {
            get {
                return this.lastAuthField;
            }
            set {
                this.lastAuthField = value;
            }
        }
        
        /// <remarks/>
        public AuthenticationInfoEx lastFailedAuth {
            get {
                return this.lastFailedAuthField;
            }
            set {
                this.lastFailedAuthField = value;
            }
        }
        
        /// <remarks/>
        public NameValues[] retrievedRepositoryAttributes {
            get {
                return this.retrievedRepositoryAttributesField;
            }
            set {
                this.retrievedRepositoryAttributesField = value;
            }
        }
        
        /// <remarks/>
        public string[] AccessGroups {
            get {
                return this.accessGroupsField;
            }
            set {
                this.accessGroupsField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class CertificateData {
        
        private string issuerDNField;
        
        private string subjectDNField;
        
        private string serialNumberField;
        
        private System.DateTime issueDateField;
        
        private System.DateTime expiryDateField;
        
        /// <remarks/>
        public string IssuerDN {
            get {
                return this.issuerDNField;
            }
            set {
                this.issuerDNField = value;
            }
        }
        
        /// <remarks/>
        public string SubjectDN {
            get {
                return this.subjectDNField;
            }
            set {
                this.subjectDNField = value;
            }
        }
        
        /// <remarks/>
        public string SerialNumber {
            get {
                return this.serialNumberField;
            }
            set {
                this.serialNumberField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime IssueDate {
            get {
                return this.issueDateField;
            }
            set {
                this.issueDateField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime ExpiryDate {
            get {
                return this.expiryDateField;
            }
            set {
                this.expiryDateField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SmartCredentialData {
        
        private string smartCredentialIdField;
        
        private string friendlyNameField;
        
        private bool supportsSecurityChallengeField;
        
        private bool mobileField;
        
        private bool registeredField;
        
        private string[] registeredApplicationsField;
        
        private DeliveryStatus deliveryStatusField;
        
        private string responseField;
        
        /// <remarks/>
        public string SmartCredentialId {
            get {
                return this.smartCredentialIdField;
            }
            set {
                this.smartCredentialIdField = value;
            }
        }
        
        /// <remarks/>
        public string FriendlyName {
            get {
                return this.friendlyNameField;
            }
            set {
                this.friendlyNameField = value;
            }
        }
        
        /// <remarks/>
        public bool supportsSecurityChallenge {
            get {
                return this.supportsSecurityChallengeField;
            }
            set {
                this.supportsSecurityChallengeField = value;
            }
        }
        
        /// <remarks/>
        public bool mobile {
            get {
                return this.mobileField;
            }
            set {
                this.mobileField = value;
            }
        }
        
        /// <remarks/>
        public bool registered {
            get {
                return this.registeredField;
            }
            set {
                this.registeredField = value;
            }
        }
        
        /// <remarks/>
        public string[] registeredApplications {
            get {
                return this.registeredApplicationsField;
            }
            set {
                this.registeredApplicationsField = value;
            }
        }
        
        /// <remarks/>
        public DeliveryStatus DeliveryStatus {
            get {
                return this.deliveryStatusField;
            }
            set {
                this.deliveryStatusField = value;
            }
        }
        
        /// <remarks/>
        public string Response {
            get {
                return this.responseField;
            }
            set {
                this.responseField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class TransactionReceiptInfo {
        
        private TransactionSignatureType transactionSignatureTypeField;
        
        private string transactionReceiptField;
        
        private AuthenticationFaultInfo transactionSignatureFaultField;
        
        /// <remarks/>
        public TransactionSignatureType transactionSignatureType {
            get {
                return this.transactionSignatureTypeField;
            }
            set {
                this.transactionSignatureTypeField = value;
            }
        }
        
        /// <remarks/>
        public string transactionReceipt {
            get {
                return this.transactionReceiptField;
            }
            set {
                this.transactionReceiptField = value;
            }
        }
        
        /// <remarks/>
        public AuthenticationFaultInfo transactionSignatureFault {
            get {
                return this.transactionSignatureFaultField;
            }
            set {
                this.transactionSignatureFaultField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class AuthenticateAnonymousPasskeyChallengeCallParms {
        
        private Response responseField;
        
        private GenericAuthenticateParmsEx parmsField;
        
        /// <remarks/>
        public Response response {
            get {
                return this.responseField;
            }
            set {
                this.responseField = value;
            }
        }
        
        /// <remarks/>
        public GenericAuthenticateParmsEx parms {
            get {
                return this.parmsField;
            }
            set {
                this.parmsField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class PasskeyChallenge {
        
        private string challengeField;
        
        private string transactionIdField;
        
        private System.DateTime createDateField;
        
        private int lifetimeField;
        
        /// <remarks/>
        public string challenge {
            get {
                return this.challengeField;
            }
            set {
                this.challengeField = value;
            }
        }
        
        /// <remarks/>
        public string TransactionId {
            get {
                return this.transactionIdField;
            }
            set {
                this.transactionIdField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime CreateDate {
            get {
                return this.createDateField;
            }
            set {
                this.createDateField = value;
            }
        }
        
        /// <remarks/>
        public int Lifetime {
            get {
                return this.lifetimeField;
            }
            set {
                this.lifetimeField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GenericChallengeEx {
        
        private ChallengeRequestResult challengeRequestResultField;
        
        private RiskScoringResult riskScoringResultField;

        private System.Nullable<AuthenticationTypeEx> typeField;
        
        private PVNInfo pVNInfoField;
        
        private ChallengeSet gridChallengeField;
        
        private string[] qAChallengeField;
        
        private TokenChallenge tokenChallengeField;
        
        private OTPChallenge oTPChallengeField;
        
        private PasswordChallenge passwordChallengeField;

        private CertificateChallenge certificateChallengeField;

        private ExternalChallenge externalChallengeField;

        private PasskeyChallenge passkeyChallengeField;

        private MachineSecret machineSecretField;
        
        private MachineSecretPolicy machineSecretPolicyField;
        
        private IPLocation iPLocationField;
        
        private CertificateData certificateField;
        
        private NameValue[] authenticationSecretsField;
        
        private SharedSecret[] sharedSecretsField;
        
        private string transactionIdField;
        
        private byte[] qRCodeField;
        
        private string anonymousChallengeURLField;
        
        private AuthenticationFaultInfo warningFaultField;
        
        private string usernameField;
        
        private string groupField;

        private System.Nullable<bool> disableChallengeRetentionField;
        
        /// <remarks/>
        public ChallengeRequestResult challengeRequestResult {
            get {
                return this.challengeRequestResultField;
            }
            set {
                this.challengeRequestResultField = value;
            }
        }
        
        /// <remarks/>
        public RiskScoringResult riskScoringResult {
            get {
                return this.riskScoringResultField;
            }
            set {
                this.riskScoringResultField = value;
            }
        }
        
        /// <remarks/>
        public System.Nullable<AuthenticationTypeEx> type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        public PVNInfo PVNInfo {
            get {
                return this.pVNInfoField;
            }
            set {
                this.pVNInfoField = value;
            }
        }
        
        /// <remarks/>
        public ChallengeSet GridChallenge {
            get {
                return this.gridChallengeField;
            }
            set {
                this.gridChallengeField = value;
            }
        }
        
        /// <remarks/>
        public string[] QAChallenge {
            get {
                return this.qAChallengeField;
            }
            set {
                this.qAChallengeField = value;
            }
        }
        
        /// <remarks/>
        public TokenChallenge TokenChallenge {
            get {
                return this.tokenChallengeField;
            }
            set {
                this.tokenChallengeField = value;
            }
        }
        
        /// <remarks/>
        public OTPChallenge OTPChallenge {
            get {
                return this.oTPChallengeField;
            }
            set {
                this.oTPChallengeField = value;
            }
        }
        
        /// <remarks/>
        public PasswordChallenge PasswordChallenge {
            get {
                return this.passwordChallengeField;
            }
            set {
                this.passwordChallengeField = value;
            }
        }
        
        /// <remarks/>
        public CertificateChallenge CertificateChallenge {
            get {
                return this.certificateChallengeField;
            }
            set {
                this.certificateChallengeField = value;
            }
        }

        /// <remarks/>
        public ExternalChallenge ExternalChallenge {
            get {
                return this.externalChallengeField;
            }
            set {
                this.externalChallengeField = value;
            }
        }

        /// <remarks/>
        public PasskeyChallenge PasskeyChallenge {
            get {
                return this.passkeyChallengeField;
            }
            set {
                this.passkeyChallengeField = value;
            }
        }

        /// <remarks/>
        public MachineSecret machineSecret {
            get {
                return this.machineSecretField;
            }
            set {
                this.machineSecretField = value;
            }
        }
        
        /// <remarks/>
        public MachineSecretPolicy machineSecretPolicy {
            get {
                return this.machineSecretPolicyField;
            }
            set {
                this.machineSecretPolicyField = value;
            }
        }
        
        /// <remarks/>
        public IPLocation IPLocation {
            get {
                return this.iPLocationField;
            }
            set {
                this.iPLocationField = value;
            }
        }
        
        /// <remarks/>
        public CertificateData Certificate {
            get {
                return this.certificateField;
            }
            set {
                this.certificateField = value;
            }
        }
        
        /// <remarks/>
        public NameValue[] AuthenticationSecrets {
            get {
                return this.authenticationSecretsField;
            }
            set {
                this.authenticationSecretsField = value;
            }
        }
        
        /// <remarks/>
        public SharedSecret[] SharedSecrets {
            get {
                return this.sharedSecretsField;
            }
            set {
                this.sharedSecretsField = value;
            }
        }
        
        /// <remarks/>
        public string TransactionId {
            get {
                return this.transactionIdField;
            }
            set {
                this.transactionIdField = value;
            }
        }
        
        /// <remarks/>
        public byte[] QRCode {
            get {
                return this.qRCodeField;
            }
            set {
                this.qRCodeField = value;
            }
        }
        
        /// <remarks/>
        public string AnonymousChallengeURL {
            get {
                return this.anonymousChallengeURLField;
            }
            set {
                this.anonymousChallengeURLField = value;
            }
        }
        
        /// <remarks/>
        public AuthenticationFaultInfo WarningFault {
            get {
                return this.warningFaultField;
            }
            set {
                this.warningFaultField = value;
            }
        }
        
        /// <remarks/>
        public string username {
            get {
                return this.usernameField;
            }
            set {
                this.usernameField = value;
            }
        }
        
        /// <remarks/>
        public string group {
            get {
                return this.groupField;
            }
            set {
                this.groupField = value;
            }
        }

        /// <remarks/>
        public System.Nullable<bool> disableChallengeRetention {
            get {
                return this.disableChallengeRetentionField;
            }
            set {
                this.disableChallengeRetentionField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class CertificateChallenge {
        
        private string challengeField;
        
        private string hashingAlgorithmField;
        
        private CertificateData[] certificatesField;
        
        private SmartCredentialData[] smartCredentialsField;

        private string transactionIdField;
        
        private System.DateTime createDateField;
        
        private int lifetimeField;
        
        /// <remarks/>
        public string challenge {
            get {
                return this.challengeField;
            }
            set {
                this.challengeField = value;
            }
        }
        
        /// <remarks/>
        public string hashingAlgorithm {
            get {
                return this.hashingAlgorithmField;
            }
            set {
                this.hashingAlgorithmField = value;
            }
        }
        
        /// <remarks/>
        public CertificateData[] certificates {
            get {
                return this.certificatesField;
            }
            set {
                this.certificatesField = value;
            }
        }
        
        /// <remarks/>
        public SmartCredentialData[] smartCredentials {
            get {
                return this.smartCredentialsField;
            }
            set {
                this.smartCredentialsField = value;
            }
        }

        /// <remarks/>
        public string TransactionId {
            get {
                return this.transactionIdField;
            }
            set {
                this.transactionIdField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime CreateDate {
            get {
                return this.createDateField;
            }
            set {
                this.createDateField = value;
            }
        }
        
        /// <remarks/>
        public int Lifetime {
            get {
                return this.lifetimeField;
            }
            set {
                this.lifetimeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class MachineSecretPolicy {
        
        private bool machineNonceRequiredField;
        
        private bool sequenceNonceRequiredField;
        
        private int appDataRequiredField;
        
        private bool deviceFingerprintRequiredField;

        private int maxMachineSecretSizeField;
        
        /// <remarks/>
        public bool machineNonceRequired {
            get {
                return this.machineNonceRequiredField;
            }
            set {
                this.machineNonceRequiredField = value;
            }
        }
        
        /// <remarks/>
        public bool sequenceNonceRequired {
            get {
                return this.sequenceNonceRequiredField;
            }
            set {
                this.sequenceNonceRequiredField = value;
            }
        }
        
        /// <remarks/>
        public int appDataRequired {
            get {
                return this.appDataRequiredField;
            }
            set {
                this.appDataRequiredField = value;
            }
        }
        
        /// <remarks/>
        public bool deviceFingerprintRequired {
            get {
                return this.deviceFingerprintRequiredField;
            }
            set {
                this.deviceFingerprintRequiredField = value;
            }
        }
        
        /// <remarks/>
        public int maxMachineSecretSize {
            get {
                return this.maxMachineSecretSizeField;
            }
            set {
                this.maxMachineSecretSizeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetAnonymousPasskeyChallengeCallParms {
        
        private string groupField;
        
        private GenericChallengeParmsEx parmsField;
        
        /// <remarks/>
        public string group {
            get {
                return this.groupField;
            }
            set {
                this.groupField = value;
            }
        }
        
        /// <remarks/>
        public GenericChallengeParmsEx parms {
            get {
                return this.parmsField;
            }
            set {
                this.parmsField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class AuthenticateAnonymousCertChallengeCallParms {
        
        private Response responseField;
        
        private GenericAuthenticateParms parmsField;
        
        /// <remarks/>
        public Response response {
            get {
                return this.responseField;
            }
            set {
                this.responseField = value;
            }
        }
        
        /// <remarks/>
        public GenericAuthenticateParms parms {
            get {
                return this.parmsField;
            }
            set {
                this.parmsField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetAnonymousCertChallengeCallParms {
        
        private string groupField;
        
        private string transactionIDField;
        
        private GenericChallengeParms parmsField;

        /// <remarks/>
        public string group {
            get {
                return this.groupField;
            }
            set {
                this.groupField = value;
            }
        }
        
        /// <remarks/>
        public string transactionID {
            get {
                return this.transactionIDField;
            }
            set {
                this.transactionIDField = value;
            }
        }
        
        /// <remarks/>
        public GenericChallengeParms parms {
            get {
                return this.parmsField;
            }
            set {
                this.parmsField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class AuthenticationInfo {
        
        private System.DateTime dateField;
        
        private AuthenticationType typeField;
        
        /// <remarks/>
        public System.DateTime Date {
            get {
                return this.dateField;
            }
            set {
                this.dateField = value;
            }
        }
        
        /// <remarks/>
        public AuthenticationType Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GenericAuthenticateResponse {
        
        private CardData cardInfoField;
        
        private TokenData tokenInfoField;
        
        private PasswordInfo passwordInfoField;
        
        private CertificateData certificateInfoField;
        
        private SmartCredentialData smartCredentialInfoField;
        
        private BiometricData biometricInfoField;
        
        private NameValue[] authenticationSecretsField;
        
        private SharedSecret[] sharedSecretsField;
        
        private AuthenticationFaultInfo warningFaultField;
        
        private MachineSecret machineSecretField;
        
        private IPLocation iPLocationField;
        
        private CertificateData certificateRegisteredField;
        
        private System.Nullable<AuthenticationType>[] challengeHistoryField;
        
        private byte[] mSCHAPV2AuthenticatorResponseField;
        
        private TransactionReceiptInfo transactionReceiptInfoField;

        private DeliveryMechanism[] deliveryMechanismUsedField;

        private DeliveryMechanism[] deliveryMechanismFailedField;
        
        private AuthenticationFaultInfo[] deliveryMechanismFailureReasonField;

        private System.Nullable<bool> oTPDynamicRefreshField;

        private System.Nullable<bool> oTPNewGeneratedField;
        
        private string groupField;
        
        private string userNameField;
        
        private string fullNameField;
        
        private AuthenticationInfo lastAuthField;
        
        private AuthenticationInfo lastFailedAuthField;
        
        private NameValues[] retrievedRepositoryAttributesField;
        
        private string[] accessGroupsField;
        
        /// <remarks/>
        public CardData cardInfo {
            get {
                return this.cardInfoField;
            }
            set {
                this.cardInfoField = value;
            }
        }
        
        /// <remarks/>
        public TokenData tokenInfo {
            get {
                return this.tokenInfoField;
            }
            set {
                this.tokenInfoField = value;
            }
        }
        
        /// <remarks/>
        public PasswordInfo PasswordInfo {
            get {
                return this.passwordInfoField;
            }
            set {
                this.passwordInfoField = value;
            }
        }
        
        /// <remarks/>
        public CertificateData certificateInfo {
            get {
                return this.certificateInfoField;
            }
            set {
                this.certificateInfoField = value;
            }
        }
        
        /// <remarks/>
        public SmartCredentialData smartCredentialInfo {
            get {
                return this.smartCredentialInfoField;
            }
            set {
                this.smartCredentialInfoField = value;
            }
        }
        
        /// <remarks/>
        public BiometricData biometricInfo {
            get {
                return this.biometricInfoField;
            }
            set {
                this.biometricInfoField = value;
            }
        }
        
        /// <remarks/>
        public NameValue[] AuthenticationSecrets {
            get {
                return this.authenticationSecretsField;
            }
            set {
                this.authenticationSecretsField = value;
            }
        }
        
        /// <remarks/>
        public SharedSecret[] SharedSecrets {
            get {
                return this.sharedSecretsField;
            }
            set {
                this.sharedSecretsField = value;
            }
        }
        
        /// <remarks/>
        public AuthenticationFaultInfo WarningFault {
            get {
                return this.warningFaultField;
            }
            set {
                this.warningFaultField = value;
            }
        }
        
        /// <remarks/>
        public MachineSecret machineSecret {
            get {
                return this.machineSecretField;
            }
            set {
                this.machineSecretField = value;
            }
        }
        
        /// <remarks/>
        public IPLocation IPLocation {
            get {
                return this.iPLocationField;
            }
            set {
                this.iPLocationField = value;
            }
        }
        
        /// <remarks/>
        public CertificateData certificateRegistered {
            get {
                return this.certificateRegisteredField;
            }
            set {
                this.certificateRegisteredField = value;
            }
        }
        
        /// <remarks/>
        public System.Nullable<AuthenticationType>[] ChallengeHistory {
            get {
                return this.challengeHistoryField;
            }
            set {
                this.challengeHistoryField = value;
            }
        }
        
        /// <remarks/>
        public byte[] MSCHAPV2AuthenticatorResponse {
            get {
                return this.mSCHAPV2AuthenticatorResponseField;
            }
            set {
                this.mSCHAPV2AuthenticatorResponseField = value;
            }
        }
        
        /// <remarks/>
        public TransactionReceiptInfo transactionReceiptInfo {
            get {
                return this.transactionReceiptInfoField;
            }
            set {
                this.transactionReceiptInfoField = value;
            }
        }
        
        /// <remarks/>
        public DeliveryMechanism[] deliveryMechanismUsed {
            get {
                return this.deliveryMechanismUsedField;
            }
            set {
                this.deliveryMechanismUsedField = value;
            }
        }
        
        /// <remarks/>
        public DeliveryMechanism[] deliveryMechanismFailed {
            get {
                return this.deliveryMechanismFailedField;
            }
            set {
                this.deliveryMechanismFailedField = value;
            }
        }
        
        /// <remarks/>
        public AuthenticationFaultInfo[] deliveryMechanismFailureReason {
            get {
                return this.deliveryMechanismFailureReasonField;
            }
            set {
                this.deliveryMechanismFailureReasonField = value;
            }
        }
        
        /// <remarks/>
        public System.Nullable<bool> OTPDynamicRefresh {
            get {
                return this.oTPDynamicRefreshField;
            }
            set {
                this.oTPDynamicRefreshField = value;
            }
        }
        
        /// <remarks/>
        public System.Nullable<bool> OTPNewGenerated {
            get {
                return this.oTPNewGeneratedField;
            }
            set {
                this.oTPNewGeneratedField = value;
            }
        }
        
        /// <remarks/>
        public string group {
            get {
                return this.groupField;
            }
            set {
                this.groupField = value;
            }
        }
        
        /// <remarks/>
        public string userName {
            get {
                return this.userNameField;
            }
            set {
                this.userNameField = value;
            }
        }
        
        /// <remarks/>
        public string FullName {
            get {
                return this.fullNameField;
            }
            set {
                this.fullNameField = value;
            }
        }
        
        /// <remarks/>
        public AuthenticationInfo lastAuth {
            get {
                return this.lastAuthField;
            }
            set {
                this.lastAuthField = value;
            }
        }
        
        /// <remarks/>
        public AuthenticationInfo lastFailedAuth {
            get {
                return this.lastFailedAuthField;
            }
            set {
                this.lastFailedAuthField = value;
            }
        }
        
        /// <remarks/>
        public NameValues[] retrievedRepositoryAttributes {
            get {
                return this.retrievedRepositoryAttributesField;
            }
            set {
                this.retrievedRepositoryAttributesField = value;
            }
        }
        
        /// <remarks/>
        public string[] AccessGroups {
            get {
                return this.accessGroupsField;
            }
            set {
                this.accessGroupsField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class BiometricData {
        
        private string vendorIdField;
        
        private BiometricType typeField;
        
        private string vendorManufacturerField;
        
        /// <remarks/>
        public string VendorId {
            get {
                return this.vendorIdField;
            }
            set {
                this.vendorIdField = value;
            }
        }
        
        /// <remarks/>
        public BiometricType Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        public string VendorManufacturer {
            get {
                return this.vendorManufacturerField;
            }
            set {
                this.vendorManufacturerField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class AuthenticateAnonymousChallengeCallParms {
        
        private string userIdField;
        
        private ChallengeSet challengeSetField;
        
        private Response responseField;
        
        private GenericAuthenticateParms parmsField;
        
        /// <remarks/>
        public string userId {
            get {
                return this.userIdField;
            }
            set {
                this.userIdField = value;
            }
        }
        
        /// <remarks/>
        public ChallengeSet challengeSet {
            get {
                return this.challengeSetField;
            }
            set {
                this.challengeSetField = value;
            }
        }
        
        /// <remarks/>
        public Response response {
            get {
                return this.responseField;
            }
            set {
                this.responseField = value;
            }
        }
        
        /// <remarks/>
        public GenericAuthenticateParms parms {
            get {
                return this.parmsField;
            }
            set {
                this.parmsField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetAnonymousChallengeForGroupCallParms {
        
        private string groupField;
        
        /// <remarks/>
        public string group {
            get {
                return this.groupField;
            }
            set {
                this.groupField = value;
            }
        }
    }
}
