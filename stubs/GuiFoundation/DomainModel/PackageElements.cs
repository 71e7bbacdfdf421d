// Stand-in for the host application's domain model: the element factories of a package.
using System.Collections.Generic;
using System.Linq;
using System;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AdaptivePlatform.ApplicationDesign.ApplicationStructure;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AdaptivePlatform.ApplicationDesign.PortInterface.PortInterfaceToDataTypeMappingSubtypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AdaptivePlatform.ApplicationDesign.PortInterface;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AdaptivePlatform.Deployment.Machine;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.BaseTypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.ComputationMethod;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.Constraints;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.Units;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AutosarTopLevelStructure;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ModeDeclaration;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.TriggerDeclaration;
using torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components.ComplexDeviceDriverSwComponentTypeSubtypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components.PPortPrototypeSubtypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components.PRPortPrototypeSubtypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components.RPortPrototypeSubtypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype.ApplicationCompositeElementDataPrototypeSubtypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype.AutosarDataPrototypeSubtypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcImplementation;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate.Fibex.FibexCore;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate;
using torneTec.SystemDesk.DomainModel.Diagram;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses
{
  public partial class PackageElements
  {
    public ElementCheckResult CheckAddNewExecutable() { return ElementCheckResult.Empty; }
    public ElementCheckResult CheckAddNewModeDeclarationGroup() { return ElementCheckResult.Empty; }
    public ElementCheckResult CheckAddNewSwcImplementation() { return ElementCheckResult.Empty; }
    public IModeDeclarationGroup AddNewModeDeclarationGroup() { return AddNewModeDeclarationGroup(true); }
    public ISwcImplementation AddNewSwcImplementation() { return AddNewSwcImplementation(true); }
    public ElementCheckResult TryAddNewSystem(out ISystem system, bool select)
    {
      system = Add(new SystemElement(package, "System"));
      return ElementCheckResult.Empty;
    }
    public IPackageableElement AddNewAclObjectSet(bool select) { return AddNew("AclObjectSet"); }
    public IPackageableElement AddNewAclOperation(bool select) { return AddNew("AclOperation"); }
    public IPackageableElement AddNewAclPermission(bool select) { return AddNew("AclPermission"); }
    public IPackageableElement AddNewAclRole(bool select) { return AddNew("AclRole"); }
    public IAdaptiveApplicationSwComponentType AddNewAdaptiveApplicationSwComponentType(bool select) { return Add(new AdaptiveApplicationSwComponentType(package, "AdaptiveApplicationSwComponentType")); }
    public IPackageableElement AddNewAdaptiveFirewallToPortPrototypeMapping(bool select) { return AddNew("AdaptiveFirewallToPortPrototypeMapping"); }
    public IPackageableElement AddNewAliasNameSet(bool select) { return AddNew("AliasNameSet"); }
    public IPackageableElement AddNewAllocator(bool select) { return AddNew("Allocator"); }
    public IPackageableElement AddNewApApplicationError(bool select) { return AddNew("ApApplicationError"); }
    public IPackageableElement AddNewApApplicationErrorDomain(bool select) { return AddNew("ApApplicationErrorDomain"); }
    public IPackageableElement AddNewApApplicationErrorSet(bool select) { return AddNew("ApApplicationErrorSet"); }
    public IPackageableElement AddNewApplicabilityInfoSet(bool select) { return AddNew("ApplicabilityInfoSet"); }
    public IApplicationArrayDataType AddNewApplicationArrayDataType(bool select) { return Add(new ApplicationArrayDataType(package, "ApplicationArrayDataType")); }
    public IPackageableElement AddNewApplicationAssocMapDataType(bool select) { return AddNew("ApplicationAssocMapDataType"); }
    public IPackageableElement AddNewApplicationDeferredDataType(bool select) { return AddNew("ApplicationDeferredDataType"); }
    public IPackageableElement AddNewApplicationInterface(bool select) { return AddNew("ApplicationInterface"); }
    public IPackageableElement AddNewApplicationPartition(bool select) { return AddNew("ApplicationPartition"); }
    public IApplicationPrimitiveDataType AddNewApplicationPrimitiveDataType(bool select) { return Add(new ApplicationPrimitiveDataType(package, "ApplicationPrimitiveDataType")); }
    public IApplicationRecordDataType AddNewApplicationRecordDataType(bool select) { return Add(new ApplicationRecordDataType(package, "ApplicationRecordDataType")); }
    public IApplicationSwComponentType AddNewApplicationSwComponentType(bool select) { return Add(new ApplicationSwComponentType(package, "ApplicationSwComponentType")); }
    public IPackageableElement AddNewArtifactChecksumToCryptoProviderMapping(bool select) { return AddNew("ArtifactChecksumToCryptoProviderMapping"); }
    public IPackageableElement AddNewBlueprintMappingSet(bool select) { return AddNew("BlueprintMappingSet"); }
    public IPackageableElement AddNewBswCompositionTiming(bool select) { return AddNew("BswCompositionTiming"); }
    public IPackageableElement AddNewBswEntryRelationshipSet(bool select) { return AddNew("BswEntryRelationshipSet"); }
    public IPackageableElement AddNewBswImplementation(bool select) { return AddNew("BswImplementation"); }
    public IPackageableElement AddNewBswModuleDescription(bool select) { return AddNew("BswModuleDescription"); }
    public IPackageableElement AddNewBswModuleEntry(bool select) { return AddNew("BswModuleEntry"); }
    public IPackageableElement AddNewBswModuleTiming(bool select) { return AddNew("BswModuleTiming"); }
    public IPackageableElement AddNewBuildActionManifest(bool select) { return AddNew("BuildActionManifest"); }
    public IPackageableElement AddNewBusMirrorChannelMappingCan(bool select) { return AddNew("BusMirrorChannelMappingCan"); }
    public IPackageableElement AddNewBusMirrorChannelMappingFlexray(bool select) { return AddNew("BusMirrorChannelMappingFlexray"); }
    public IPackageableElement AddNewBusMirrorChannelMappingIp(bool select) { return AddNew("BusMirrorChannelMappingIp"); }
    public IPackageableElement AddNewBusMirrorChannelMappingUserDefined(bool select) { return AddNew("BusMirrorChannelMappingUserDefined"); }
    public IPackageableElement AddNewCalibrationParameterValueSet(bool select) { return AddNew("CalibrationParameterValueSet"); }
    public IPackageableElement AddNewCanCluster(bool select) { return AddNew("CanCluster"); }
    public IPackageableElement AddNewCanFrame(bool select) { return AddNew("CanFrame"); }
    public IPackageableElement AddNewCanTpConfig(bool select) { return AddNew("CanTpConfig"); }
    public IPackageableElement AddNewCanXlProps(bool select) { return AddNew("CanXlProps"); }
    public IPackageableElement AddNewClientIdDefinitionSet(bool select) { return AddNew("ClientIdDefinitionSet"); }
    public IClientServerInterface AddNewClientServerInterface(bool select) { return Add(new ClientServerInterface(package, "ClientServerInterface")); }
    public IPackageableElement AddNewClientServerInterfaceToBswModuleEntryBlueprintMapping(bool select) { return AddNew("ClientServerInterfaceToBswModuleEntryBlueprintMapping"); }
    public IPackageableElement AddNewCollection(bool select) { return AddNew("Collection"); }
    public IPackageableElement AddNewComCertificateToCryptoCertificateMapping(bool select) { return AddNew("ComCertificateToCryptoCertificateMapping"); }
    public IPackageableElement AddNewComEventGrant(bool select) { return AddNew("ComEventGrant"); }
    public IPackageableElement AddNewComEventGrantDesign(bool select) { return AddNew("ComEventGrantDesign"); }
    public IPackageableElement AddNewComFieldGrant(bool select) { return AddNew("ComFieldGrant"); }
    public IPackageableElement AddNewComFieldGrantDesign(bool select) { return AddNew("ComFieldGrantDesign"); }
    public IPackageableElement AddNewComKeyToCryptoKeySlotMapping(bool select) { return AddNew("ComKeyToCryptoKeySlotMapping"); }
    public IPackageableElement AddNewComMethodGrant(bool select) { return AddNew("ComMethodGrant"); }
    public IPackageableElement AddNewComMethodGrantDesign(bool select) { return AddNew("ComMethodGrantDesign"); }
    public IPackageableElement AddNewComOfferServiceGrant(bool select) { return AddNew("ComOfferServiceGrant"); }
    public IPackageableElement AddNewComOfferServiceGrantDesign(bool select) { return AddNew("ComOfferServiceGrantDesign"); }
    public IPackageableElement AddNewComSecOcToCryptoKeySlotMapping(bool select) { return AddNew("ComSecOcToCryptoKeySlotMapping"); }
    public IPackageableElement AddNewComTriggerGrant(bool select) { return AddNew("ComTriggerGrant"); }
    public IPackageableElement AddNewComTriggerGrantDesign(bool select) { return AddNew("ComTriggerGrantDesign"); }
    public IComplexDeviceDriverSwComponentType AddNewComplexDeviceDriverSwComponentType(bool select) { return Add(new ComplexDeviceDriverSwComponentType(package, "ComplexDeviceDriverSwComponentType")); }
    public IPackageableElement AddNewCompositionPPortToExecutablePPortMapping(bool select) { return AddNew("CompositionPPortToExecutablePPortMapping"); }
    public IPackageableElement AddNewCompositionRPortToExecutableRPortMapping(bool select) { return AddNew("CompositionRPortToExecutableRPortMapping"); }
    public ICompositionSwComponentType AddNewCompositionSwComponentType(bool select) { return Add(new CompositionSwComponentType(package, "CompositionSwComponentType")); }
    public ICompuMethod AddNewCompuMethod(bool select) { return Add(new CompuMethod(package, "CompuMethod")); }
    public IPackageableElement AddNewConsistencyNeedsBlueprintSet(bool select) { return AddNew("ConsistencyNeedsBlueprintSet"); }
    public IPackageableElement AddNewConstantSpecification(bool select) { return AddNew("ConstantSpecification"); }
    public IPackageableElement AddNewConstantSpecificationMappingSet(bool select) { return AddNew("ConstantSpecificationMappingSet"); }
    public IPackageableElement AddNewConsumedProvidedServiceInstanceGroup(bool select) { return AddNew("ConsumedProvidedServiceInstanceGroup"); }
    public IPackageableElement AddNewContainerIPdu(bool select) { return AddNew("ContainerIPdu"); }
    public IPackageableElement AddNewCouplingElement(bool select) { return AddNew("CouplingElement"); }
    public IPackageableElement AddNewCpSoftwareCluster(bool select) { return AddNew("CpSoftwareCluster"); }
    public IPackageableElement AddNewCpSoftwareClusterBinaryManifestDescriptor(bool select) { return AddNew("CpSoftwareClusterBinaryManifestDescriptor"); }
    public IPackageableElement AddNewCpSoftwareClusterMappingSet(bool select) { return AddNew("CpSoftwareClusterMappingSet"); }
    public IPackageableElement AddNewCpSoftwareClusterResourcePool(bool select) { return AddNew("CpSoftwareClusterResourcePool"); }
    public IPackageableElement AddNewCpSwClusterResourceToDiagDataElemMapping(bool select) { return AddNew("CpSwClusterResourceToDiagDataElemMapping"); }
    public IPackageableElement AddNewCpSwClusterResourceToDiagFunctionIdMapping(bool select) { return AddNew("CpSwClusterResourceToDiagFunctionIdMapping"); }
    public IPackageableElement AddNewCpSwClusterToDiagEventMapping(bool select) { return AddNew("CpSwClusterToDiagEventMapping"); }
    public IPackageableElement AddNewCpSwClusterToDiagRoutineSubfunctionMapping(bool select) { return AddNew("CpSwClusterToDiagRoutineSubfunctionMapping"); }
    public IPackageableElement AddNewCryptoCertificateInterface(bool select) { return AddNew("CryptoCertificateInterface"); }
    public IPackageableElement AddNewCryptoCertificateToPortPrototypeMapping(bool select) { return AddNew("CryptoCertificateToPortPrototypeMapping"); }
    public IPackageableElement AddNewCryptoEllipticCurveProps(bool select) { return AddNew("CryptoEllipticCurveProps"); }
    public IPackageableElement AddNewCryptoKeySlotInterface(bool select) { return AddNew("CryptoKeySlotInterface"); }
    public IPackageableElement AddNewCryptoKeySlotToPortPrototypeMapping(bool select) { return AddNew("CryptoKeySlotToPortPrototypeMapping"); }
    public IPackageableElement AddNewCryptoProviderInterface(bool select) { return AddNew("CryptoProviderInterface"); }
    public IPackageableElement AddNewCryptoProviderToPortPrototypeMapping(bool select) { return AddNew("CryptoProviderToPortPrototypeMapping"); }
    public IPackageableElement AddNewCryptoServiceCertificate(bool select) { return AddNew("CryptoServiceCertificate"); }
    public IPackageableElement AddNewCryptoServiceKey(bool select) { return AddNew("CryptoServiceKey"); }
    public IPackageableElement AddNewCryptoServicePrimitive(bool select) { return AddNew("CryptoServicePrimitive"); }
    public IPackageableElement AddNewCryptoServiceQueue(bool select) { return AddNew("CryptoServiceQueue"); }
    public IPackageableElement AddNewCryptoSignatureScheme(bool select) { return AddNew("CryptoSignatureScheme"); }
    public IPackageableElement AddNewCryptoTrustMasterInterface(bool select) { return AddNew("CryptoTrustMasterInterface"); }
    public IPackageableElement AddNewCustomCppImplementationDataType(bool select) { return AddNew("CustomCppImplementationDataType"); }
    public IDataConstr AddNewDataConstr(bool select) { return Add(new DataConstr(package, "DataConstr")); }
    public IPackageableElement AddNewDataExchangePoint(bool select) { return AddNew("DataExchangePoint"); }
    public IPackageableElement AddNewDataTransformationSet(bool select) { return AddNew("DataTransformationSet"); }
    public IDataTypeMappingSet AddNewDataTypeMappingSet(bool select) { return Add(new DataTypeMappingSet(package, "DataTypeMappingSet")); }
    public IPackageableElement AddNewDcmIPdu(bool select) { return AddNew("DcmIPdu"); }
    public IPackageableElement AddNewDdsCpConfig(bool select) { return AddNew("DdsCpConfig"); }
    public IPackageableElement AddNewDdsProvidedServiceInstance(bool select) { return AddNew("DdsProvidedServiceInstance"); }
    public IPackageableElement AddNewDdsRequiredServiceInstance(bool select) { return AddNew("DdsRequiredServiceInstance"); }
    public IPackageableElement AddNewDdsSecureComProps(bool select) { return AddNew("DdsSecureComProps"); }
    public IPackageableElement AddNewDdsSecureGovernance(bool select) { return AddNew("DdsSecureGovernance"); }
    public IPackageableElement AddNewDdsServiceInstanceToMachineMapping(bool select) { return AddNew("DdsServiceInstanceToMachineMapping"); }
    public IPackageableElement AddNewDdsServiceInterfaceDeployment(bool select) { return AddNew("DdsServiceInterfaceDeployment"); }
    public IPackageableElement AddNewDdsTopicAccessRule(bool select) { return AddNew("DdsTopicAccessRule"); }
    public IPackageableElement AddNewDiagnosticAccessPermission(bool select) { return AddNew("DiagnosticAccessPermission"); }
    public IPackageableElement AddNewDiagnosticAging(bool select) { return AddNew("DiagnosticAging"); }
    public IPackageableElement AddNewDiagnosticAuthRole(bool select) { return AddNew("DiagnosticAuthRole"); }
    public IPackageableElement AddNewDiagnosticAuthTransmitCertificate(bool select) { return AddNew("DiagnosticAuthTransmitCertificate"); }
    public IPackageableElement AddNewDiagnosticAuthTransmitCertificateMapping(bool select) { return AddNew("DiagnosticAuthTransmitCertificateMapping"); }
    public IPackageableElement AddNewDiagnosticAuthenticationClass(bool select) { return AddNew("DiagnosticAuthenticationClass"); }
    public IPackageableElement AddNewDiagnosticAuthenticationConfiguration(bool select) { return AddNew("DiagnosticAuthenticationConfiguration"); }
    public IPackageableElement AddNewDiagnosticAuthenticationInterface(bool select) { return AddNew("DiagnosticAuthenticationInterface"); }
    public IPackageableElement AddNewDiagnosticAuthenticationPortMapping(bool select) { return AddNew("DiagnosticAuthenticationPortMapping"); }
    public IPackageableElement AddNewDiagnosticClearCondition(bool select) { return AddNew("DiagnosticClearCondition"); }
    public IPackageableElement AddNewDiagnosticClearConditionGroup(bool select) { return AddNew("DiagnosticClearConditionGroup"); }
    public IPackageableElement AddNewDiagnosticClearConditionPortMapping(bool select) { return AddNew("DiagnosticClearConditionPortMapping"); }
    public IPackageableElement AddNewDiagnosticClearDiagnosticInformation(bool select) { return AddNew("DiagnosticClearDiagnosticInformation"); }
    public IPackageableElement AddNewDiagnosticClearDiagnosticInformationClass(bool select) { return AddNew("DiagnosticClearDiagnosticInformationClass"); }
    public IPackageableElement AddNewDiagnosticClearResetEmissionRelatedInfo(bool select) { return AddNew("DiagnosticClearResetEmissionRelatedInfo"); }
    public IPackageableElement AddNewDiagnosticClearResetEmissionRelatedInfoClass(bool select) { return AddNew("DiagnosticClearResetEmissionRelatedInfoClass"); }
    public IPackageableElement AddNewDiagnosticComControl(bool select) { return AddNew("DiagnosticComControl"); }
    public IPackageableElement AddNewDiagnosticComControlClass(bool select) { return AddNew("DiagnosticComControlClass"); }
    public IPackageableElement AddNewDiagnosticComControlInterface(bool select) { return AddNew("DiagnosticComControlInterface"); }
    public IPackageableElement AddNewDiagnosticConditionInterface(bool select) { return AddNew("DiagnosticConditionInterface"); }
    public IPackageableElement AddNewDiagnosticConnection(bool select) { return AddNew("DiagnosticConnection"); }
    public IPackageableElement AddNewDiagnosticContributionSet(bool select) { return AddNew("DiagnosticContributionSet"); }
    public IPackageableElement AddNewDiagnosticControlDTCSetting(bool select) { return AddNew("DiagnosticControlDTCSetting"); }
    public IPackageableElement AddNewDiagnosticControlDTCSettingClass(bool select) { return AddNew("DiagnosticControlDTCSettingClass"); }
    public IPackageableElement AddNewDiagnosticCustomServiceClass(bool select) { return AddNew("DiagnosticCustomServiceClass"); }
    public IPackageableElement AddNewDiagnosticCustomServiceInstance(bool select) { return AddNew("DiagnosticCustomServiceInstance"); }
    public IPackageableElement AddNewDiagnosticDTCInformationInterface(bool select) { return AddNew("DiagnosticDTCInformationInterface"); }
    public IPackageableElement AddNewDiagnosticDataElementInterface(bool select) { return AddNew("DiagnosticDataElementInterface"); }
    public IPackageableElement AddNewDiagnosticDataIdentifier(bool select) { return AddNew("DiagnosticDataIdentifier"); }
    public IPackageableElement AddNewDiagnosticDataIdentifierGenericInterface(bool select) { return AddNew("DiagnosticDataIdentifierGenericInterface"); }
    public IPackageableElement AddNewDiagnosticDataIdentifierInterface(bool select) { return AddNew("DiagnosticDataIdentifierInterface"); }
    public IPackageableElement AddNewDiagnosticDataIdentifierSet(bool select) { return AddNew("DiagnosticDataIdentifierSet"); }
    public IPackageableElement AddNewDiagnosticDataPortMapping(bool select) { return AddNew("DiagnosticDataPortMapping"); }
    public IPackageableElement AddNewDiagnosticDataTransfer(bool select) { return AddNew("DiagnosticDataTransfer"); }
    public IPackageableElement AddNewDiagnosticDataTransferClass(bool select) { return AddNew("DiagnosticDataTransferClass"); }
    public IPackageableElement AddNewDiagnosticDeAuthentication(bool select) { return AddNew("DiagnosticDeAuthentication"); }
    public IPackageableElement AddNewDiagnosticDemProvidedDataMapping(bool select) { return AddNew("DiagnosticDemProvidedDataMapping"); }
    public IPackageableElement AddNewDiagnosticDoIPActivationLineInterface(bool select) { return AddNew("DiagnosticDoIPActivationLineInterface"); }
    public IPackageableElement AddNewDiagnosticDoIPEntityIdentificationInterface(bool select) { return AddNew("DiagnosticDoIPEntityIdentificationInterface"); }
    public IPackageableElement AddNewDiagnosticDoIPGroupIdentificationInterface(bool select) { return AddNew("DiagnosticDoIPGroupIdentificationInterface"); }
    public IPackageableElement AddNewDiagnosticDoIPPowerModeInterface(bool select) { return AddNew("DiagnosticDoIPPowerModeInterface"); }
    public IPackageableElement AddNewDiagnosticDoIPTriggerVehicleAnnouncementInterface(bool select) { return AddNew("DiagnosticDoIPTriggerVehicleAnnouncementInterface"); }
    public IPackageableElement AddNewDiagnosticDownloadInterface(bool select) { return AddNew("DiagnosticDownloadInterface"); }
    public IPackageableElement AddNewDiagnosticDynamicDataIdentifier(bool select) { return AddNew("DiagnosticDynamicDataIdentifier"); }
    public IPackageableElement AddNewDiagnosticDynamicallyDefineDataIdentifier(bool select) { return AddNew("DiagnosticDynamicallyDefineDataIdentifier"); }
    public IPackageableElement AddNewDiagnosticDynamicallyDefineDataIdentifierClass(bool select) { return AddNew("DiagnosticDynamicallyDefineDataIdentifierClass"); }
    public IPackageableElement AddNewDiagnosticEcuInstanceProps(bool select) { return AddNew("DiagnosticEcuInstanceProps"); }
    public IPackageableElement AddNewDiagnosticEcuReset(bool select) { return AddNew("DiagnosticEcuReset"); }
    public IPackageableElement AddNewDiagnosticEcuResetClass(bool select) { return AddNew("DiagnosticEcuResetClass"); }
    public IPackageableElement AddNewDiagnosticEcuResetInterface(bool select) { return AddNew("DiagnosticEcuResetInterface"); }
    public IPackageableElement AddNewDiagnosticEnableCondition(bool select) { return AddNew("DiagnosticEnableCondition"); }
    public IPackageableElement AddNewDiagnosticEnableConditionGroup(bool select) { return AddNew("DiagnosticEnableConditionGroup"); }
    public IPackageableElement AddNewDiagnosticEnableConditionPortMapping(bool select) { return AddNew("DiagnosticEnableConditionPortMapping"); }
    public IPackageableElement AddNewDiagnosticEnvironmentalCondition(bool select) { return AddNew("DiagnosticEnvironmentalCondition"); }
    public IPackageableElement AddNewDiagnosticEvent(bool select) { return AddNew("DiagnosticEvent"); }
    public IPackageableElement AddNewDiagnosticEventInterface(bool select) { return AddNew("DiagnosticEventInterface"); }
    public IPackageableElement AddNewDiagnosticEventPortMapping(bool select) { return AddNew("DiagnosticEventPortMapping"); }
    public IPackageableElement AddNewDiagnosticEventToDebounceAlgorithmMapping(bool select) { return AddNew("DiagnosticEventToDebounceAlgorithmMapping"); }
    public IPackageableElement AddNewDiagnosticEventToEnableConditionGroupMapping(bool select) { return AddNew("DiagnosticEventToEnableConditionGroupMapping"); }
    public IPackageableElement AddNewDiagnosticEventToOperationCycleMapping(bool select) { return AddNew("DiagnosticEventToOperationCycleMapping"); }
    public IPackageableElement AddNewDiagnosticEventToSecurityEventMapping(bool select) { return AddNew("DiagnosticEventToSecurityEventMapping"); }
    public IPackageableElement AddNewDiagnosticEventToStorageConditionGroupMapping(bool select) { return AddNew("DiagnosticEventToStorageConditionGroupMapping"); }
    public IPackageableElement AddNewDiagnosticEventToTroubleCodeJ1939Mapping(bool select) { return AddNew("DiagnosticEventToTroubleCodeJ1939Mapping"); }
    public IPackageableElement AddNewDiagnosticEventToTroubleCodeUdsMapping(bool select) { return AddNew("DiagnosticEventToTroubleCodeUdsMapping"); }
    public IPackageableElement AddNewDiagnosticExtendedDataRecord(bool select) { return AddNew("DiagnosticExtendedDataRecord"); }
    public IPackageableElement AddNewDiagnosticExternalAuthenticationInterface(bool select) { return AddNew("DiagnosticExternalAuthenticationInterface"); }
    public IPackageableElement AddNewDiagnosticExternalAuthenticationPortMapping(bool select) { return AddNew("DiagnosticExternalAuthenticationPortMapping"); }
    public IPackageableElement AddNewDiagnosticFimAliasEvent(bool select) { return AddNew("DiagnosticFimAliasEvent"); }
    public IPackageableElement AddNewDiagnosticFimAliasEventGroup(bool select) { return AddNew("DiagnosticFimAliasEventGroup"); }
    public IPackageableElement AddNewDiagnosticFimAliasEventGroupMapping(bool select) { return AddNew("DiagnosticFimAliasEventGroupMapping"); }
    public IPackageableElement AddNewDiagnosticFimAliasEventMapping(bool select) { return AddNew("DiagnosticFimAliasEventMapping"); }
    public IPackageableElement AddNewDiagnosticFimEventGroup(bool select) { return AddNew("DiagnosticFimEventGroup"); }
    public IPackageableElement AddNewDiagnosticFimFunctionMapping(bool select) { return AddNew("DiagnosticFimFunctionMapping"); }
    public IPackageableElement AddNewDiagnosticFreezeFrame(bool select) { return AddNew("DiagnosticFreezeFrame"); }
    public IPackageableElement AddNewDiagnosticFunctionIdentifier(bool select) { return AddNew("DiagnosticFunctionIdentifier"); }
    public IPackageableElement AddNewDiagnosticFunctionIdentifierInhibit(bool select) { return AddNew("DiagnosticFunctionIdentifierInhibit"); }
    public IPackageableElement AddNewDiagnosticGenericUdsInterface(bool select) { return AddNew("DiagnosticGenericUdsInterface"); }
    public IPackageableElement AddNewDiagnosticIOControl(bool select) { return AddNew("DiagnosticIOControl"); }
    public IPackageableElement AddNewDiagnosticIndicator(bool select) { return AddNew("DiagnosticIndicator"); }
    public IPackageableElement AddNewDiagnosticIndicatorInterface(bool select) { return AddNew("DiagnosticIndicatorInterface"); }
    public IPackageableElement AddNewDiagnosticIndicatorPortMapping(bool select) { return AddNew("DiagnosticIndicatorPortMapping"); }
    public IPackageableElement AddNewDiagnosticInfoType(bool select) { return AddNew("DiagnosticInfoType"); }
    public IPackageableElement AddNewDiagnosticInhibitSourceEventMapping(bool select) { return AddNew("DiagnosticInhibitSourceEventMapping"); }
    public IPackageableElement AddNewDiagnosticIoControlClass(bool select) { return AddNew("DiagnosticIoControlClass"); }
    public IPackageableElement AddNewDiagnosticIumpr(bool select) { return AddNew("DiagnosticIumpr"); }
    public IPackageableElement AddNewDiagnosticIumprDenominatorGroup(bool select) { return AddNew("DiagnosticIumprDenominatorGroup"); }
    public IPackageableElement AddNewDiagnosticIumprGroup(bool select) { return AddNew("DiagnosticIumprGroup"); }
    public IPackageableElement AddNewDiagnosticIumprToFunctionIdentifierMapping(bool select) { return AddNew("DiagnosticIumprToFunctionIdentifierMapping"); }
    public IPackageableElement AddNewDiagnosticJ1939ExpandedFreezeFrame(bool select) { return AddNew("DiagnosticJ1939ExpandedFreezeFrame"); }
    public IPackageableElement AddNewDiagnosticJ1939FreezeFrame(bool select) { return AddNew("DiagnosticJ1939FreezeFrame"); }
    public IPackageableElement AddNewDiagnosticJ1939Node(bool select) { return AddNew("DiagnosticJ1939Node"); }
    public IPackageableElement AddNewDiagnosticJ1939Spn(bool select) { return AddNew("DiagnosticJ1939Spn"); }
    public IPackageableElement AddNewDiagnosticJ1939SpnMapping(bool select) { return AddNew("DiagnosticJ1939SpnMapping"); }
    public IPackageableElement AddNewDiagnosticJ1939SwMapping(bool select) { return AddNew("DiagnosticJ1939SwMapping"); }
    public IPackageableElement AddNewDiagnosticMasterToSlaveEventMapping(bool select) { return AddNew("DiagnosticMasterToSlaveEventMapping"); }
    public IPackageableElement AddNewDiagnosticMeasurementIdentifier(bool select) { return AddNew("DiagnosticMeasurementIdentifier"); }
    public IPackageableElement AddNewDiagnosticMemoryDestinationPortMapping(bool select) { return AddNew("DiagnosticMemoryDestinationPortMapping"); }
    public IPackageableElement AddNewDiagnosticMemoryDestinationPrimary(bool select) { return AddNew("DiagnosticMemoryDestinationPrimary"); }
    public IPackageableElement AddNewDiagnosticMemoryDestinationUserDefined(bool select) { return AddNew("DiagnosticMemoryDestinationUserDefined"); }
    public IPackageableElement AddNewDiagnosticMemoryIdentifier(bool select) { return AddNew("DiagnosticMemoryIdentifier"); }
    public IPackageableElement AddNewDiagnosticMonitorInterface(bool select) { return AddNew("DiagnosticMonitorInterface"); }
    public IPackageableElement AddNewDiagnosticMonitorPortMapping(bool select) { return AddNew("DiagnosticMonitorPortMapping"); }
    public IPackageableElement AddNewDiagnosticMultipleConditionInterface(bool select) { return AddNew("DiagnosticMultipleConditionInterface"); }
    public IPackageableElement AddNewDiagnosticMultipleConditionPortMapping(bool select) { return AddNew("DiagnosticMultipleConditionPortMapping"); }
    public IPackageableElement AddNewDiagnosticMultipleEventInterface(bool select) { return AddNew("DiagnosticMultipleEventInterface"); }
    public IPackageableElement AddNewDiagnosticMultipleEventPortMapping(bool select) { return AddNew("DiagnosticMultipleEventPortMapping"); }
    public IPackageableElement AddNewDiagnosticMultipleMonitorInterface(bool select) { return AddNew("DiagnosticMultipleMonitorInterface"); }
    public IPackageableElement AddNewDiagnosticMultipleMonitorPortMapping(bool select) { return AddNew("DiagnosticMultipleMonitorPortMapping"); }
    public IPackageableElement AddNewDiagnosticOperationCycle(bool select) { return AddNew("DiagnosticOperationCycle"); }
    public IPackageableElement AddNewDiagnosticOperationCycleInterface(bool select) { return AddNew("DiagnosticOperationCycleInterface"); }
    public IPackageableElement AddNewDiagnosticOperationCyclePortMapping(bool select) { return AddNew("DiagnosticOperationCyclePortMapping"); }
    public IPackageableElement AddNewDiagnosticParameterIdentifier(bool select) { return AddNew("DiagnosticParameterIdentifier"); }
    public IPackageableElement AddNewDiagnosticPowertrainFreezeFrame(bool select) { return AddNew("DiagnosticPowertrainFreezeFrame"); }
    public IPackageableElement AddNewDiagnosticProofOfOwnership(bool select) { return AddNew("DiagnosticProofOfOwnership"); }
    public IPackageableElement AddNewDiagnosticProtocol(bool select) { return AddNew("DiagnosticProtocol"); }
    public IPackageableElement AddNewDiagnosticProvidedDataMapping(bool select) { return AddNew("DiagnosticProvidedDataMapping"); }
    public IPackageableElement AddNewDiagnosticReadDTCInformation(bool select) { return AddNew("DiagnosticReadDTCInformation"); }
    public IPackageableElement AddNewDiagnosticReadDTCInformationClass(bool select) { return AddNew("DiagnosticReadDTCInformationClass"); }
    public IPackageableElement AddNewDiagnosticReadDataByIdentifier(bool select) { return AddNew("DiagnosticReadDataByIdentifier"); }
    public IPackageableElement AddNewDiagnosticReadDataByIdentifierClass(bool select) { return AddNew("DiagnosticReadDataByIdentifierClass"); }
    public IPackageableElement AddNewDiagnosticReadDataByPeriodicID(bool select) { return AddNew("DiagnosticReadDataByPeriodicID"); }
    public IPackageableElement AddNewDiagnosticReadDataByPeriodicIDClass(bool select) { return AddNew("DiagnosticReadDataByPeriodicIDClass"); }
    public IPackageableElement AddNewDiagnosticReadMemoryByAddress(bool select) { return AddNew("DiagnosticReadMemoryByAddress"); }
    public IPackageableElement AddNewDiagnosticReadMemoryByAddressClass(bool select) { return AddNew("DiagnosticReadMemoryByAddressClass"); }
    public IPackageableElement AddNewDiagnosticReadScalingDataByIdentifier(bool select) { return AddNew("DiagnosticReadScalingDataByIdentifier"); }
    public IPackageableElement AddNewDiagnosticReadScalingDataByIdentifierClass(bool select) { return AddNew("DiagnosticReadScalingDataByIdentifierClass"); }
    public IPackageableElement AddNewDiagnosticRequestControlOfOnBoardDevice(bool select) { return AddNew("DiagnosticRequestControlOfOnBoardDevice"); }
    public IPackageableElement AddNewDiagnosticRequestControlOfOnBoardDeviceClass(bool select) { return AddNew("DiagnosticRequestControlOfOnBoardDeviceClass"); }
    public IPackageableElement AddNewDiagnosticRequestCurrentPowertrainData(bool select) { return AddNew("DiagnosticRequestCurrentPowertrainData"); }
    public IPackageableElement AddNewDiagnosticRequestCurrentPowertrainDataClass(bool select) { return AddNew("DiagnosticRequestCurrentPowertrainDataClass"); }
    public IPackageableElement AddNewDiagnosticRequestDownload(bool select) { return AddNew("DiagnosticRequestDownload"); }
    public IPackageableElement AddNewDiagnosticRequestDownloadClass(bool select) { return AddNew("DiagnosticRequestDownloadClass"); }
    public IPackageableElement AddNewDiagnosticRequestEmissionRelatedDTC(bool select) { return AddNew("DiagnosticRequestEmissionRelatedDTC"); }
    public IPackageableElement AddNewDiagnosticRequestEmissionRelatedDTCClass(bool select) { return AddNew("DiagnosticRequestEmissionRelatedDTCClass"); }
    public IPackageableElement AddNewDiagnosticRequestEmissionRelatedDTCPermanentStatus(bool select) { return AddNew("DiagnosticRequestEmissionRelatedDTCPermanentStatus"); }
    public IPackageableElement AddNewDiagnosticRequestEmissionRelatedDTCPermanentStatusClass(bool select) { return AddNew("DiagnosticRequestEmissionRelatedDTCPermanentStatusClass"); }
    public IPackageableElement AddNewDiagnosticRequestFileTransfer(bool select) { return AddNew("DiagnosticRequestFileTransfer"); }
    public IPackageableElement AddNewDiagnosticRequestFileTransferClass(bool select) { return AddNew("DiagnosticRequestFileTransferClass"); }
    public IPackageableElement AddNewDiagnosticRequestFileTransferInterface(bool select) { return AddNew("DiagnosticRequestFileTransferInterface"); }
    public IPackageableElement AddNewDiagnosticRequestOnBoardMonitoringTestResults(bool select) { return AddNew("DiagnosticRequestOnBoardMonitoringTestResults"); }
    public IPackageableElement AddNewDiagnosticRequestOnBoardMonitoringTestResultsClass(bool select) { return AddNew("DiagnosticRequestOnBoardMonitoringTestResultsClass"); }
    public IPackageableElement AddNewDiagnosticRequestPowertrainFreezeFrameData(bool select) { return AddNew("DiagnosticRequestPowertrainFreezeFrameData"); }
    public IPackageableElement AddNewDiagnosticRequestPowertrainFreezeFrameDataClass(bool select) { return AddNew("DiagnosticRequestPowertrainFreezeFrameDataClass"); }
    public IPackageableElement AddNewDiagnosticRequestUpload(bool select) { return AddNew("DiagnosticRequestUpload"); }
    public IPackageableElement AddNewDiagnosticRequestUploadClass(bool select) { return AddNew("DiagnosticRequestUploadClass"); }
    public IPackageableElement AddNewDiagnosticRequestVehicleInfo(bool select) { return AddNew("DiagnosticRequestVehicleInfo"); }
    public IPackageableElement AddNewDiagnosticRequestVehicleInfoClass(bool select) { return AddNew("DiagnosticRequestVehicleInfoClass"); }
    public IPackageableElement AddNewDiagnosticResponseOnEvent(bool select) { return AddNew("DiagnosticResponseOnEvent"); }
    public IPackageableElement AddNewDiagnosticResponseOnEventClass(bool select) { return AddNew("DiagnosticResponseOnEventClass"); }
    public IPackageableElement AddNewDiagnosticRoutine(bool select) { return AddNew("DiagnosticRoutine"); }
    public IPackageableElement AddNewDiagnosticRoutineControl(bool select) { return AddNew("DiagnosticRoutineControl"); }
    public IPackageableElement AddNewDiagnosticRoutineControlClass(bool select) { return AddNew("DiagnosticRoutineControlClass"); }
    public IPackageableElement AddNewDiagnosticRoutineGenericInterface(bool select) { return AddNew("DiagnosticRoutineGenericInterface"); }
    public IPackageableElement AddNewDiagnosticRoutineInterface(bool select) { return AddNew("DiagnosticRoutineInterface"); }
    public IPackageableElement AddNewDiagnosticSecureCodingMapping(bool select) { return AddNew("DiagnosticSecureCodingMapping"); }
    public IPackageableElement AddNewDiagnosticSecurityAccess(bool select) { return AddNew("DiagnosticSecurityAccess"); }
    public IPackageableElement AddNewDiagnosticSecurityAccessClass(bool select) { return AddNew("DiagnosticSecurityAccessClass"); }
    public IPackageableElement AddNewDiagnosticSecurityEventReportingModeMapping(bool select) { return AddNew("DiagnosticSecurityEventReportingModeMapping"); }
    public IPackageableElement AddNewDiagnosticSecurityLevel(bool select) { return AddNew("DiagnosticSecurityLevel"); }
    public IPackageableElement AddNewDiagnosticSecurityLevelInterface(bool select) { return AddNew("DiagnosticSecurityLevelInterface"); }
    public IPackageableElement AddNewDiagnosticSecurityLevelPortMapping(bool select) { return AddNew("DiagnosticSecurityLevelPortMapping"); }
    public IPackageableElement AddNewDiagnosticServiceDataMapping(bool select) { return AddNew("DiagnosticServiceDataMapping"); }
    public IPackageableElement AddNewDiagnosticServiceGenericMapping(bool select) { return AddNew("DiagnosticServiceGenericMapping"); }
    public IPackageableElement AddNewDiagnosticServiceSwMapping(bool select) { return AddNew("DiagnosticServiceSwMapping"); }
    public IPackageableElement AddNewDiagnosticServiceTable(bool select) { return AddNew("DiagnosticServiceTable"); }
    public IPackageableElement AddNewDiagnosticServiceValidationInterface(bool select) { return AddNew("DiagnosticServiceValidationInterface"); }
    public IPackageableElement AddNewDiagnosticServiceValidationMapping(bool select) { return AddNew("DiagnosticServiceValidationMapping"); }
    public IPackageableElement AddNewDiagnosticSession(bool select) { return AddNew("DiagnosticSession"); }
    public IPackageableElement AddNewDiagnosticSessionControl(bool select) { return AddNew("DiagnosticSessionControl"); }
    public IPackageableElement AddNewDiagnosticSessionControlClass(bool select) { return AddNew("DiagnosticSessionControlClass"); }
    public IPackageableElement AddNewDiagnosticSovdAuthorizationInterface(bool select) { return AddNew("DiagnosticSovdAuthorizationInterface"); }
    public IPackageableElement AddNewDiagnosticSovdAuthorizationPortMapping(bool select) { return AddNew("DiagnosticSovdAuthorizationPortMapping"); }
    public IPackageableElement AddNewDiagnosticSovdBulkData(bool select) { return AddNew("DiagnosticSovdBulkData"); }
    public IPackageableElement AddNewDiagnosticSovdBulkDataInterface(bool select) { return AddNew("DiagnosticSovdBulkDataInterface"); }
    public IPackageableElement AddNewDiagnosticSovdBulkDataPortMapping(bool select) { return AddNew("DiagnosticSovdBulkDataPortMapping"); }
    public IPackageableElement AddNewDiagnosticSovdConfigurationBulkData(bool select) { return AddNew("DiagnosticSovdConfigurationBulkData"); }
    public IPackageableElement AddNewDiagnosticSovdConfigurationDataIdentifierMapping(bool select) { return AddNew("DiagnosticSovdConfigurationDataIdentifierMapping"); }
    public IPackageableElement AddNewDiagnosticSovdConfigurationInterface(bool select) { return AddNew("DiagnosticSovdConfigurationInterface"); }
    public IPackageableElement AddNewDiagnosticSovdConfigurationParameter(bool select) { return AddNew("DiagnosticSovdConfigurationParameter"); }
    public IPackageableElement AddNewDiagnosticSovdConfigurationPortMapping(bool select) { return AddNew("DiagnosticSovdConfigurationPortMapping"); }
    public IPackageableElement AddNewDiagnosticSovdLock(bool select) { return AddNew("DiagnosticSovdLock"); }
    public IPackageableElement AddNewDiagnosticSovdLog(bool select) { return AddNew("DiagnosticSovdLog"); }
    public IPackageableElement AddNewDiagnosticSovdMethod(bool select) { return AddNew("DiagnosticSovdMethod"); }
    public IPackageableElement AddNewDiagnosticSovdProximityChallengeInterface(bool select) { return AddNew("DiagnosticSovdProximityChallengeInterface"); }
    public IPackageableElement AddNewDiagnosticSovdProximityChallengePortMapping(bool select) { return AddNew("DiagnosticSovdProximityChallengePortMapping"); }
    public IPackageableElement AddNewDiagnosticSovdServiceValidationInterface(bool select) { return AddNew("DiagnosticSovdServiceValidationInterface"); }
    public IPackageableElement AddNewDiagnosticSovdServiceValidationPortMapping(bool select) { return AddNew("DiagnosticSovdServiceValidationPortMapping"); }
    public IPackageableElement AddNewDiagnosticSovdUpdate(bool select) { return AddNew("DiagnosticSovdUpdate"); }
    public IPackageableElement AddNewDiagnosticSovdUpdateInterface(bool select) { return AddNew("DiagnosticSovdUpdateInterface"); }
    public IPackageableElement AddNewDiagnosticSovdUpdatePortMapping(bool select) { return AddNew("DiagnosticSovdUpdatePortMapping"); }
    public IPackageableElement AddNewDiagnosticStorageCondition(bool select) { return AddNew("DiagnosticStorageCondition"); }
    public IPackageableElement AddNewDiagnosticStorageConditionGroup(bool select) { return AddNew("DiagnosticStorageConditionGroup"); }
    public IPackageableElement AddNewDiagnosticStorageConditionPortMapping(bool select) { return AddNew("DiagnosticStorageConditionPortMapping"); }
    public IPackageableElement AddNewDiagnosticTestResult(bool select) { return AddNew("DiagnosticTestResult"); }
    public IPackageableElement AddNewDiagnosticTestRoutineIdentifier(bool select) { return AddNew("DiagnosticTestRoutineIdentifier"); }
    public IPackageableElement AddNewDiagnosticTransferExit(bool select) { return AddNew("DiagnosticTransferExit"); }
    public IPackageableElement AddNewDiagnosticTransferExitClass(bool select) { return AddNew("DiagnosticTransferExitClass"); }
    public IPackageableElement AddNewDiagnosticTroubleCodeGroup(bool select) { return AddNew("DiagnosticTroubleCodeGroup"); }
    public IPackageableElement AddNewDiagnosticTroubleCodeJ1939(bool select) { return AddNew("DiagnosticTroubleCodeJ1939"); }
    public IPackageableElement AddNewDiagnosticTroubleCodeObd(bool select) { return AddNew("DiagnosticTroubleCodeObd"); }
    public IPackageableElement AddNewDiagnosticTroubleCodeProps(bool select) { return AddNew("DiagnosticTroubleCodeProps"); }
    public IPackageableElement AddNewDiagnosticTroubleCodeUds(bool select) { return AddNew("DiagnosticTroubleCodeUds"); }
    public IPackageableElement AddNewDiagnosticTroubleCodeUdsToClearConditionGroupMapping(bool select) { return AddNew("DiagnosticTroubleCodeUdsToClearConditionGroupMapping"); }
    public IPackageableElement AddNewDiagnosticTroubleCodeUdsToTroubleCodeObdMapping(bool select) { return AddNew("DiagnosticTroubleCodeUdsToTroubleCodeObdMapping"); }
    public IPackageableElement AddNewDiagnosticUploadInterface(bool select) { return AddNew("DiagnosticUploadInterface"); }
    public IPackageableElement AddNewDiagnosticVerifyCertificateBidirectional(bool select) { return AddNew("DiagnosticVerifyCertificateBidirectional"); }
    public IPackageableElement AddNewDiagnosticVerifyCertificateUnidirectional(bool select) { return AddNew("DiagnosticVerifyCertificateUnidirectional"); }
    public IPackageableElement AddNewDiagnosticWriteDataByIdentifier(bool select) { return AddNew("DiagnosticWriteDataByIdentifier"); }
    public IPackageableElement AddNewDiagnosticWriteDataByIdentifierClass(bool select) { return AddNew("DiagnosticWriteDataByIdentifierClass"); }
    public IPackageableElement AddNewDiagnosticWriteMemoryByAddress(bool select) { return AddNew("DiagnosticWriteMemoryByAddress"); }
    public IPackageableElement AddNewDiagnosticWriteMemoryByAddressClass(bool select) { return AddNew("DiagnosticWriteMemoryByAddressClass"); }
    public IPackageableElement AddNewDltApplicationToProcessMapping(bool select) { return AddNew("DltApplicationToProcessMapping"); }
    public IPackageableElement AddNewDltContext(bool select) { return AddNew("DltContext"); }
    public IPackageableElement AddNewDltEcu(bool select) { return AddNew("DltEcu"); }
    public IPackageableElement AddNewDltLogSink(bool select) { return AddNew("DltLogSink"); }
    public IPackageableElement AddNewDltLogSinkToPortPrototypeMapping(bool select) { return AddNew("DltLogSinkToPortPrototypeMapping"); }
    public IPackageableElement AddNewDoIpTpConfig(bool select) { return AddNew("DoIpTpConfig"); }
    public IPackageableElement AddNewDocumentation(bool select) { return AddNew("Documentation"); }
    public IPackageableElement AddNewE2EProfileCompatibilityProps(bool select) { return AddNew("E2EProfileCompatibilityProps"); }
    public IPackageableElement AddNewE2EProfileConfigurationSet(bool select) { return AddNew("E2EProfileConfigurationSet"); }
    public IEcuAbstractionSwComponentType AddNewEcuAbstractionSwComponentType(bool select) { return Add(new EcuAbstractionSwComponentType(package, "EcuAbstractionSwComponentType")); }
    public IEcuInstance AddNewEcuInstance(bool select) { return Add(new EcuInstance(package, "EcuInstance")); }
    public IPackageableElement AddNewEcuTiming(bool select) { return AddNew("EcuTiming"); }
    public IPackageableElement AddNewEcucDefinitionCollection(bool select) { return AddNew("EcucDefinitionCollection"); }
    public IPackageableElement AddNewEcucDestinationUriDefSet(bool select) { return AddNew("EcucDestinationUriDefSet"); }
    public IPackageableElement AddNewEcucModuleConfigurationValues(bool select) { return AddNew("EcucModuleConfigurationValues"); }
    public IPackageableElement AddNewEcucModuleDef(bool select) { return AddNew("EcucModuleDef"); }
    public IPackageableElement AddNewEcucValueCollection(bool select) { return AddNew("EcucValueCollection"); }
    public IPackageableElement AddNewEndToEndProtectionSet(bool select) { return AddNew("EndToEndProtectionSet"); }
    public IPackageableElement AddNewEnumerationMappingTable(bool select) { return AddNew("EnumerationMappingTable"); }
    public IPackageableElement AddNewEthIpProps(bool select) { return AddNew("EthIpProps"); }
    public IPackageableElement AddNewEthTcpIpIcmpProps(bool select) { return AddNew("EthTcpIpIcmpProps"); }
    public IPackageableElement AddNewEthTcpIpProps(bool select) { return AddNew("EthTcpIpProps"); }
    public IPackageableElement AddNewEthTpConfig(bool select) { return AddNew("EthTpConfig"); }
    public IPackageableElement AddNewEthernetCluster(bool select) { return AddNew("EthernetCluster"); }
    public IPackageableElement AddNewEthernetRawDataStreamClientMapping(bool select) { return AddNew("EthernetRawDataStreamClientMapping"); }
    public IPackageableElement AddNewEthernetRawDataStreamGrant(bool select) { return AddNew("EthernetRawDataStreamGrant"); }
    public IPackageableElement AddNewEthernetRawDataStreamServerMapping(bool select) { return AddNew("EthernetRawDataStreamServerMapping"); }
    public IPackageableElement AddNewEthernetWakeupSleepOnDatalineConfigSet(bool select) { return AddNew("EthernetWakeupSleepOnDatalineConfigSet"); }
    public IPackageableElement AddNewEvaluatedVariantSet(bool select) { return AddNew("EvaluatedVariantSet"); }
    public IExecutable AddNewExecutable(bool select) { return Add(new Executable(package, "Executable")); }
    public IPackageableElement AddNewExecutableTiming(bool select) { return AddNew("ExecutableTiming"); }
    public IPackageableElement AddNewFMFeature(bool select) { return AddNew("FMFeature"); }
    public IPackageableElement AddNewFMFeatureMap(bool select) { return AddNew("FMFeatureMap"); }
    public IPackageableElement AddNewFMFeatureModel(bool select) { return AddNew("FMFeatureModel"); }
    public IPackageableElement AddNewFMFeatureSelectionSet(bool select) { return AddNew("FMFeatureSelectionSet"); }
    public IPackageableElement AddNewFirewallRule(bool select) { return AddNew("FirewallRule"); }
    public IPackageableElement AddNewFirewallStateSwitchInterface(bool select) { return AddNew("FirewallStateSwitchInterface"); }
    public IPackageableElement AddNewFlatMap(bool select) { return AddNew("FlatMap"); }
    public IPackageableElement AddNewFlexrayArTpConfig(bool select) { return AddNew("FlexrayArTpConfig"); }
    public IPackageableElement AddNewFlexrayCluster(bool select) { return AddNew("FlexrayCluster"); }
    public IPackageableElement AddNewFlexrayFrame(bool select) { return AddNew("FlexrayFrame"); }
    public IPackageableElement AddNewFlexrayTpConfig(bool select) { return AddNew("FlexrayTpConfig"); }
    public IPackageableElement AddNewFunctionGroupSet(bool select) { return AddNew("FunctionGroupSet"); }
    public IPackageableElement AddNewFunctionalClusterInteractsWithPersistencyDeploymentMapping(bool select) { return AddNew("FunctionalClusterInteractsWithPersistencyDeploymentMapping"); }
    public IPackageableElement AddNewFunctionalClusterToSecurityEventDefinitionMapping(bool select) { return AddNew("FunctionalClusterToSecurityEventDefinitionMapping"); }
    public IPackageableElement AddNewGateway(bool select) { return AddNew("Gateway"); }
    public IPackageableElement AddNewGeneralPurposeConnection(bool select) { return AddNew("GeneralPurposeConnection"); }
    public IPackageableElement AddNewGeneralPurposeIPdu(bool select) { return AddNew("GeneralPurposeIPdu"); }
    public IPackageableElement AddNewGeneralPurposePdu(bool select) { return AddNew("GeneralPurposePdu"); }
    public IPackageableElement AddNewGenericEthernetFrame(bool select) { return AddNew("GenericEthernetFrame"); }
    public IPackageableElement AddNewGlobalTimeDomain(bool select) { return AddNew("GlobalTimeDomain"); }
    public IPackageableElement AddNewHwCategory(bool select) { return AddNew("HwCategory"); }
    public IHardwareElementRefs AddNewHwElement(bool select) { return Add(new HwElement(package, "HwElement")); }
    public IPackageableElement AddNewHwType(bool select) { return AddNew("HwType"); }
    public IPackageableElement AddNewIEEE1722TpAafConnection(bool select) { return AddNew("IEEE1722TpAafConnection"); }
    public IPackageableElement AddNewIEEE1722TpAcfConnection(bool select) { return AddNew("IEEE1722TpAcfConnection"); }
    public IPackageableElement AddNewIEEE1722TpConfig(bool select) { return AddNew("IEEE1722TpConfig"); }
    public IPackageableElement AddNewIEEE1722TpCrfConnection(bool select) { return AddNew("IEEE1722TpCrfConnection"); }
    public IPackageableElement AddNewIEEE1722TpIidcConnection(bool select) { return AddNew("IEEE1722TpIidcConnection"); }
    public IPackageableElement AddNewIEEE1722TpRvfConnection(bool select) { return AddNew("IEEE1722TpRvfConnection"); }
    public IPackageableElement AddNewIPSecConfigProps(bool select) { return AddNew("IPSecConfigProps"); }
    public IPackageableElement AddNewIPSecIamRemoteSubject(bool select) { return AddNew("IPSecIamRemoteSubject"); }
    public IPackageableElement AddNewIPv6ExtHeaderFilterSet(bool select) { return AddNew("IPv6ExtHeaderFilterSet"); }
    public IPackageableElement AddNewISignal(bool select) { return AddNew("ISignal"); }
    public IPackageableElement AddNewISignalGroup(bool select) { return AddNew("ISignalGroup"); }
    public IPackageableElement AddNewISignalIPdu(bool select) { return AddNew("ISignalIPdu"); }
    public IPackageableElement AddNewISignalIPduGroup(bool select) { return AddNew("ISignalIPduGroup"); }
    public IPackageableElement AddNewIdsDesign(bool select) { return AddNew("IdsDesign"); }
    public IPackageableElement AddNewIdsmContextProviderInterface(bool select) { return AddNew("IdsmContextProviderInterface"); }
    public IPackageableElement AddNewIdsmContextProviderMapping(bool select) { return AddNew("IdsmContextProviderMapping"); }
    public IPackageableElement AddNewIdsmInstance(bool select) { return AddNew("IdsmInstance"); }
    public IPackageableElement AddNewIdsmProperties(bool select) { return AddNew("IdsmProperties"); }
    public IPackageableElement AddNewIdsmTimestampProviderInterface(bool select) { return AddNew("IdsmTimestampProviderInterface"); }
    public IPackageableElement AddNewIdsmTimestampProviderMapping(bool select) { return AddNew("IdsmTimestampProviderMapping"); }
    public IPackageableElement AddNewIeee1722TpEthernetFrame(bool select) { return AddNew("Ieee1722TpEthernetFrame"); }
    public IImplementationDataType AddNewImplementationDataType(bool select) { return Add(new ImplementationDataType(package, "ImplementationDataType")); }
    public IPackageableElement AddNewImpositionTimeDefinitionGroup(bool select) { return AddNew("ImpositionTimeDefinitionGroup"); }
    public IPackageableElement AddNewInterfaceMapping(bool select) { return AddNew("InterfaceMapping"); }
    public IPackageableElement AddNewInterpolationRoutineMappingSet(bool select) { return AddNew("InterpolationRoutineMappingSet"); }
    public IPackageableElement AddNewIpIamRemoteSubject(bool select) { return AddNew("IpIamRemoteSubject"); }
    public IPackageableElement AddNewJ1939Cluster(bool select) { return AddNew("J1939Cluster"); }
    public IPackageableElement AddNewJ1939ControllerApplication(bool select) { return AddNew("J1939ControllerApplication"); }
    public IPackageableElement AddNewJ1939DcmIPdu(bool select) { return AddNew("J1939DcmIPdu"); }
    public IPackageableElement AddNewJ1939TpConfig(bool select) { return AddNew("J1939TpConfig"); }
    public IPackageableElement AddNewKeywordSet(bool select) { return AddNew("KeywordSet"); }
    public IPackageableElement AddNewLTMessageCollectionToPortPrototypeMapping(bool select) { return AddNew("LTMessageCollectionToPortPrototypeMapping"); }
    public IPackageableElement AddNewLifeCycleInfoSet(bool select) { return AddNew("LifeCycleInfoSet"); }
    public IPackageableElement AddNewLifeCycleStateDefinitionGroup(bool select) { return AddNew("LifeCycleStateDefinitionGroup"); }
    public IPackageableElement AddNewLinCluster(bool select) { return AddNew("LinCluster"); }
    public IPackageableElement AddNewLinEventTriggeredFrame(bool select) { return AddNew("LinEventTriggeredFrame"); }
    public IPackageableElement AddNewLinSporadicFrame(bool select) { return AddNew("LinSporadicFrame"); }
    public IPackageableElement AddNewLinTpConfig(bool select) { return AddNew("LinTpConfig"); }
    public IPackageableElement AddNewLinUnconditionalFrame(bool select) { return AddNew("LinUnconditionalFrame"); }
    public IPackageableElement AddNewLogAndTraceInterface(bool select) { return AddNew("LogAndTraceInterface"); }
    public IPackageableElement AddNewLogAndTraceMessageCollectionSet(bool select) { return AddNew("LogAndTraceMessageCollectionSet"); }
    public IPackageableElement AddNewMacSecGlobalKayProps(bool select) { return AddNew("MacSecGlobalKayProps"); }
    public IPackageableElement AddNewMacSecParticipantSet(bool select) { return AddNew("MacSecParticipantSet"); }
    public IMachine AddNewMachine(bool select) { return Add(new Machine(package, "Machine")); }
    public IPackageableElement AddNewMachineDesign(bool select) { return AddNew("MachineDesign"); }
    public IPackageableElement AddNewMachineTiming(bool select) { return AddNew("MachineTiming"); }
    public IPackageableElement AddNewMcFunction(bool select) { return AddNew("McFunction"); }
    public IPackageableElement AddNewMcGroup(bool select) { return AddNew("McGroup"); }
    public IModeDeclarationGroup AddNewModeDeclarationGroup(bool select) { return Add(new ModeDeclarationGroup(package, "ModeDeclarationGroup")); }
    public IPackageableElement AddNewModeDeclarationMappingSet(bool select) { return AddNew("ModeDeclarationMappingSet"); }
    public IModeSwitchInterface AddNewModeSwitchInterface(bool select) { return Add(new ModeSwitchInterface(package, "ModeSwitchInterface")); }
    public IPackageableElement AddNewMultiplexedIPdu(bool select) { return AddNew("MultiplexedIPdu"); }
    public IPackageableElement AddNewNPdu(bool select) { return AddNew("NPdu"); }
    public IPackageableElement AddNewNetworkHandlePortMapping(bool select) { return AddNew("NetworkHandlePortMapping"); }
    public IPackageableElement AddNewNetworkManagementPortInterface(bool select) { return AddNew("NetworkManagementPortInterface"); }
    public IPackageableElement AddNewNmConfig(bool select) { return AddNew("NmConfig"); }
    public IPackageableElement AddNewNmHandleToFunctionGroupStateMapping(bool select) { return AddNew("NmHandleToFunctionGroupStateMapping"); }
    public IPackageableElement AddNewNmInteractsWithSmMapping(bool select) { return AddNew("NmInteractsWithSmMapping"); }
    public IPackageableElement AddNewNmPdu(bool select) { return AddNew("NmPdu"); }
    public INvBlockSwComponentType AddNewNvBlockSwComponentType(bool select) { return Add(new NvBlockSwComponentType(package, "NvBlockSwComponentType")); }
    public INvDataInterface AddNewNvDataInterface(bool select) { return Add(new NvDataInterface(package, "NvDataInterface")); }
    public IPackageableElement AddNewOsTaskProxy(bool select) { return AddNew("OsTaskProxy"); }
    public IParameterInterface AddNewParameterInterface(bool select) { return Add(new ParameterInterface(package, "ParameterInterface")); }
    public IParameterSwComponentType AddNewParameterSwComponentType(bool select) { return Add(new ParameterSwComponentType(package, "ParameterSwComponentType")); }
    public IPackageableElement AddNewPdurIPduGroup(bool select) { return AddNew("PdurIPduGroup"); }
    public IPackageableElement AddNewPersistencyDeploymentElementToCryptoKeySlotMapping(bool select) { return AddNew("PersistencyDeploymentElementToCryptoKeySlotMapping"); }
    public IPackageableElement AddNewPersistencyDeploymentToCryptoKeySlotMapping(bool select) { return AddNew("PersistencyDeploymentToCryptoKeySlotMapping"); }
    public IPackageableElement AddNewPersistencyDeploymentToDltLogSinkMapping(bool select) { return AddNew("PersistencyDeploymentToDltLogSinkMapping"); }
    public IPackageableElement AddNewPersistencyFileStorage(bool select) { return AddNew("PersistencyFileStorage"); }
    public IPersistencyFileStorageInterface AddNewPersistencyFileStorageInterface(bool select) { return Add(new PersistencyFileStorageInterface(package, "PersistencyFileStorageInterface")); }
    public IPackageableElement AddNewPersistencyKeyValueStorage(bool select) { return AddNew("PersistencyKeyValueStorage"); }
    public IPersistencyKeyValueStorageInterface AddNewPersistencyKeyValueStorageInterface(bool select) { return Add(new PersistencyKeyValueStorageInterface(package, "PersistencyKeyValueStorageInterface")); }
    public IPackageableElement AddNewPersistencyPortPrototypeToFileStorageMapping(bool select) { return AddNew("PersistencyPortPrototypeToFileStorageMapping"); }
    public IPackageableElement AddNewPersistencyPortPrototypeToKeyValueStorageMapping(bool select) { return AddNew("PersistencyPortPrototypeToKeyValueStorageMapping"); }
    public IPackageableElement AddNewPhmContributionToMachineMapping(bool select) { return AddNew("PhmContributionToMachineMapping"); }
    public IPackageableElement AddNewPhmHealthChannelInterface(bool select) { return AddNew("PhmHealthChannelInterface"); }
    public IPackageableElement AddNewPhmHealthChannelRecoveryNotificationInterface(bool select) { return AddNew("PhmHealthChannelRecoveryNotificationInterface"); }
    public IPackageableElement AddNewPhmRecoveryActionInterface(bool select) { return AddNew("PhmRecoveryActionInterface"); }
    public IPackageableElement AddNewPhmSupervisedEntityInterface(bool select) { return AddNew("PhmSupervisedEntityInterface"); }
    public IPackageableElement AddNewPhmSupervisionRecoveryNotificationInterface(bool select) { return AddNew("PhmSupervisionRecoveryNotificationInterface"); }
    public IPhysicalDimension AddNewPhysicalDimension(bool select) { return Add(new PhysicalDimension(package, "PhysicalDimension")); }
    public IPackageableElement AddNewPhysicalDimensionMappingSet(bool select) { return AddNew("PhysicalDimensionMappingSet"); }
    public IPackageableElement AddNewPlatformHealthManagementContribution(bool select) { return AddNew("PlatformHealthManagementContribution"); }
    public IPackageableElement AddNewPlatformModuleEthernetEndpointConfiguration(bool select) { return AddNew("PlatformModuleEthernetEndpointConfiguration"); }
    public IPackageableElement AddNewPortInterfaceMappingSet(bool select) { return AddNew("PortInterfaceMappingSet"); }
    public IPortInterfaceToDataTypeMapping AddNewPortInterfaceToDataTypeMapping(bool select) { return Add(new PortInterfaceToDataTypeMapping(package, "PortInterfaceToDataTypeMapping")); }
    public IPackageableElement AddNewPortPrototypeBlueprint(bool select) { return AddNew("PortPrototypeBlueprint"); }
    public IPackageableElement AddNewPostBuildVariantCriterion(bool select) { return AddNew("PostBuildVariantCriterion"); }
    public IPackageableElement AddNewPostBuildVariantCriterionValueSet(bool select) { return AddNew("PostBuildVariantCriterionValueSet"); }
    public IPackageableElement AddNewPredefinedVariant(bool select) { return AddNew("PredefinedVariant"); }
    public IPackageableElement AddNewProcess(bool select) { return AddNew("Process"); }
    public IPackageableElement AddNewProcessDesign(bool select) { return AddNew("ProcessDesign"); }
    public IPackageableElement AddNewProcessDesignToMachineDesignMapping(bool select) { return AddNew("ProcessDesignToMachineDesignMapping"); }
    public IPackageableElement AddNewProcessExecutionError(bool select) { return AddNew("ProcessExecutionError"); }
    public IPackageableElement AddNewProcessToMachineMappingSet(bool select) { return AddNew("ProcessToMachineMappingSet"); }
    public IPackageableElement AddNewProvidedServiceInstanceToSwClusterDesignPPortPrototypeMapping(bool select) { return AddNew("ProvidedServiceInstanceToSwClusterDesignPPortPrototypeMapping"); }
    public IPackageableElement AddNewProvidedSomeipServiceInstance(bool select) { return AddNew("ProvidedSomeipServiceInstance"); }
    public IPackageableElement AddNewProvidedUserDefinedServiceInstance(bool select) { return AddNew("ProvidedUserDefinedServiceInstance"); }
    public IPackageableElement AddNewRapidPrototypingScenario(bool select) { return AddNew("RapidPrototypingScenario"); }
    public IPackageableElement AddNewRawDataStreamClientInterface(bool select) { return AddNew("RawDataStreamClientInterface"); }
    public IPackageableElement AddNewRawDataStreamDeployment(bool select) { return AddNew("RawDataStreamDeployment"); }
    public IPackageableElement AddNewRawDataStreamGrantDesign(bool select) { return AddNew("RawDataStreamGrantDesign"); }
    public IPackageableElement AddNewRawDataStreamServerInterface(bool select) { return AddNew("RawDataStreamServerInterface"); }
    public IPackageableElement AddNewRecoveryNotification(bool select) { return AddNew("RecoveryNotification"); }
    public IPackageableElement AddNewRecoveryNotificationToPPortPrototypeMapping(bool select) { return AddNew("RecoveryNotificationToPPortPrototypeMapping"); }
    public IPackageableElement AddNewRequiredServiceInstanceToSwClusterDesignRPortPrototypeMapping(bool select) { return AddNew("RequiredServiceInstanceToSwClusterDesignRPortPrototypeMapping"); }
    public IPackageableElement AddNewRequiredSomeipServiceInstance(bool select) { return AddNew("RequiredSomeipServiceInstance"); }
    public IPackageableElement AddNewRequiredUserDefinedServiceInstance(bool select) { return AddNew("RequiredUserDefinedServiceInstance"); }
    public IPackageableElement AddNewSdgDef(bool select) { return AddNew("SdgDef"); }
    public IPackageableElement AddNewSecOcSecureComProps(bool select) { return AddNew("SecOcSecureComProps"); }
    public IPackageableElement AddNewSecureCommunicationPropsSet(bool select) { return AddNew("SecureCommunicationPropsSet"); }
    public IPackageableElement AddNewSecuredIPdu(bool select) { return AddNew("SecuredIPdu"); }
    public IPackageableElement AddNewSecurityEventContextMappingApplication(bool select) { return AddNew("SecurityEventContextMappingApplication"); }
    public IPackageableElement AddNewSecurityEventContextMappingBswModule(bool select) { return AddNew("SecurityEventContextMappingBswModule"); }
    public IPackageableElement AddNewSecurityEventContextMappingCommConnector(bool select) { return AddNew("SecurityEventContextMappingCommConnector"); }
    public IPackageableElement AddNewSecurityEventContextMappingFunctionalCluster(bool select) { return AddNew("SecurityEventContextMappingFunctionalCluster"); }
    public IPackageableElement AddNewSecurityEventDefinition(bool select) { return AddNew("SecurityEventDefinition"); }
    public IPackageableElement AddNewSecurityEventFilterChain(bool select) { return AddNew("SecurityEventFilterChain"); }
    public IPackageableElement AddNewSecurityEventMapping(bool select) { return AddNew("SecurityEventMapping"); }
    public IPackageableElement AddNewSecurityEventReportInterface(bool select) { return AddNew("SecurityEventReportInterface"); }
    public IPackageableElement AddNewSecurityEventReportToSecurityEventDefinitionMapping(bool select) { return AddNew("SecurityEventReportToSecurityEventDefinitionMapping"); }
    public ISenderReceiverInterface AddNewSenderReceiverInterface(bool select) { return Add(new SenderReceiverInterface(package, "SenderReceiverInterface")); }
    public ISensorActuatorSwComponentType AddNewSensorActuatorSwComponentType(bool select) { return Add(new SensorActuatorSwComponentType(package, "SensorActuatorSwComponentType")); }
    public IPackageableElement AddNewServiceInstanceCollectionSet(bool select) { return AddNew("ServiceInstanceCollectionSet"); }
    public IPackageableElement AddNewServiceInstanceToPortPrototypeMapping(bool select) { return AddNew("ServiceInstanceToPortPrototypeMapping"); }
    public IPackageableElement AddNewServiceInstanceToSignalMapping(bool select) { return AddNew("ServiceInstanceToSignalMapping"); }
    public IServiceInterface AddNewServiceInterface(bool select) { return Add(new ServiceInterface(package, "ServiceInterface")); }
    public IPackageableElement AddNewServiceInterfaceEventMapping(bool select) { return AddNew("ServiceInterfaceEventMapping"); }
    public IPackageableElement AddNewServiceInterfaceFieldMapping(bool select) { return AddNew("ServiceInterfaceFieldMapping"); }
    public IPackageableElement AddNewServiceInterfaceMethodMapping(bool select) { return AddNew("ServiceInterfaceMethodMapping"); }
    public IPackageableElement AddNewServiceInterfacePedigree(bool select) { return AddNew("ServiceInterfacePedigree"); }
    public IPackageableElement AddNewServiceInterfaceTriggerMapping(bool select) { return AddNew("ServiceInterfaceTriggerMapping"); }
    public IServiceProxySwComponentType AddNewServiceProxySwComponentType(bool select) { return Add(new ServiceProxySwComponentType(package, "ServiceProxySwComponentType")); }
    public IServiceSwComponentType AddNewServiceSwComponentType(bool select) { return Add(new ServiceSwComponentType(package, "ServiceSwComponentType")); }
    public IPackageableElement AddNewServiceTiming(bool select) { return AddNew("ServiceTiming"); }
    public IPackageableElement AddNewSignalServiceTranslationPropsSet(bool select) { return AddNew("SignalServiceTranslationPropsSet"); }
    public IPackageableElement AddNewSmInteractsWithNmMapping(bool select) { return AddNew("SmInteractsWithNmMapping"); }
    public IPackageableElement AddNewSoAdRoutingGroup(bool select) { return AddNew("SoAdRoutingGroup"); }
    public IPackageableElement AddNewSocketConnectionIpduIdentifierSet(bool select) { return AddNew("SocketConnectionIpduIdentifierSet"); }
    public IPackageableElement AddNewSoftwareCluster(bool select) { return AddNew("SoftwareCluster"); }
    public IPackageableElement AddNewSoftwareClusterDesign(bool select) { return AddNew("SoftwareClusterDesign"); }
    public IPackageableElement AddNewSoftwareClusterDiagnosticDeploymentProps(bool select) { return AddNew("SoftwareClusterDiagnosticDeploymentProps"); }
    public IPackageableElement AddNewSoftwarePackage(bool select) { return AddNew("SoftwarePackage"); }
    public IPackageableElement AddNewSomeipDataPrototypeTransformationProps(bool select) { return AddNew("SomeipDataPrototypeTransformationProps"); }
    public IPackageableElement AddNewSomeipRemoteMulticastConfig(bool select) { return AddNew("SomeipRemoteMulticastConfig"); }
    public IPackageableElement AddNewSomeipRemoteUnicastConfig(bool select) { return AddNew("SomeipRemoteUnicastConfig"); }
    public IPackageableElement AddNewSomeipSdClientEventGroupTimingConfig(bool select) { return AddNew("SomeipSdClientEventGroupTimingConfig"); }
    public IPackageableElement AddNewSomeipSdClientServiceInstanceConfig(bool select) { return AddNew("SomeipSdClientServiceInstanceConfig"); }
    public IPackageableElement AddNewSomeipSdServerEventGroupTimingConfig(bool select) { return AddNew("SomeipSdServerEventGroupTimingConfig"); }
    public IPackageableElement AddNewSomeipSdServerServiceInstanceConfig(bool select) { return AddNew("SomeipSdServerServiceInstanceConfig"); }
    public IPackageableElement AddNewSomeipServiceInstanceToMachineMapping(bool select) { return AddNew("SomeipServiceInstanceToMachineMapping"); }
    public IPackageableElement AddNewSomeipServiceInterfaceDeployment(bool select) { return AddNew("SomeipServiceInterfaceDeployment"); }
    public IPackageableElement AddNewSomeipTpConfig(bool select) { return AddNew("SomeipTpConfig"); }
    public IPackageableElement AddNewStartupConfig(bool select) { return AddNew("StartupConfig"); }
    public IPackageableElement AddNewStateDependentFirewall(bool select) { return AddNew("StateDependentFirewall"); }
    public IPackageableElement AddNewStateManagemenPhmErrorInterface(bool select) { return AddNew("StateManagemenPhmErrorInterface"); }
    public IPackageableElement AddNewStateManagementDiagTriggerInterface(bool select) { return AddNew("StateManagementDiagTriggerInterface"); }
    public IPackageableElement AddNewStateManagementEmErrorInterface(bool select) { return AddNew("StateManagementEmErrorInterface"); }
    public IPackageableElement AddNewStateManagementFunctionGroupSwitchNotificationInterface(bool select) { return AddNew("StateManagementFunctionGroupSwitchNotificationInterface"); }
    public IPackageableElement AddNewStdCppImplementationDataType(bool select) { return AddNew("StdCppImplementationDataType"); }
    public ISwAddrMethod AddNewSwAddrMethod(bool select) { return Add(new SwAddrMethod(package, "SwAddrMethod")); }
    public IPackageableElement AddNewSwAxisType(bool select) { return AddNew("SwAxisType"); }
    public ISwBaseType AddNewSwBaseType(bool select) { return Add(new SwBaseType(package, "SwBaseType")); }
    public IPackageableElement AddNewSwComponentMappingConstraints(bool select) { return AddNew("SwComponentMappingConstraints"); }
    public IPackageableElement AddNewSwRecordLayout(bool select) { return AddNew("SwRecordLayout"); }
    public IPackageableElement AddNewSwSystemconst(bool select) { return AddNew("SwSystemconst"); }
    public IPackageableElement AddNewSwSystemconstantValueSet(bool select) { return AddNew("SwSystemconstantValueSet"); }
    public IPackageableElement AddNewSwcBswMapping(bool select) { return AddNew("SwcBswMapping"); }
    public ISwcImplementation AddNewSwcImplementation(bool select) { return Add(new SwcImplementation(package, "SwcImplementation")); }
    public IPackageableElement AddNewSwcTiming(bool select) { return AddNew("SwcTiming"); }
    public IPackageableElement AddNewSynchronizedTimeBaseConsumerInterface(bool select) { return AddNew("SynchronizedTimeBaseConsumerInterface"); }
    public IPackageableElement AddNewSynchronizedTimeBaseProviderInterface(bool select) { return AddNew("SynchronizedTimeBaseProviderInterface"); }
    public IPackageableElement AddNewSystemSignal(bool select) { return AddNew("SystemSignal"); }
    public IPackageableElement AddNewSystemSignalGroup(bool select) { return AddNew("SystemSignalGroup"); }
    public IPackageableElement AddNewSystemTiming(bool select) { return AddNew("SystemTiming"); }
    public IPackageableElement AddNewTDCpSoftwareClusterMappingSet(bool select) { return AddNew("TDCpSoftwareClusterMappingSet"); }
    public IPackageableElement AddNewTcpOptionFilterSet(bool select) { return AddNew("TcpOptionFilterSet"); }
    public IPackageableElement AddNewTimeBaseProviderToPersistencyMapping(bool select) { return AddNew("TimeBaseProviderToPersistencyMapping"); }
    public IPackageableElement AddNewTimeSyncPortPrototypeToTimeBaseMapping(bool select) { return AddNew("TimeSyncPortPrototypeToTimeBaseMapping"); }
    public IPackageableElement AddNewTlsConnectionGroup(bool select) { return AddNew("TlsConnectionGroup"); }
    public IPackageableElement AddNewTlsIamRemoteSubject(bool select) { return AddNew("TlsIamRemoteSubject"); }
    public IPackageableElement AddNewTlsSecureComProps(bool select) { return AddNew("TlsSecureComProps"); }
    public IPackageableElement AddNewTlvDataIdDefinitionSet(bool select) { return AddNew("TlvDataIdDefinitionSet"); }
    public IPackageableElement AddNewTransformationPropsSet(bool select) { return AddNew("TransformationPropsSet"); }
    public IPackageableElement AddNewTransformationPropsToServiceInterfaceElementMapping(bool select) { return AddNew("TransformationPropsToServiceInterfaceElementMapping"); }
    public ITriggerInterface AddNewTriggerInterface(bool select) { return Add(new TriggerInterface(package, "TriggerInterface")); }
    public IPackageableElement AddNewTtcanCluster(bool select) { return AddNew("TtcanCluster"); }
    public IPackageableElement AddNewUcmToTimeBaseResourceMapping(bool select) { return AddNew("UcmToTimeBaseResourceMapping"); }
    public IUnit AddNewUnit(bool select) { return Add(new Unit(package, "Unit")); }
    public IPackageableElement AddNewUnitGroup(bool select) { return AddNew("UnitGroup"); }
    public IPackageableElement AddNewUserDefinedCluster(bool select) { return AddNew("UserDefinedCluster"); }
    public IPackageableElement AddNewUserDefinedEthernetFrame(bool select) { return AddNew("UserDefinedEthernetFrame"); }
    public IPackageableElement AddNewUserDefinedIPdu(bool select) { return AddNew("UserDefinedIPdu"); }
    public IPackageableElement AddNewUserDefinedPdu(bool select) { return AddNew("UserDefinedPdu"); }
    public IPackageableElement AddNewUserDefinedServiceInstanceToMachineMapping(bool select) { return AddNew("UserDefinedServiceInstanceToMachineMapping"); }
    public IPackageableElement AddNewUserDefinedServiceInterfaceDeployment(bool select) { return AddNew("UserDefinedServiceInterfaceDeployment"); }
    public IPackageableElement AddNewVehiclePackage(bool select) { return AddNew("VehiclePackage"); }
    public IPackageableElement AddNewVfbTiming(bool select) { return AddNew("VfbTiming"); }
    public IPackageableElement AddNewViewMapSet(bool select) { return AddNew("ViewMapSet"); }
  }
}
