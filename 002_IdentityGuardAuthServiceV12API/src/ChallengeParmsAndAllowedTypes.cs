namespace IdentityGuardAuthServiceV12API {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GenericChallengeParmsEx {
        private System.Nullable<AuthenticationTypeEx>[] challengeHistoryField;
        
        private System.Nullable<SecurityLevel> securityLevelField;
        
        private System.Nullable<AuthenticationTypeEx> authenticationTypeField;
        
        private System.Nullable<AuthenticationTypeEx>[] authenticationTypeListField;
        
        private System.Nullable<bool> allAuthenticationTypesAllowedField;
        
        private string applicationNameField;
        
        private System.Nullable<bool> requiresPVNField;
        
        private System.Nullable<AuthenticationTypeEx>[] authTypesRequiringPVNField;
        
        private System.Nullable<int> gridChallengeSizeField;
        
        private System.Nullable<int> qAChallengeSizeField;
        
        private AuthenticationSecretParms authSecretParmsField;
        
        private SharedSecretParms sharedSecretParmsField;
        
        private string iPAddressField;
        
        private System.Nullable<bool> updateMachineSecretField;
        
        private System.Nullable<bool> registerMachineSecretField;
        
        private MachineSecret machineSecretField;
        
        private System.Nullable<bool> registerCertificateField;
        
        private string certificateField;
        
        private ExternalRiskScoreParms externalRiskScoreField;
        
        private System.Nullable<bool> useDefaultDeliveryField;
        
        private string[] contactInfoLabelField;
        
        private System.Nullable<bool> deliverForDynamicRefreshField;
        
        private System.Nullable<bool> onlySelectOTPAuthenticationIfDeliveryAvailableField;
        
        private string tokenSerialNumberField;
        
        private string tokenVendorIdField;
        
        private string[] tokenSetsField;
        
        private System.Nullable<bool> tokenSupportsQRCodeTokenCRField;
        
        private System.Nullable<int> tokenChallengeQRCodeSizeField;
        
        private NameValue[] transactionDetailsField;
        
        private System.Nullable<bool> performDeliveryAndSignatureField;
        
        private System.Nullable<bool> requireDeliveryAndSignatureIfAvailableField;
        
        private System.Nullable<TokenTransactionMode> tokenTransactionModeField;
        
        private System.Nullable<bool> tokenOnlineFallbackToClassicField;
        
        private string tokenChallengeSummaryField;
        
        private System.Nullable<bool> tokenTransactionReturnQRCodeField;
        
        private System.Nullable<int> tokenTransactionQRCodeSizeField;
        
        private string tokenTransactionAppSchemeField;
        
        private string tokenDeliveryCallbackField;
        
        private string tokenMutualAuthenticationChallengeField;
        
        private System.Nullable<TokenProtectedOfflineOTPRestrictionType> tokenProtectedOfflineOTPRestrictionField;
        
        private string passwordNameField;
        
        private System.Nullable<bool> requireCertificateDeliveryField;
        
        private System.Nullable<bool> performCertificateDeliveryField;
        
        private string[] deliverySmartCredentialsField;
        
        private string smartCredentialDeliveryCallbackField;
        
        private string smartCredentialChallengeSummaryField;
        
        private System.Nullable<int> anonymousCertChallengeQRCodeSizeField;
        
        private string anonymousCertChallengeCallbackField;
        
        private string passkeyRelyingPartyIdField;

        public System.Nullable<AuthenticationTypeEx>[] ChallengeHistory {
            get {
                return this.challengeHistoryField;
            }
            set {
                this.challengeHistoryField = value;
            }
        }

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

        public System.Nullable<AuthenticationTypeEx>[] AuthenticationTypeList {
            get {
                return this.authenticationTypeListField;
            }
            set {
                this.authenticationTypeListField = value;
            }
        }

        public System.Nullable<bool> AllAuthenticationTypesAllowed {
            get {
                return this.allAuthenticationTypesAllowedField;
            }
            set {
                this.allAuthenticationTypesAllowedField = value;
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

        public System.Nullable<bool> RequiresPVN {
            get {
                return this.requiresPVNField;
            }
            set {
                this.requiresPVNField = value;
            }
        }

        public System.Nullable<AuthenticationTypeEx>[] AuthTypesRequiringPVN {
            get {
                return this.authTypesRequiringPVNField;
            }
            set {
                this.authTypesRequiringPVNField = value;
            }
        }

        public System.Nullable<int> GridChallengeSize {
            get {
                return this.gridChallengeSizeField;
            }
            set {
                this.gridChallengeSizeField = value;
            }
        }

        public System.Nullable<int> QAChallengeSize {
            get {
                return this.qAChallengeSizeField;
            }
            set {
                this.qAChallengeSizeField = value;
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

        public string IPAddress {
            get {
                return this.iPAddressField;
            }
            set {
                this.iPAddressField = value;
            }
        }

        public System.Nullable<bool> updateMachineSecret {
            get {
                return this.updateMachineSecretField;
            }
            set {
                this.updateMachineSecretField = value;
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

        public System.Nullable<bool> registerCertificate {
            get {
                return this.registerCertificateField;
            }
            set {
                this.registerCertificateField = value;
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

        public System.Nullable<bool> useDefaultDelivery {
            get {
                return this.useDefaultDeliveryField;
            }
            set {
                this.useDefaultDeliveryField = value;
            }
        }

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

        public System.Nullable<bool> onlySelectOTPAuthenticationIfDeliveryAvailable {
            get {
                return this.onlySelectOTPAuthenticationIfDeliveryAvailableField;
            }
            set {
                this.onlySelectOTPAuthenticationIfDeliveryAvailableField = value;
            }
        }
        
        public string tokenSerialNumber {
            get {
                return this.tokenSerialNumberField;
            }
            set {
                this.tokenSerialNumberField = value;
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

        public string[] tokenSets {
            get {
                return this.tokenSetsField;
            }
            set {
                this.tokenSetsField = value;
            }
        }

        public System.Nullable<bool> tokenSupportsQRCodeTokenCR {
            get {
                return this.tokenSupportsQRCodeTokenCRField;
            }
            set {
                this.tokenSupportsQRCodeTokenCRField = value;
            }
        }

        public System.Nullable<int> tokenChallengeQRCodeSize {
            get {
                return this.tokenChallengeQRCodeSizeField;
            }
            set {
                this.tokenChallengeQRCodeSizeField = value;
            }
        }
        
        public NameValue[] transactionDetails {
            get {
                return this.transactionDetailsField;
            }
            set {
                this.transactionDetailsField = value;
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

        public System.Nullable<TokenTransactionMode> tokenTransactionMode {
            get {
                return this.tokenTransactionModeField;
            }
            set {
                this.tokenTransactionModeField = value;
            }
        }

        public System.Nullable<bool> tokenOnlineFallbackToClassic {
            get {
                return this.tokenOnlineFallbackToClassicField;
            }
            set {
                this.tokenOnlineFallbackToClassicField = value;
            }
        }
        
        public string tokenChallengeSummary {
            get {
                return this.tokenChallengeSummaryField;
            }
            set {
                this.tokenChallengeSummaryField = value;
            }
        }

        public System.Nullable<bool> tokenTransactionReturnQRCode {
            get {
                return this.tokenTransactionReturnQRCodeField;
            }
            set {
                this.tokenTransactionReturnQRCodeField = value;
            }
        }

        public System.Nullable<int> tokenTransactionQRCodeSize {
            get {
                return this.tokenTransactionQRCodeSizeField;
            }
            set {
                this.tokenTransactionQRCodeSizeField = value;
            }
        }

        public string tokenTransactionAppScheme {
            get {
                return this.tokenTransactionAppSchemeField;
            }
            set {
                this.tokenTransactionAppSchemeField = value;
            }
        }

        public string tokenDeliveryCallback {
            get {
                return this.tokenDeliveryCallbackField;
            }
            set {
                this.tokenDeliveryCallbackField = value;
            }
        }

        public string tokenMutualAuthenticationChallenge {
            get {
                return this.tokenMutualAuthenticationChallengeField;
            }
            set {
                this.tokenMutualAuthenticationChallengeField = value;
            }
        }

        public System.Nullable<TokenProtectedOfflineOTPRestrictionType> TokenProtectedOfflineOTPRestriction {
            get {
                return this.tokenProtectedOfflineOTPRestrictionField;
            }
            set {
                this.tokenProtectedOfflineOTPRestrictionField = value;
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

        public System.Nullable<bool> requireCertificateDelivery {
            get {
                return this.requireCertificateDeliveryField;
            }
            set {
                this.requireCertificateDeliveryField = value;
            }
        }

        public System.Nullable<bool> performCertificateDelivery {
            get {
                return this.performCertificateDeliveryField;
            }
            set {
                this.performCertificateDeliveryField = value;
            }
        }

        public string[] deliverySmartCredentials {
            get {
                return this.deliverySmartCredentialsField;
            }
            set {
                this.deliverySmartCredentialsField = value;
            }
        }

        public string smartCredentialDeliveryCallback {
            get {
                return this.smartCredentialDeliveryCallbackField;
            }
            set {
                this.smartCredentialDeliveryCallbackField = value;
            }
        }

        public string smartCredentialChallengeSummary {
            get {
                return this.smartCredentialChallengeSummaryField;
            }
            set {
                this.smartCredentialChallengeSummaryField = value;
            }
        }

        public System.Nullable<int> anonymousCertChallengeQRCodeSize {
            get {
                return this.anonymousCertChallengeQRCodeSizeField;
            }
            set {
                this.anonymousCertChallengeQRCodeSizeField = value;
            }
        }

        public string anonymousCertChallengeCallback {
            get {
                return this.anonymousCertChallengeCallbackField;
            }
            set {
                this.anonymousCertChallengeCallbackField = value;
            }
        }

        public string passkeyRelyingPartyId {
            get {
                return this.passkeyRelyingPartyIdField;
            }
            set {
                this.passkeyRelyingPartyIdField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetGenericChallengeCallParms {
        
        private string userIdField;
        
        private GenericChallengeParms parmsField;

        public string userId {
            get {
                return this.userIdField;
            }
            set {
                this.userIdField = value;
            }
        }

        public GenericChallengeParms parms {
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
    public class GenericChallengeParms {
        
        private System.Nullable<AuthenticationType>[] challengeHistoryField;
        
        private System.Nullable<SecurityLevel> securityLevelField;
        
        private System.Nullable<AuthenticationType> authenticationTypeField;
        
        private System.Nullable<AuthenticationType>[] authenticationTypeListField;
        
        private System.Nullable<bool> allAuthenticationTypesAllowedField;
        
        private string applicationNameField;
        
        private System.Nullable<bool> requiresPVNField;
        
        private System.Nullable<AuthenticationType>[] authTypesRequiringPVNField;
        
        private System.Nullable<int> gridChallengeSizeField;
        
        private System.Nullable<int> qAChallengeSizeField;
        
        private AuthenticationSecretParms authSecretParmsField;
        
        private SharedSecretParms sharedSecretParmsField;
        
        private string iPAddressField;
        
        private System.Nullable<bool> updateMachineSecretField;
        
        private System.Nullable<bool> registerMachineSecretField;
        
        private MachineSecret machineSecretField;
        
        private System.Nullable<bool> registerCertificateField;
        
        private string certificateField;
        
        private ExternalRiskScoreParms externalRiskScoreField;
        
        private System.Nullable<bool> useDefaultDeliveryField;
        
        private string[] contactInfoLabelField;
        
        private System.Nullable<bool> deliverForDynamicRefreshField;
        
        private System.Nullable<bool> onlySelectOTPAuthenticationIfDeliveryAvailableField;
        
        private string tokenSerialNumberField;
        
        private string tokenVendorIdField;
        
        private string[] tokenSetsField;
        
        private System.Nullable<bool> tokenSupportsQRCodeTokenCRField;
        
        private System.Nullable<int> tokenChallengeQRCodeSizeField;
        
        private BiometricFilter biometricFilterField;
        
        private NameValue[] transactionDetailsField;
        
        private System.Nullable<bool> performDeliveryAndSignatureField;
        
        private System.Nullable<bool> requireDeliveryAndSignatureIfAvailableField;
        
        private System.Nullable<TokenTransactionMode> tokenTransactionModeField;
        
        private System.Nullable<bool> tokenOnlineFallbackToClassicField;
        
        private string tokenChallengeSummaryField;
        
        private System.Nullable<bool> tokenTransactionReturnQRCodeField;
        
        private System.Nullable<int> tokenTransactionQRCodeSizeField;
        
        private string tokenTransactionAppSchemeField;
        
        private string tokenDeliveryCallbackField;
        
        private string tokenMutualAuthenticationChallengeField;
        
        private System.Nullable<TokenProtectedOfflineOTPRestrictionType> tokenProtectedOfflineOTPRestrictionField;
        
        private string passwordNameField;
        
        private System.Nullable<bool> requireCertificateDeliveryField;
        
        private System.Nullable<bool> performCertificateDeliveryField;
        
        private string[] deliverySmartCredentialsField;
        
        private string smartCredentialDeliveryCallbackField;
        
        private string smartCredentialChallengeSummaryField;
        
        private System.Nullable<int> anonymousCertChallengeQRCodeSizeField;
        
        private string anonymousCertChallengeCallbackField;

        public System.Nullable<AuthenticationType>[] ChallengeHistory {
            get {
                return this.challengeHistoryField;
            }
            set {
                this.challengeHistoryField = value;
            }
        }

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

        public System.Nullable<AuthenticationType>[] AuthenticationTypeList {
            get {
                return this.authenticationTypeListField;
            }
            set {
                this.authenticationTypeListField = value;
            }
        }

        public System.Nullable<bool> AllAuthenticationTypesAllowed {
            get {
                return this.allAuthenticationTypesAllowedField;
            }
            set {
                this.allAuthenticationTypesAllowedField = value;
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

        public System.Nullable<bool> RequiresPVN {
            get {
                return this.requiresPVNField;
            }
            set {
                this.requiresPVNField = value;
            }
        }

        public System.Nullable<AuthenticationType>[] AuthTypesRequiringPVN {
            get {
                return this.authTypesRequiringPVNField;
            }
            set {
                this.authTypesRequiringPVNField = value;
            }
        }

        public System.Nullable<int> GridChallengeSize {
            get {
                return this.gridChallengeSizeField;
            }
            set {
                this.gridChallengeSizeField = value;
            }
        }

        public System.Nullable<int> QAChallengeSize {
            get {
                return this.qAChallengeSizeField;
            }
            set {
                this.qAChallengeSizeField = value;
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

        public string IPAddress {
            get {
                return this.iPAddressField;
            }
            set {
                this.iPAddressField = value;
            }
        }

        public System.Nullable<bool> updateMachineSecret {
            get {
                return this.updateMachineSecretField;
            }
            set {
                this.updateMachineSecretField = value;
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

        public System.Nullable<bool> registerCertificate {
            get {
                return this.registerCertificateField;
            }
            set {
                this.registerCertificateField = value;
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

        public System.Nullable<bool> useDefaultDelivery {
            get {
                return this.useDefaultDeliveryField;
            }
            set {
                this.useDefaultDeliveryField = value;
            }
        }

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

        public System.Nullable<bool> onlySelectOTPAuthenticationIfDeliveryAvailable {
            get {
                return this.onlySelectOTPAuthenticationIfDeliveryAvailableField;
            }
            set {
                this.onlySelectOTPAuthenticationIfDeliveryAvailableField = value;
            }
        }

        public string tokenSerialNumber {
            get {
                return this.tokenSerialNumberField;
            }
            set {
                this.tokenSerialNumberField = value;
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

        public string[] tokenSets {
            get {
                return this.tokenSetsField;
            }
            set {
                this.tokenSetsField = value;
            }
        }

        public System.Nullable<bool> tokenSupportsQRCodeTokenCR {
            get {
                return this.tokenSupportsQRCodeTokenCRField;
            }
            set {
                this.tokenSupportsQRCodeTokenCRField = value;
            }
        }

        public System.Nullable<int> tokenChallengeQRCodeSize {
            get {
                return this.tokenChallengeQRCodeSizeField;
            }
            set {
                this.tokenChallengeQRCodeSizeField = value;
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

        public NameValue[] transactionDetails {
            get {
                return this.transactionDetailsField;
            }
            set {
                this.transactionDetailsField = value;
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

        public System.Nullable<TokenTransactionMode> tokenTransactionMode {
            get {
                return this.tokenTransactionModeField;
            }
            set {
                this.tokenTransactionModeField = value;
            }
        }

        public System.Nullable<bool> tokenOnlineFallbackToClassic {
            get {
                return this.tokenOnlineFallbackToClassicField;
            }
            set {
                this.tokenOnlineFallbackToClassicField = value;
            }
        }

        public string tokenChallengeSummary {
            get {
                return this.tokenChallengeSummaryField;
            }
            set {
                this.tokenChallengeSummaryField = value;
            }
        }

        public System.Nullable<bool> tokenTransactionReturnQRCode {
            get {
                return this.tokenTransactionReturnQRCodeField;
            }
            set {
                this.tokenTransactionReturnQRCodeField = value;
            }
        }

        public System.Nullable<int> tokenTransactionQRCodeSize {
            get {
                return this.tokenTransactionQRCodeSizeField;
            }
            set {
                this.tokenTransactionQRCodeSizeField = value;
            }
        }

        public string tokenTransactionAppScheme {
            get {
                return this.tokenTransactionAppSchemeField;
            }
            set {
                this.tokenTransactionAppSchemeField = value;
            }
        }

        public string tokenDeliveryCallback {
            get {
                return this.tokenDeliveryCallbackField;
            }
            set {
                this.tokenDeliveryCallbackField = value;
            }
        }

        public string tokenMutualAuthenticationChallenge {
            get {
                return this.tokenMutualAuthenticationChallengeField;
            }
            set {
                this.tokenMutualAuthenticationChallengeField = value;
            }
        }

        public System.Nullable<TokenProtectedOfflineOTPRestrictionType> TokenProtectedOfflineOTPRestriction {
            get {
                return this.tokenProtectedOfflineOTPRestrictionField;
            }
            set {
                this.tokenProtectedOfflineOTPRestrictionField = value;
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

        public System.Nullable<bool> requireCertificateDelivery {
            get {
                return this.requireCertificateDeliveryField;
            }
            set {
                this.requireCertificateDeliveryField = value;
            }
        }

        public System.Nullable<bool> performCertificateDelivery {
            get {
                return this.performCertificateDeliveryField;
            }
            set {
                this.performCertificateDeliveryField = value;
            }
        }

        public string[] deliverySmartCredentials {
            get {
                return this.deliverySmartCredentialsField;
            }
            set {
                this.deliverySmartCredentialsField = value;
            }
        }

        public string smartCredentialDeliveryCallback {
            get {
                return this.smartCredentialDeliveryCallbackField;
            }
            set {
                this.smartCredentialDeliveryCallbackField = value;
            }
        }

        public string smartCredentialChallengeSummary {
            get {
                return this.smartCredentialChallengeSummaryField;
            }
            set {
                this.smartCredentialChallengeSummaryField = value;
            }
        }

        public System.Nullable<int> anonymousCertChallengeQRCodeSize {
            get {
                return this.anonymousCertChallengeQRCodeSizeField;
            }
            set {
                this.anonymousCertChallengeQRCodeSizeField = value;
            }
        }

        public string anonymousCertChallengeCallback {
            get {
                return this.anonymousCertChallengeCallbackField;
            }
            set {
                this.anonymousCertChallengeCallbackField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetAllowedAuthenticationTypesForGroupExCallParms {
        
        private string groupField;

        public string group {
            get {
                return this.groupField;
            }
            set {
                this.groupField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetAllowedAuthenticationTypesForGroupCallParms {
        
        private string groupField;

        public string group {
            get {
                return this.groupField;
            }
            set {
                this.groupField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class AllowedAuthenticationTypesEx {
        
        private AuthenticationTypeEx[] genericAuthField;
        
        private AuthenticationTypeEx[] enhancedGenericAuthField;
        
        private AuthenticationTypeEx[] machineAuthField;
        
        private AuthenticationTypeEx[] authTypeCanViewSecretsField;
        
        private AuthenticationTypeEx[] authTypeCanModifySecretsField;
        
        private AuthenticationTypeEx[] authTypesRequiringPVNField;
        
        private int pVNLengthField;

        public AuthenticationTypeEx[] genericAuth {
            get {
                return this.genericAuthField;
            }
            set {
                this.genericAuthField = value;
            }
        }

        public AuthenticationTypeEx[] enhancedGenericAuth {
            get {
                return this.enhancedGenericAuthField;
            }
            set {
                this.enhancedGenericAuthField = value;
            }
        }

        public AuthenticationTypeEx[] machineAuth {
            get {
                return this.machineAuthField;
            }
            set {
                this.machineAuthField = value;
            }
        }

        public AuthenticationTypeEx[] authTypeCanViewSecrets {
            get {
                return this.authTypeCanViewSecretsField;
            }
            set {
                this.authTypeCanViewSecretsField = value;
            }
        }

        public AuthenticationTypeEx[] authTypeCanModifySecrets {
            get {
                return this.authTypeCanModifySecretsField;
            }
            set {
                this.authTypeCanModifySecretsField = value;
            }
        }

        public AuthenticationTypeEx[] authTypesRequiringPVN {
            get {
                return this.authTypesRequiringPVNField;
            }
            set {
                this.authTypesRequiringPVNField = value;
            }
        }

        public int PVNLength {
            get {
                return this.pVNLengthField;
            }
            set {
                this.pVNLengthField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetAllowedAuthenticationTypesExCallParms {
        
        private string userIdField;

        public string userId {
            get {
                return this.userIdField;
            }
            set {
                this.userIdField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class AllowedAuthenticationTypes {
        
        private AuthenticationType[] genericAuthField;
        
        private AuthenticationType[] enhancedGenericAuthField;
        
        private AuthenticationType[] machineAuthField;
        
        private AuthenticationType[] authTypeCanViewSecretsField;
        
        private AuthenticationType[] authTypeCanModifySecretsField;
        
        private AuthenticationType[] authTypesRequiringPVNField;
        
        private int pVNLengthField;

        public AuthenticationType[] genericAuth {
            get {
                return this.genericAuthField;
            }
            set {
                this.genericAuthField = value;
            }
        }

        public AuthenticationType[] enhancedGenericAuth {
            get {
                return this.enhancedGenericAuthField;
            }
            set {
                this.enhancedGenericAuthField = value;
            }
        }

        public AuthenticationType[] machineAuth {
            get {
                return this.machineAuthField;
            }
            set {
                this.machineAuthField = value;
            }
        }

        public AuthenticationType[] authTypeCanViewSecrets {
            get {
                return this.authTypeCanViewSecretsField;
            }
            set {
                this.authTypeCanViewSecretsField = value;
            }
        }

        public AuthenticationType[] authTypeCanModifySecrets {
            get {
                return this.authTypeCanModifySecretsField;
            }
            set {
                this.authTypeCanModifySecretsField = value;
            }
        }

        public AuthenticationType[] authTypesRequiringPVN {
            get {
                return this.authTypesRequiringPVNField;
            }
            set {
                this.authTypesRequiringPVNField = value;
            }
        }

        public int PVNLength {
            get {
                return this.pVNLengthField;
            }
            set {
                this.pVNLengthField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetAllowedAuthenticationTypesCallParms {
        
        private string userIdField;

        public string userId {
            get {
                return this.userIdField;
            }
            set {
                this.userIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class AuthenticationInfoEx {
        
        private System.DateTime dateField;
        
        private AuthenticationTypeEx typeField;

        public System.DateTime Date {
            get {
                return this.dateField;
            }
            set {
                this.dateField = value;
            }
        }

        public AuthenticationTypeEx Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PasskeyData {
        
        private string nameField;
        
        private string identifierField;
        
        private bool userVerifiedField;

        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }

        public string identifier {
            get {
                return this.identifierField;
            }
            set {
                this.identifierField = value;
            }
        }

        public bool userVerified {
            get {
                return this.userVerifiedField;
            }
            set {
                this.userVerifiedField = value;
            }
        }
    }
}
