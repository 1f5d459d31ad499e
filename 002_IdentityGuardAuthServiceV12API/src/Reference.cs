namespace IdentityGuardAuthServiceV12API {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class RiskScoringResult {
        
        private bool? iPAuthenticationPassedField;
        
        private IPAuthenticationStatus iPAuthenticationStatusField;
        
        private bool? machineAuthenticationPassedField;
        
        private MachineAuthenticationStatus machineAuthenticationStatusField;
        
        private bool? certificateAuthenticationPassedField;
        
        private CertificateAuthenticationStatus certificateAuthenticationStatusField;
        
        private ExternalRiskScoringReturn externalRiskScoringField;
        
        /// <remarks/>
        public bool? IPAuthenticationPassed {
            get {
                return this.iPAuthenticationPassedField;
            }
            set {
                this.iPAuthenticationPassedField = value;
            }
        }
        
        /// <remarks/>
        public IPAuthenticationStatus IPAuthenticationStatus {
            get {
                return this.iPAuthenticationStatusField;
            }
            set {
                this.iPAuthenticationStatusField = value;
            }
        }
        
        /// <remarks/>
        public bool? MachineAuthenticationPassed {
            get {
                return this.machineAuthenticationPassedField;
            }
            set {
                this.machineAuthenticationPassedField = value;
            }
        }
        
        /// <remarks/>
        public MachineAuthenticationStatus MachineAuthenticationStatus {
            get {
                return this.machineAuthenticationStatusField;
            }
            set {
                this.machineAuthenticationStatusField = value;
            }
        }
        
        /// <remarks/>
        public bool? CertificateAuthenticationPassed {
            get {
                return this.certificateAuthenticationPassedField;
            }
            set {
                this.certificateAuthenticationPassedField = value;
            }
        }
        
        /// <remarks/>
        public CertificateAuthenticationStatus CertificateAuthenticationStatus {
            get {
                return this.certificateAuthenticationStatusField;
            }
            set {
                this.certificateAuthenticationStatusField = value;
            }
        }
        
        /// <remarks/>
        public ExternalRiskScoringReturn ExternalRiskScoring {
            get {
                return this.externalRiskScoringField;
            }
            set {
                this.externalRiskScoringField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class IPAuthenticationStatus {
        
        private bool? expectedLocationsField;
        
        private bool? iPBlacklistField;
        
        private bool? countryBlacklistField;
        
        private bool? locationHistoryField;
        
        private bool? velocityField;
        
        /// <remarks/>
        public bool? expectedLocations {
            get {
                return this.expectedLocationsField;
            }
            set {
                this.expectedLocationsField = value;
            }
        }
        
        /// <remarks/>
        public bool? IPBlacklist {
            get {
                return this.iPBlacklistField;
            }
            set {
                this.iPBlacklistField = value;
            }
        }
        
        /// <remarks/>
        public bool? countryBlacklist {
            get {
                return this.countryBlacklistField;
            }
            set {
                this.countryBlacklistField = value;
            }
        }
        
        /// <remarks/>
        public bool? locationHistory {
            get {
                return this.locationHistoryField;
            }
            set {
                this.locationHistoryField = value;
            }
        }
        
        /// <remarks/>
        public bool? velocity {
            get {
                return this.velocityField;
            }
            set {
                this.velocityField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class MachineAuthenticationStatus {
        
        private bool machineNonceFailedField;
        
        private bool sequenceNonceFailedField;
        
        private bool appDataFailedField;
        
        private int numRequiredApplicationDataField;
        
        private int numFailedApplicationDataField;
        
        private bool secretExpiredField;
        
        private bool deviceFingerprintFailedField;
        
        private int deviceFingerprintRiskScoreField;
        
        /// <remarks/>
        public bool machineNonceFailed {
            get {
                return this.machineNonceFailedField;
            }
            set {
                this.machineNonceFailedField = value;
            }
        }
        
        /// <remarks/>
        public bool sequenceNonceFailed {
            get {
                return this.sequenceNonceFailedField;
            }
            set {
                this.sequenceNonceFailedField = value;
            }
        }
        
        /// <remarks/>
        public bool appDataFailed {
            get {
                return this.appDataFailedField;
            }
            set {
                this.appDataFailedField = value;
            }
        }
        
        /// <remarks/>
        public int numRequiredApplicationData {
            get {
                return this.numRequiredApplicationDataField;
            }
            set {
                this.numRequiredApplicationDataField = value;
            }
        }
        
        /// <remarks/>
        public int numFailedApplicationData {
            get {
                return this.numFailedApplicationDataField;
            }
            set {
                this.numFailedApplicationDataField = value;
            }
        }
        
        /// <remarks/>
        public bool secretExpired {
            get {
                return this.secretExpiredField;
            }
            set {
                this.secretExpiredField = value;
            }
        }
        
        /// <remarks/>
        public bool deviceFingerprintFailed {
            get {
                return this.deviceFingerprintFailedField;
            }
            set {
                this.deviceFingerprintFailedField = value;
            }
        }
        
        /// <remarks/>
        public int deviceFingerprintRiskScore {
            get {
                return this.deviceFingerprintRiskScoreField;
            }
            set {
                this.deviceFingerprintRiskScoreField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class CertificateAuthenticationStatus {
        
        private bool certificateRegisteredField;
        
        private bool certificateValidField;
        
        /// <remarks/>
        public bool certificateRegistered {
            get {
                return this.certificateRegisteredField;
            }
            set {
                this.certificateRegisteredField = value;
            }
        }
        
        /// <remarks/>
        public bool certificateValid {
            get {
                return this.certificateValidField;
            }
            set {
                this.certificateValidField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ExternalRiskScoringReturn {
        
        private ExternalRiskScoreResult externalRiskScoreStatusField;
        
        private int? externalRiskScoreField;
        
        private string externalRiskEntityIdField;
        
        private NameValue[] externalRiskParametersField;
        
        /// <remarks/>
        public ExternalRiskScoreResult ExternalRiskScoreStatus {
            get {
                return this.externalRiskScoreStatusField;
            }
            set {
                this.externalRiskScoreStatusField = value;
            }
        }
        
        /// <remarks/>
        public int? ExternalRiskScore {
            get {
                return this.externalRiskScoreField;
            }
            set {
                this.externalRiskScoreField = value;
            }
        }
        
        /// <remarks/>
        public string ExternalRiskEntityId {
            get {
                return this.externalRiskEntityIdField;
            }
            set {
                this.externalRiskEntityIdField = value;
            }
        }
        
        /// <remarks/>
        public NameValue[] ExternalRiskParameters {
            get {
                return this.externalRiskParametersField;
            }
            set {
                this.externalRiskParametersField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PVNInfo {
        
        private bool requiredField;
        
        private bool? availableField;
        
        private bool? changeRequiredField;
        
        private int lengthField;
        
        /// <remarks/>
        public bool required {
            get {
                return this.requiredField;
            }
            set {
                this.requiredField = value;
            }
        }
        
        /// <remarks/>
        public bool? available {
            get {
                return this.availableField;
            }
            set {
                this.availableField = value;
            }
        }
        
        /// <remarks/>
        public bool? changeRequired {
            get {
                return this.changeRequiredField;
            }
            set {
                this.changeRequiredField = value;
            }
        }
        
        /// <remarks/>
        public int length {
            get {
                return this.lengthField;
            }
            set {
                this.lengthField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ChallengeSet {
        
        private string cardCellAlphabetField;
        
        private int cardCellSizeField;
        
        private string[] cardSerialNumbersField;
        
        private bool hasCardsField;
        
        private Challenge[] challengeField;
        
        private string temporaryPinCellAlphabetField;
        
        private int temporaryPinCellSizeField;
        
        private int temporaryPinChallengeSizeField;
        
        private bool userHasTemporaryPinField;
        
        /// <remarks/>
        public string cardCellAlphabet {
            get {
                return this.cardCellAlphabetField;
            }
            set {
                this.cardCellAlphabetField = value;
            }
        }
        
        /// <remarks/>
        public int cardCellSize {
            get {
                return this.cardCellSizeField;
            }
            set {
                this.cardCellSizeField = value;
            }
        }
        
        /// <remarks/>
        public string[] cardSerialNumbers {
            get {
                return this.cardSerialNumbersField;
            }
            set {
                this.cardSerialNumbersField = value;
            }
        }
        
        /// <remarks/>
        public bool hasCards {
            get {
                return this.hasCardsField;
            }
            set {
                this.hasCardsField = value;
            }
        }
        
        /// <remarks/>
        public Challenge[] challenge {
            get {
                return this.challengeField;
            }
            set {
                this.challengeField = value;
            }
        }
        
        /// <remarks/>
        public string temporaryPinCellAlphabet {
            get {
                return this.temporaryPinCellAlphabetField;
            }
            set {
                this.temporaryPinCellAlphabetField = value;
            }
        }
        
        /// <remarks/>
        public int temporaryPinCellSize {
            get {
                return this.temporaryPinCellSizeField;
            }
            set {
                this.temporaryPinCellSizeField = value;
            }
        }
        
        /// <remarks/>
        public int temporaryPinChallengeSize {
            get {
                return this.temporaryPinChallengeSizeField;
            }
            set {
                this.temporaryPinChallengeSizeField = value;
            }
        }
        
        /// <remarks/>
        public bool userHasTemporaryPin {
            get {
                return this.userHasTemporaryPinField;
            }
            set {
                this.userHasTemporaryPinField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Challenge {
        
        private int rowField;
        
        private int columnField;
        
        /// <remarks/>
        public int Row {
            get {
                return this.rowField;
            }
            set {
                this.rowField = value;
            }
        }
        
        /// <remarks/>
        public int Column {
            get {
                return this.columnField;
            }
            set {
                this.columnField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class TokenChallenge {
        
        private string challengeField;
        
        private TokenData[] tokensField;
        
        private bool hasTokensField;

        private TokenTransactionMode? transactionModeField;

        private string transactionIdField;

        private System.DateTime? createDateField;

        private int? lifetimeField;

        private bool? hasTemporaryPINField;

        private string temporaryPINCellAlphabetField;

        private int? temporaryPINCellSizeField;
        
        private int? temporaryPINChallengeSizeField;
        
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
        public TokenData[] tokens {
            get {
                return this.tokensField;
            }
            set {
                this.tokensField = value;
            }
        }
        
        /// <remarks/>
        public bool hasTokens {
            get {
                return this.hasTokensField;
            }
            set {
                this.hasTokensField = value;
            }
        }
        
        /// <remarks/>
        public TokenTransactionMode? transactionMode {
            get {
                return this.transactionModeField;
            }
            set {
                this.transactionModeField = value;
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
        public System.DateTime? CreateDate {
            get {
                return this.createDateField;
            }
            set {
                this.createDateField = value;
            }
        }
        
        /// <remarks/>
        public int? Lifetime {
            get {
                return this.lifetimeField;
            }
            set {
                this.lifetimeField = value;
            }
        }

        /// <remarks/>
        public bool? hasTemporaryPIN {
            get {
                return this.hasTemporaryPINField;
            }
            set {
                this.hasTemporaryPINField = value;
            }
        }
        
        /// <remarks/>
        public string temporaryPINCellAlphabet {
            get {
                return this.temporaryPINCellAlphabetField;
            }
            set {
                this.temporaryPINCellAlphabetField = value;
            }
        }
        
        /// <remarks/>
        public int? temporaryPINCellSize {
            get {
                return this.temporaryPINCellSizeField;
            }
            set {
                this.temporaryPINCellSizeField = value;
            }
        }
        
        /// <remarks/>
        public int? temporaryPINChallengeSize {
            get {
                return this.temporaryPINChallengeSizeField;
            }
            set {
                this.temporaryPINChallengeSizeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class OTPChallenge {
        
        private bool? manualDeliveryRequiredField;
        
        private DeliveryMechanism[] deliveryMechanismUsedField;
        
        private DeliveryMechanism[] deliveryMechanismFailedField;
        
        private AuthenticationFaultInfo[] deliveryMechanismFailureReasonField;
        
        private DeliveryMechanism[] deliveryMechanismField;
        
        private bool dynamicRefreshField;
        
        private bool? needsDeliveryForChallengeField;
        
        private bool? needsDeliveryForAuthenticateField;
        
        /// <remarks/>
        public bool? manualDeliveryRequired {
            get {
                return this.manualDeliveryRequiredField;
            }
            set {
                this.manualDeliveryRequiredField = value;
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
        public DeliveryMechanism[] deliveryMechanism {
            get {
                return this.deliveryMechanismField;
            }
            set {
                this.deliveryMechanismField = value;
            }
        }
        
        /// <remarks/>
        public bool dynamicRefresh {
            get {
                return this.dynamicRefreshField;
            }
            set {
                this.dynamicRefreshField = value;
            }
        }
        
        /// <remarks/>
        public bool? needsDeliveryForChallenge {
            get {
                return this.needsDeliveryForChallengeField;
            }
            set {
                this.needsDeliveryForChallengeField = value;
            }
        }
        
        /// <remarks/>
        public bool? needsDeliveryForAuthenticate {
            get {
                return this.needsDeliveryForAuthenticateField;
            }
            set {
                this.needsDeliveryForAuthenticateField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PasswordChallenge {

        private bool? changeRequiredField;

        private System.DateTime expiryDateField;

        private System.DateTime allowChangeAfterDateField;

        private PasswordRules passwordRulesField;

        /// <remarks/>
        public bool? changeRequired {
            get {
                return this.changeRequiredField;
            }
            set {
                this.changeRequiredField = value;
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
        
        /// <remarks/>
        public System.DateTime AllowChangeAfterDate {
            get {
                return this.allowChangeAfterDateField;
            }
            set {
                this.allowChangeAfterDateField = value;
            }
        }
        
        /// <remarks/>
        public PasswordRules passwordRules {
            get {
                return this.passwordRulesField;
            }
            set {
                this.passwordRulesField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ExternalChallenge {
        
        private string challengeField;
        
        /// <remarks/>
        public string challenge {
            get {
                return this.challengeField;
            }
            set {
                this.challengeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class CombinedChallengeParms {
        
        private SecurityLevel? securityLevelField;
        
        private AuthenticationType?[] authenticationTypeListField;
        
        private string applicationNameField;
        
        private bool? requiresPVNField;
        
        private AuthenticationType?[] authTypesRequiringPVNField;
        
        private int? gridChallengeSizeField;
        
        private string iPAddressField;
        
        private ExternalRiskScoreParms externalRiskScoreField;
        
        private bool? useDefaultDeliveryField;
        
        private bool? deliverForDynamicRefreshField;
        
        private bool? onlySelectOTPAuthenticationIfDeliveryAvailableField;
        
        private TokenTransactionMode? tokenTransactionModeField;
        
        private string tokenChallengeSummaryField;
        
        private string tokenDeliveryCallbackField;
        
        private TokenProtectedOfflineOTPRestrictionType? tokenProtectedOfflineOTPRestrictionField;
        
        private string passwordNameField;
        
        /// <remarks/>
        public SecurityLevel? SecurityLevel {
            get {
                return this.securityLevelField;
            }
            set {
                this.securityLevelField = value;
            }
        }
        
        /// <remarks/>
        public AuthenticationType?[] AuthenticationTypeList {
            get {
                return this.authenticationTypeListField;
            }
            set {
                this.authenticationTypeListField = value;
            }
        }
        
        /// <remarks/>
        public string ApplicationName {
            get {
                return this.applicationNameField;
            }
            set {
                this.applicationNameField = value;
            }
        }
        
        /// <remarks/>
        public bool? RequiresPVN {
            get {
                return this.requiresPVNField;
            }
            set {
                this.requiresPVNField = value;
            }
        }
        
        /// <remarks/>
        public AuthenticationType?[] AuthTypesRequiringPVN {
            get {
                return this.authTypesRequiringPVNField;
            }
            set {
                this.authTypesRequiringPVNField = value;
            }
        }
        
        /// <remarks/>
        public int? GridChallengeSize {
            get {
                return this.gridChallengeSizeField;
            }
            set {
                this.gridChallengeSizeField = value;
            }
        }
        
        /// <remarks/>
        public string IPAddress {
            get {
                return this.iPAddressField;
            }
            set {
                this.iPAddressField = value;
            }
        }
        
        /// <remarks/>
        public ExternalRiskScoreParms externalRiskScore {
            get {
                return this.externalRiskScoreField;
            }
            set {
                this.externalRiskScoreField = value;
            }
        }
        
        /// <remarks/>
        public bool? useDefaultDelivery {
            get {
                return this.useDefaultDeliveryField;
            }
            set {
                this.useDefaultDeliveryField = value;
            }
        }
        
        /// <remarks/>
        public bool? deliverForDynamicRefresh {
            get {
                return this.deliverForDynamicRefreshField;
            }
            set {
                this.deliverForDynamicRefreshField = value;
            }
        }
        
        /// <remarks/>
        public bool? onlySelectOTPAuthenticationIfDeliveryAvailable {
            get {
                return this.onlySelectOTPAuthenticationIfDeliveryAvailableField;
            }
            set {
                this.onlySelectOTPAuthenticationIfDeliveryAvailableField = value;
            }
        }
        
        /// <remarks/>
        public TokenTransactionMode? tokenTransactionMode {
            get {
                return this.tokenTransactionModeField;
            }
            set {
                this.tokenTransactionModeField = value;
            }
        }
        
        /// <remarks/>
        public string tokenChallengeSummary {
            get {
                return this.tokenChallengeSummaryField;
            }
            set {
                this.tokenChallengeSummaryField = value;
            }
        }
        
        /// <remarks/>
        public string tokenDeliveryCallback {
            get {
                return this.tokenDeliveryCallbackField;
            }
            set {
                this.tokenDeliveryCallbackField = value;
            }
        }
        
        /// <remarks/>
        public TokenProtectedOfflineOTPRestrictionType? TokenProtectedOfflineOTPRestriction {
            get {
                return this.tokenProtectedOfflineOTPRestrictionField;
            }
            set {
                this.tokenProtectedOfflineOTPRestrictionField = value;
            }
        }
        
        /// <remarks/>
        public string passwordName {
            get {
                return this.passwordNameField;
            }
            set {
                this.passwordNameField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetCombinedChallengeCallParms {
        
        private string userIdField;
        
        private CombinedChallengeParms parmsField;
        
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
        public CombinedChallengeParms parms {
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
    public class AuthenticateGenericChallengeExCallParms {
        
        private string userIdField;
        
        private Response responseField;
        
        private GenericAuthenticateParmsEx parmsField;
        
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
    public class Response {
        
        private string pVNField;
        
        private string[] responseField;
        
        private RadiusResponse radiusResponseField;
        
        /// <remarks/>
        public string PVN {
            get {
                return this.pVNField;
            }
            set {
                this.pVNField = value;
            }
        }
        
        /// <remarks/>
        public string[] response {
            get {
                return this.responseField;
            }
            set {
                this.responseField = value;
            }
        }
        
        /// <remarks/>
        public RadiusResponse radiusResponse {
            get {
                return this.radiusResponseField;
            }
            set {
                this.radiusResponseField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class RadiusResponse {
        
        private PAPResponse papField;
        
        private CHAPResponse chapField;
        
        private MSCHAPv1Response mSCHAPv1Field;
        
        private MSCHAPv2Response mSCHAPv2Field;
        
        /// <remarks/>
        public PAPResponse pap {
            get {
                return this.papField;
            }
            set {
                this.papField = value;
            }
        }
        
        /// <remarks/>
        public CHAPResponse chap {
            get {
                return this.chapField;
            }
            set {
                this.chapField = value;
            }
        }
        
        /// <remarks/>
        public MSCHAPv1Response MSCHAPv1 {
            get {
                return this.mSCHAPv1Field;
            }
            set {
                this.mSCHAPv1Field = value;
            }
        }
        
        /// <remarks/>
        public MSCHAPv2Response MSCHAPv2 {
            get {
                return this.mSCHAPv2Field;
            }
            set {
                this.mSCHAPv2Field = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PAPResponse {
        
        private byte[] passwordField;
        
        /// <remarks/>
        public byte[] password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class CHAPResponse {
        
        private sbyte idField;
        
        private byte[] challengeField;
        
        private byte[] responseField;
        
        /// <remarks/>
        public sbyte id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        public byte[] challenge {
            get {
                return this.challengeField;
            }
            set {
                this.challengeField = value;
            }
        }
        
        /// <remarks/>
        public byte[] response {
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
    public class MSCHAPv1Response {
        
        private byte[] challengeField;
        
        private byte[] responseField;
        
        /// <remarks/>
        public byte[] challenge {
            get {
                return this.challengeField;
            }
            set {
                this.challengeField = value;
            }
        }
        
        /// <remarks/>
        public byte[] response {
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
    public class MSCHAPv2Response {
        
        private byte[] challengeField;
        
        private byte[] peerChallengeField;
        
        private byte[] responseField;
        
        private byte[] userNameField;
        
        /// <remarks/>
        public byte[] challenge {
            get {
                return this.challengeField;
            }
            set {
                this.challengeField = value;
            }
        }
        
        /// <remarks/>
        public byte[] peerChallenge {
            get {
                return this.peerChallengeField;
            }
            set {
                this.peerChallengeField = value;
            }
        }
        
        /// <remarks/>
        public byte[] response {
            get {
                return this.responseField;
            }
            set {
                this.responseField = value;
            }
        }
        
        /// <remarks/>
        public byte[] userName {
            get {
                return this.userNameField;
            }
            set {
                this.userNameField = value;
            }
        }
    }
}
