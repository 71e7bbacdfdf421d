/*
 * Builds the context menu of a package node in the element tree. ModifyContextMenu lets the base
 * class fill the menu first, then inserts a New submenu at the top and a count entry just above
 * the last item. The New submenu holds a package entry, a short block of common elements, a filter
 * submenu and one submenu per template. Each builder below appends label and handler pairs, with
 * labels from the generated resource class, to the ItemCollection it is handed, and the order of
 * the calls sets the order on screen. Building the filter submenu stores its menu item and text
 * box in the fields _filterItem and _filterTextBox, which its event handlers are wired to.
 */
using System.Windows.Controls;

namespace torneTec.SystemDesk.Components.ARView.PackageView
{
    #region ArPackageTreeNode
    internal sealed partial class ArPackageTreeNode
    {
        #region Context menu

        /// <summary>
        /// The New submenu is inserted at the top, above the items of the base class. The element
        /// count goes right before Properties, which the base class adds as the last item.
        /// </summary>
        public override void ModifyContextMenu(ItemCollection contextMenuItems)
        {
            // The base call has to come first: both inserts below work on the items it leaves
            // behind. If it ran after them, its items would be added around the New submenu and
            // the count entry, and the positions chosen below would no longer hold.
            base.ModifyContextMenu(contextMenuItems);

            // Index 0 puts New above every item the base class added, however many there are. The
            // returned menu item is the parent whose Items collection the New entries go into. It
            // is created again on every call, so each call rebuilds the whole tree of submenus
            // with all of their entries.
            var newMenuItem = MenuHelper.InsertMenuItem(contextMenuItems, 0, Properties.Resources.New);
            // Everything in the New submenu hangs off this one call, from the package entry at its
            // top to the last template submenu at its bottom.
            AddNewContextMenuItems(newMenuItem.Items);

            // Count is read after New has been inserted, so Count - 1 points at the last item. For
            // example, with base items [A, B, Properties] New makes it [New, A, B, Properties];
            // Count is 4, the insert goes at 3, and the result is [New, A, B, Count elements,
            // Properties]. If Count were read before New was inserted, the index would be 2 and
            // the entry would land between A and B. If the base class added nothing, Count - 1 is
            // 0 and the entry goes above New.
            MenuHelper.InsertMenuItem(contextMenuItems, contextMenuItems.Count - 1, Properties.Resources.CountElements, CountElements_Click);
        }

        /// <summary>
        /// The New submenu starts with the package and the most used elements. The filter submenu
        /// and one submenu per template follow.
        /// </summary>
        private void AddNewContextMenuItems(ItemCollection contextMenuItems)
        {
            // The package entry comes first so that a nested package can be added without going
            // into any group. AddMenuItem receives the label, the handler to run and a fourth
            // argument, which is null in every call in this file.
            AddMenuItem(contextMenuItems, Properties.Resources.Package, AddNewArPackage, null);
            // The separator sets the package entry apart from the element entries below it.
            MenuHelper.AddSeparator(contextMenuItems);

            // The quick block has eleven entries. Each uses a handler with the InQuickMenu suffix,
            // which is a different method from the one used for the same element in the template
            // submenus (AddNewApplicationSwComponentType further down) and in the filter submenu
            // (the InFilterMenu handlers). A change to how one path creates an element does not
            // reach the other two.
            AddMenuItem(contextMenuItems, Properties.Resources.ApplicationSwComponentType, AddNewApplicationSwComponentTypeInQuickMenu, null);
            AddMenuItem(contextMenuItems, Properties.Resources.CompositionSwComponentType, AddNewCompositionSwComponentTypeInQuickMenu, null);
            // The three interface kinds offered at this level are sender-receiver, client-server
            // and mode switch. The rest of the interfaces are only in the software component
            // submenu and the filter submenu.
            AddMenuItem(contextMenuItems, Properties.Resources.SenderReceiverInterface, AddNewSenderReceiverInterfaceInQuickMenu, null);
            AddMenuItem(contextMenuItems, Properties.Resources.ClientServerInterface, AddNewClientServerInterfaceInQuickMenu, null);
            AddMenuItem(contextMenuItems, Properties.Resources.ModeSwitchInterface, AddNewModeSwitchInterfaceInQuickMenu, null);
            AddMenuItem(contextMenuItems, Properties.Resources.SwcImplementation, AddNewSwcImplementationInQuickMenu, null);
            // The compu method, unit and physical dimension entries sit next to the data types
            // because the quick block repeats a subset of the data type group in the software
            // component submenu.
            AddMenuItem(contextMenuItems, Properties.Resources.CompuMethod, AddNewCompuMethodInQuickMenu, null);
            AddMenuItem(contextMenuItems, Properties.Resources.Unit, AddNewUnitInQuickMenu, null);
            AddMenuItem(contextMenuItems, Properties.Resources.ApplicationPrimitiveDataType, AddNewApplicationPrimitiveDataTypeInQuickMenu, null);
            AddMenuItem(contextMenuItems, Properties.Resources.ImplementationDataType, AddNewImplementationDataTypeInQuickMenu, null);
            // This is the last quick entry. The filter submenu repeats these same eleven entries,
            // in the same order, as its first element entries.
            AddMenuItem(contextMenuItems, Properties.Resources.PhysicalDimension, AddNewPhysicalDimensionInQuickMenu, null);
            // This separator closes the quick block, so the submenus that follow form their own
            // section at the bottom of New.
            MenuHelper.AddSeparator(contextMenuItems);

            // The filter submenu is the first of the submenus. Building it also assigns
            // _filterItem and _filterTextBox, so those fields always refer to the menu that was
            // built most recently.
            AddFilterItemsSubMenu(contextMenuItems);
            // As its body below shows, this builder appends a single submenu labelled NewSWCT to
            // the collection it receives and fills that submenu in its own method.
            AddSwComponentItemsSubMenu(contextMenuItems);
            // Every builder from here on gets the same New collection. Each submenu therefore
            // appears in the order of these calls, below the filter submenu and the software
            // component submenu.
            AddSystemItemsSubMenu(contextMenuItems);
            AddEcuConfigurationItemsSubMenu(contextMenuItems);
            AddEcuResourceItemsSubMenu(contextMenuItems);
            AddGenericItemsSubMenu(contextMenuItems);
            AddDiagnosticItemsSubMenu(contextMenuItems);
            AddAdaptiveDesignItemsSubMenu(contextMenuItems);
            AddAbstractPlatformItemsSubMenu(contextMenuItems);
            // The adaptive deployment builder is the last call, so its submenu is the last entry
            // of New. A new template builder added after this call would appear below it.
            AddAdaptiveDeploymentItemsSubMenu(contextMenuItems);
        }

        /// <summary>
        /// The text box is the first entry of the filter submenu. It is not a menu item, so the
        /// filter always keeps it visible, while the element entries only show up once text is
        /// typed.
        /// </summary>
        private void AddFilterItemsSubMenu(ItemCollection contextMenuItems)
        {
            // The filter menu item gets a null handler because it only opens a submenu, and it
            // uses the search icon. The reference is kept in a field so that the filter and focus
            // handlers work on this item; a rebuild replaces it with the new one.
            _filterItem = MenuHelper.AddMenuItem(contextMenuItems, Properties.Resources.Filter, null, ContextMenuIcons.Search);
            // SubmenuOpened is raised every time the submenu opens, not only the first time, so
            // FocusFilterTextBox runs on each opening.
            _filterItem.SubmenuOpened += FocusFilterTextBox;

            // A new, empty text box is created on every rebuild, so filter text typed into an
            // earlier menu does not carry over. MinWidth keeps the box wide enough to type into
            // while it is still empty.
            _filterTextBox = new TextBox { MinWidth = 150 };
            // TextChanged is raised for every change to the text, deletions included, so the
            // handler runs on each keystroke.
            _filterTextBox.TextChanged += FilterTextBox_TextChanged;
            // The box is added to Items before any element entry, which puts it at index 0 of the
            // filter submenu.
            _filterItem.Items.Add(_filterTextBox);

            // The filter submenu holds 41 element entries, each with its own InFilterMenu handler.
            // The first eleven repeat the quick block in the same order; the remaining 30 add
            // elements that are otherwise only found in the software component submenu.
            AddMenuItem(_filterItem.Items, Properties.Resources.ApplicationSwComponentType, AddNewApplicationSwComponentTypeInFilterMenu, null);
            AddMenuItem(_filterItem.Items, Properties.Resources.CompositionSwComponentType, AddNewCompositionSwComponentTypeInFilterMenu, null);
            AddMenuItem(_filterItem.Items, Properties.Resources.SenderReceiverInterface, AddNewSenderReceiverInterfaceInFilterMenu, null);
            AddMenuItem(_filterItem.Items, Properties.Resources.ClientServerInterface, AddNewClientServerInterfaceInFilterMenu, null);
            AddMenuItem(_filterItem.Items, Properties.Resources.ModeSwitchInterface, AddNewModeSwitchInterfaceInFilterMenu, null);
            AddMenuItem(_filterItem.Items, Properties.Resources.SwcImplementation, AddNewSwcImplementationInFilterMenu, null);
            AddMenuItem(_filterItem.Items, Properties.Resources.CompuMethod, AddNewCompuMethodInFilterMenu, null);
            AddMenuItem(_filterItem.Items, Properties.Resources.Unit, AddNewUnitInFilterMenu, null);
            AddMenuItem(_filterItem.Items, Properties.Resources.ApplicationPrimitiveDataType, AddNewApplicationPrimitiveDataTypeInFilterMenu, null);
            AddMenuItem(_filterItem.Items, Properties.Resources.ImplementationDataType, AddNewImplementationDataTypeInFilterMenu, null);
            AddMenuItem(_filterItem.Items, Properties.Resources.PhysicalDimension, AddNewPhysicalDimensionInFilterMenu, null);
            // From here on the entries are not part of the quick block. This run covers the other
            // four interface kinds, starting with parameter interfaces.
            AddMenuItem(_filterItem.Items, Properties.Resources.ParameterInterface, AddNewParameterInterfaceInFilterMenu, null);
            AddMenuItem(_filterItem.Items, Properties.Resources.NvDataInterface, AddNewNvDataInterfaceInFilterMenu, null);
            AddMenuItem(_filterItem.Items, Properties.Resources.TriggerInterface, AddNewTriggerInterfaceInFilterMenu, null);
            AddMenuItem(_filterItem.Items, Properties.Resources.ModeDeclarationGroup, AddNewModeDeclarationGroupInFilterMenu, null);
            // The application array and record data types follow the primitive type that appears
            // earlier in this list.
            AddMenuItem(_filterItem.Items, Properties.Resources.ApplicationArrayDataType, AddNewApplicationArrayDataTypeInFilterMenu, null);
            AddMenuItem(_filterItem.Items, Properties.Resources.ApplicationRecordDataType, AddNewApplicationRecordDataTypeInFilterMenu, null);
            AddMenuItem(_filterItem.Items, Properties.Resources.DataConstr, AddNewDataConstrInFilterMenu, null);
            AddMenuItem(_filterItem.Items, Properties.Resources.SwBaseType, AddNewSwBaseTypeInFilterMenu, null);
            AddMenuItem(_filterItem.Items, Properties.Resources.UnitGroup, AddNewUnitGroupInFilterMenu, null);
            AddMenuItem(_filterItem.Items, Properties.Resources.ConstantSpecification, AddNewConstantSpecificationInFilterMenu, null);
            // These are the component types that the quick block leaves out, from the parameter
            // type through the ECU abstraction type.
            AddMenuItem(_filterItem.Items, Properties.Resources.ParameterSwComponentType, AddNewParameterSwComponentTypeInFilterMenu, null);
            AddMenuItem(_filterItem.Items, Properties.Resources.SensorActuatorSwComponentType, AddNewSensorActuatorSwComponentTypeInFilterMenu, null);
            AddMenuItem(_filterItem.Items, Properties.Resources.NvBlockSwComponentType, AddNewNvBlockSwComponentTypeInFilterMenu, null);
            AddMenuItem(_filterItem.Items, Properties.Resources.ServiceProxySwComponentType, AddNewServiceProxySwComponentTypeInFilterMenu, null);
            AddMenuItem(_filterItem.Items, Properties.Resources.ServiceSwComponentType, AddNewServiceSwComponentTypeInFilterMenu, null);
            AddMenuItem(_filterItem.Items, Properties.Resources.ComplexDeviceDriverSwComponentType, AddNewComplexDeviceDriverSwComponentTypeInFilterMenu, null);
            AddMenuItem(_filterItem.Items, Properties.Resources.EcuAbstractionSwComponentType, AddNewEcuAbstractionSwComponentTypeInFilterMenu, null);
            // From here to the end of the list come the value sets and mapping sets, in the same
            // order as in the software component submenu.
            AddMenuItem(_filterItem.Items, Properties.Resources.CalibrationParameterValueSet, AddNewCalibrationParameterValueSetInFilterMenu, null);
            AddMenuItem(_filterItem.Items, Properties.Resources.DataTypeMappingSet, AddNewDataTypeMappingSetInFilterMenu, null);
            AddMenuItem(_filterItem.Items, Properties.Resources.EndToEndProtectionSet, AddNewEndToEndProtectionSetInFilterMenu, null);
            AddMenuItem(_filterItem.Items, Properties.Resources.InterpolationRoutineMappingSet, AddNewInterpolationRoutineMappingSetInFilterMenu, null);
            AddMenuItem(_filterItem.Items, Properties.Resources.PortInterfaceMappingSet, AddNewPortInterfaceMappingSetInFilterMenu, null);
            AddMenuItem(_filterItem.Items, Properties.Resources.ConstantSpecificationMappingSet, AddNewConstantSpecificationMappingSetInFilterMenu, null);
            AddMenuItem(_filterItem.Items, Properties.Resources.SwAddrMethod, AddNewSwAddrMethodInFilterMenu, null);
            AddMenuItem(_filterItem.Items, Properties.Resources.SwAxisType, AddNewSwAxisTypeInFilterMenu, null);
            AddMenuItem(_filterItem.Items, Properties.Resources.SwRecordLayout, AddNewSwRecordLayoutInFilterMenu, null);
            AddMenuItem(_filterItem.Items, Properties.Resources.McFunction, AddNewMcFunctionInFilterMenu, null);
            AddMenuItem(_filterItem.Items, Properties.Resources.McGroup, AddNewMcGroupInFilterMenu, null);
            AddMenuItem(_filterItem.Items, Properties.Resources.ModeDeclarationMappingSet, AddNewModeDeclarationMappingSetInFilterMenu, null);
            // This is the last filter entry. Compared entry by entry, the filter submenu offers
            // every element of the software component submenu except ServiceInterface, so it has
            // 41 entries where that submenu has 42.
            AddMenuItem(_filterItem.Items, Properties.Resources.PhysicalDimensionMappingSet, AddNewPhysicalDimensionMappingSetInFilterMenu, null);

            // The predicate is assigned only after every item is in the collection. When Filter is
            // set, the ItemCollection runs the predicate over all items at once, the text box at
            // index 0 included.
            _filterItem.Items.Filter = FilterContextMenuItems;
        }

        private void AddSwComponentItemsSubMenu(ItemCollection contextMenuItems)
        {
            // The NewSWCT submenu is appended at the end of the collection it is given, below
            // whatever is already there, and is used only as the parent of the entries that
            // follow.
            var menuItem = MenuHelper.AddMenuItem(contextMenuItems, Properties.Resources.NewSWCT);
            // The entries are filled into the submenu's own Items, not into the outer collection.
            AddSwComponentContextMenuItems(menuItem.Items);
        }

        private void AddSwComponentContextMenuItems(ItemCollection contextMenuItems)
        {
            // The first group of the software component submenu has eleven entries: data types,
            // compu method, data constraint, physical dimension, base type, unit, unit group and
            // constant specification. The handlers here carry no suffix and differ from the
            // InQuickMenu and InFilterMenu ones.
            AddMenuItem(contextMenuItems, Properties.Resources.ApplicationArrayDataType, AddNewApplicationArrayDataType, null);
            AddMenuItem(contextMenuItems, Properties.Resources.ApplicationPrimitiveDataType, AddNewApplicationPrimitiveDataType, null);
            AddMenuItem(contextMenuItems, Properties.Resources.ApplicationRecordDataType, AddNewApplicationRecordDataType, null);
            AddMenuItem(contextMenuItems, Properties.Resources.ImplementationDataType, AddNewImplementationDataType, null);
            AddMenuItem(contextMenuItems, Properties.Resources.CompuMethod, AddNewCompuMethod, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DataConstr, AddNewDataConstr, null);
            AddMenuItem(contextMenuItems, Properties.Resources.PhysicalDimension, AddNewPhysicalDimension, null);
            AddMenuItem(contextMenuItems, Properties.Resources.SwBaseType, AddNewSwBaseType, null);
            AddMenuItem(contextMenuItems, Properties.Resources.Unit, AddNewUnit, null);
            AddMenuItem(contextMenuItems, Properties.Resources.UnitGroup, AddNewUnitGroup, null);
            AddMenuItem(contextMenuItems, Properties.Resources.ConstantSpecification, AddNewConstantSpecification, null);
            // The separator ends the data type group; the component type group starts below it.
            MenuHelper.AddSeparator(contextMenuItems);
            // The component type group has nine entries, from the application type through the ECU
            // abstraction type.
            AddMenuItem(contextMenuItems, Properties.Resources.ApplicationSwComponentType, AddNewApplicationSwComponentType, null);
            AddMenuItem(contextMenuItems, Properties.Resources.CompositionSwComponentType, AddNewCompositionSwComponentType, null);
            AddMenuItem(contextMenuItems, Properties.Resources.ParameterSwComponentType, AddNewParameterSwComponentType, null);
            AddMenuItem(contextMenuItems, Properties.Resources.SensorActuatorSwComponentType, AddNewSensorActuatorSwComponentType, null);
            AddMenuItem(contextMenuItems, Properties.Resources.NvBlockSwComponentType, AddNewNvBlockSwComponentType, null);
            AddMenuItem(contextMenuItems, Properties.Resources.ServiceProxySwComponentType, AddNewServiceProxySwComponentType, null);
            AddMenuItem(contextMenuItems, Properties.Resources.ServiceSwComponentType, AddNewServiceSwComponentType, null);
            AddMenuItem(contextMenuItems, Properties.Resources.ComplexDeviceDriverSwComponentType, AddNewComplexDeviceDriverSwComponentType, null);
            AddMenuItem(contextMenuItems, Properties.Resources.EcuAbstractionSwComponentType, AddNewEcuAbstractionSwComponentType, null);
            // The separator ends the component type group.
            MenuHelper.AddSeparator(contextMenuItems);
            // The interface group has eight entries: the seven interface kinds of the filter
            // submenu plus the service interface.
            AddMenuItem(contextMenuItems, Properties.Resources.SenderReceiverInterface, AddNewSenderReceiverInterface, null);
            AddMenuItem(contextMenuItems, Properties.Resources.ClientServerInterface, AddNewClientServerInterface, null);
            AddMenuItem(contextMenuItems, Properties.Resources.ModeSwitchInterface, AddNewModeSwitchInterface, null);
            AddMenuItem(contextMenuItems, Properties.Resources.ParameterInterface, AddNewParameterInterface, null);
            AddMenuItem(contextMenuItems, Properties.Resources.NvDataInterface, AddNewNvDataInterface, null);
            AddMenuItem(contextMenuItems, Properties.Resources.TriggerInterface, AddNewTriggerInterface, null);
            AddMenuItem(contextMenuItems, Properties.Resources.ModeDeclarationGroup, AddNewModeDeclarationGroup, null);
            // ServiceInterface appears only here. Neither the quick block nor the filter submenu
            // has an entry for it.
            AddMenuItem(contextMenuItems, Properties.Resources.ServiceInterface, AddNewServiceInterface, null);
            // The separator ends the interface group; the implementation and set group follows.
            MenuHelper.AddSeparator(contextMenuItems);
            // The last group has fourteen entries: the SWC implementation followed by value sets,
            // mapping sets, address methods, axis types, record layouts and the MC function and
            // group.
            AddMenuItem(contextMenuItems, Properties.Resources.SwcImplementation, AddNewSwcImplementation, null);
            AddMenuItem(contextMenuItems, Properties.Resources.CalibrationParameterValueSet, AddNewCalibrationParameterValueSet, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DataTypeMappingSet, AddNewDataTypeMappingSet, null);
            AddMenuItem(contextMenuItems, Properties.Resources.EndToEndProtectionSet, AddNewEndToEndProtectionSet, null);
            AddMenuItem(contextMenuItems, Properties.Resources.InterpolationRoutineMappingSet, AddNewInterpolationRoutineMappingSet, null);
            AddMenuItem(contextMenuItems, Properties.Resources.PortInterfaceMappingSet, AddNewPortInterfaceMappingSet, null);
            AddMenuItem(contextMenuItems, Properties.Resources.ConstantSpecificationMappingSet, AddNewConstantSpecificationMappingSet, null);
            AddMenuItem(contextMenuItems, Properties.Resources.SwAddrMethod, AddNewSwAddrMethod, null);
            AddMenuItem(contextMenuItems, Properties.Resources.SwAxisType, AddNewSwAxisType, null);
            AddMenuItem(contextMenuItems, Properties.Resources.SwRecordLayout, AddNewSwRecordLayout, null);
            AddMenuItem(contextMenuItems, Properties.Resources.McFunction, AddNewMcFunction, null);
            AddMenuItem(contextMenuItems, Properties.Resources.McGroup, AddNewMcGroup, null);
            AddMenuItem(contextMenuItems, Properties.Resources.ModeDeclarationMappingSet, AddNewModeDeclarationMappingSet, null);
            // This is the last entry, so the software component submenu holds 42 entries in four
            // groups separated by three separators.
            AddMenuItem(contextMenuItems, Properties.Resources.PhysicalDimensionMappingSet, AddNewPhysicalDimensionMappingSet, null);
        }

        /// <summary>
        /// The system is always added. The other elements of the system template follow only when
        /// requested; the elements of one bus, of bus mirroring, of security events and of timing
        /// are grouped in submenus.
        /// </summary>
        private void AddSystemContextMenuItem(ItemCollection contextMenuItems, bool addTemplateElements)
        {
            // The system entry is added whatever the flag says. With the flag false the collection
            // receives exactly this one entry.
            AddMenuItem(contextMenuItems, Properties.Resources.System, AddNewSystem, null);

            // The early return also skips the separator below, so the short form does not end with
            // a separator under the system entry.
            if (!addTemplateElements)
            {
                return;
            }

            // The separator is placed only after the check, so it only appears when more entries
            // follow it.
            MenuHelper.AddSeparator(contextMenuItems);
            // Four entries follow: ECU instance, gateway, system signal and system signal group,
            // added at the same level as the system entry.
            AddMenuItem(contextMenuItems, Properties.Resources.EcuInstance, AddNewEcuInstance, null);
            AddMenuItem(contextMenuItems, Properties.Resources.Gateway, AddNewGateway, null);
            AddMenuItem(contextMenuItems, Properties.Resources.SystemSignal, AddNewSystemSignal, null);
            AddMenuItem(contextMenuItems, Properties.Resources.SystemSignalGroup, AddNewSystemSignalGroup, null);
            // From here the bus-specific elements are grouped in one submenu per bus type.
            MenuHelper.AddSeparator(contextMenuItems);

            // The CAN submenu is created empty and used only as the parent of its four entries:
            // cluster, frame, TP configuration and time-triggered CAN cluster.
            var canMenuItem = MenuHelper.AddMenuItem(contextMenuItems, Properties.Resources.CAN);
            AddMenuItem(canMenuItem.Items, Properties.Resources.CanCluster, AddNewCanCluster, null);
            AddMenuItem(canMenuItem.Items, Properties.Resources.CanFrame, AddNewCanFrame, null);
            AddMenuItem(canMenuItem.Items, Properties.Resources.CanTpConfig, AddNewCanTpConfig, null);
            AddMenuItem(canMenuItem.Items, Properties.Resources.TtcanCluster, AddNewTtcanCluster, null);

            // The Ethernet submenu is the largest bus submenu, with 24 entries. Besides cluster
            // and frames it holds the coupling element, service instance groups, crypto and
            // security properties, the TP configurations and the IP and TCP/IP property sets.
            var ethernetMenuItem = MenuHelper.AddMenuItem(contextMenuItems, Properties.Resources.Ethernet);
            AddMenuItem(ethernetMenuItem.Items, Properties.Resources.EthernetCluster, AddNewEthernetCluster, null);
            AddMenuItem(ethernetMenuItem.Items, Properties.Resources.GenericEthernetFrame, AddNewGenericEthernetFrame, null);
            AddMenuItem(ethernetMenuItem.Items, Properties.Resources.UserDefinedEthernetFrame, AddNewUserDefinedEthernetFrame, null);
            AddMenuItem(ethernetMenuItem.Items, Properties.Resources.CouplingElement, AddNewCouplingElement, null);
            AddMenuItem(ethernetMenuItem.Items, Properties.Resources.ConsumedProvidedServiceInstanceGroup, AddNewConsumedProvidedServiceInstanceGroup, null);
            // Six crypto entries live in this Ethernet submenu. The crypto interfaces are in the
            // adaptive design list instead, so crypto elements are split between two places.
            AddMenuItem(ethernetMenuItem.Items, Properties.Resources.CryptoEllipticCurveProps, AddNewCryptoEllipticCurveProps, null);
            AddMenuItem(ethernetMenuItem.Items, Properties.Resources.CryptoServiceCertificate, AddNewCryptoServiceCertificate, null);
            AddMenuItem(ethernetMenuItem.Items, Properties.Resources.CryptoServiceKey, AddNewCryptoServiceKey, null);
            AddMenuItem(ethernetMenuItem.Items, Properties.Resources.CryptoServicePrimitive, AddNewCryptoServicePrimitive, null);
            AddMenuItem(ethernetMenuItem.Items, Properties.Resources.CryptoServiceQueue, AddNewCryptoServiceQueue, null);
            AddMenuItem(ethernetMenuItem.Items, Properties.Resources.CryptoSignatureScheme, AddNewCryptoSignatureScheme, null);
            // The Ethernet TP configuration sits in the middle of the crypto and filter entries
            // rather than at the end of the submenu.
            AddMenuItem(ethernetMenuItem.Items, Properties.Resources.EthTpConfig, AddNewEthTpConfig, null);
            AddMenuItem(ethernetMenuItem.Items, Properties.Resources.IPSecConfigProps, AddNewIPSecConfigProps, null);
            AddMenuItem(ethernetMenuItem.Items, Properties.Resources.IPv6ExtHeaderFilterSet, AddNewIPv6ExtHeaderFilterSet, null);
            AddMenuItem(ethernetMenuItem.Items, Properties.Resources.ServiceInstanceCollectionSet, AddNewServiceInstanceCollectionSet, null);
            AddMenuItem(ethernetMenuItem.Items, Properties.Resources.SoAdRoutingGroup, AddNewSoAdRoutingGroup, null);
            AddMenuItem(ethernetMenuItem.Items, Properties.Resources.SocketConnectionIpduIdentifierSet, AddNewSocketConnectionIpduIdentifierSet, null);
            AddMenuItem(ethernetMenuItem.Items, Properties.Resources.SomeipTpConfig, AddNewSomeipTpConfig, null);
            AddMenuItem(ethernetMenuItem.Items, Properties.Resources.TcpOptionFilterSet, AddNewTcpOptionFilterSet, null);
            AddMenuItem(ethernetMenuItem.Items, Properties.Resources.TlsConnectionGroup, AddNewTlsConnectionGroup, null);
            // The wakeup and sleep configuration and the three IP property sets close the Ethernet
            // submenu.
            AddMenuItem(ethernetMenuItem.Items, Properties.Resources.EthernetWakeupSleepOnDatalineConfigSet, AddNewEthernetWakeupSleepOnDatalineConfigSet, null);
            AddMenuItem(ethernetMenuItem.Items, Properties.Resources.EthIpProps, AddNewEthIpProps, null);
            AddMenuItem(ethernetMenuItem.Items, Properties.Resources.EthTcpIpIcmpProps, AddNewEthTcpIpIcmpProps, null);
            AddMenuItem(ethernetMenuItem.Items, Properties.Resources.EthTcpIpProps, AddNewEthTcpIpProps, null);

            // The FlexRay submenu has four entries: cluster, frame and the two TP configuration
            // kinds.
            var flexrayMenuItem = MenuHelper.AddMenuItem(contextMenuItems, Properties.Resources.Flexray);
            AddMenuItem(flexrayMenuItem.Items, Properties.Resources.FlexrayCluster, AddNewFlexrayCluster, null);
            AddMenuItem(flexrayMenuItem.Items, Properties.Resources.FlexrayFrame, AddNewFlexrayFrame, null);
            AddMenuItem(flexrayMenuItem.Items, Properties.Resources.FlexrayTpConfig, AddNewFlexrayTpConfig, null);
            AddMenuItem(flexrayMenuItem.Items, Properties.Resources.FlexrayArTpConfig, AddNewFlexrayArTpConfig, null);

            // The IEEE 1722 submenu has seven entries. The handler names spell the prefix IEEE1722
            // for most entries, while the resource keys use Ieee1722, so a search for one spelling
            // misses the other.
            var ieee1722MenuItem = MenuHelper.AddMenuItem(contextMenuItems, Properties.Resources.Ieee1722);
            AddMenuItem(ieee1722MenuItem.Items, Properties.Resources.Ieee1722TpEthernetFrame, AddNewIeee1722TpEthernetFrame, null);
            AddMenuItem(ieee1722MenuItem.Items, Properties.Resources.Ieee1722TpAafConnection, AddNewIEEE1722TpAafConnection, null);
            AddMenuItem(ieee1722MenuItem.Items, Properties.Resources.Ieee1722TpAcfConnection, AddNewIEEE1722TpAcfConnection, null);
            AddMenuItem(ieee1722MenuItem.Items, Properties.Resources.Ieee1722TpConfig, AddNewIEEE1722TpConfig, null);
            AddMenuItem(ieee1722MenuItem.Items, Properties.Resources.Ieee1722TpCrfConnection, AddNewIEEE1722TpCrfConnection, null);
            AddMenuItem(ieee1722MenuItem.Items, Properties.Resources.Ieee1722TpIidcConnection, AddNewIEEE1722TpIidcConnection, null);
            AddMenuItem(ieee1722MenuItem.Items, Properties.Resources.Ieee1722TpRvfConnection, AddNewIEEE1722TpRvfConnection, null);

            // The J1939 submenu has four entries. The J1939 diagnostic elements are not in it;
            // they sit in the diagnostic list.
            var j1939MenuItem = MenuHelper.AddMenuItem(contextMenuItems, Properties.Resources.J1939);
            AddMenuItem(j1939MenuItem.Items, Properties.Resources.J1939Cluster, AddNewJ1939Cluster, null);
            AddMenuItem(j1939MenuItem.Items, Properties.Resources.J1939TpConfig, AddNewJ1939TpConfig, null);
            AddMenuItem(j1939MenuItem.Items, Properties.Resources.J1939DcmIPdu, AddNewJ1939DcmIPdu, null);
            AddMenuItem(j1939MenuItem.Items, Properties.Resources.J1939ControllerApplication, AddNewJ1939ControllerApplication, null);

            // The LIN submenu has five entries: cluster, three frame kinds and the TP
            // configuration.
            var linMenuItem = MenuHelper.AddMenuItem(contextMenuItems, Properties.Resources.LIN);
            AddMenuItem(linMenuItem.Items, Properties.Resources.LinCluster, AddNewLinCluster, null);
            AddMenuItem(linMenuItem.Items, Properties.Resources.LinEventTriggeredFrame, AddNewLinEventTriggeredFrame, null);
            AddMenuItem(linMenuItem.Items, Properties.Resources.LinSporadicFrame, AddNewLinSporadicFrame, null);
            AddMenuItem(linMenuItem.Items, Properties.Resources.LinUnconditionalFrame, AddNewLinUnconditionalFrame, null);
            AddMenuItem(linMenuItem.Items, Properties.Resources.LinTpConfig, AddNewLinTpConfig, null);

            // The MACsec entries and the user-defined cluster come after the bus submenus, at the
            // top level of the system entries.
            AddMenuItem(contextMenuItems, Properties.Resources.MacSecGlobalKayProps, AddNewMacSecGlobalKayProps, null);
            AddMenuItem(contextMenuItems, Properties.Resources.MacSecParticipantSet, AddNewMacSecParticipantSet, null);
            AddMenuItem(contextMenuItems, Properties.Resources.UserDefinedCluster, AddNewUserDefinedCluster, null);
            // The separator starts the signal and PDU group.
            MenuHelper.AddSeparator(contextMenuItems);
            // The PDU group has fifteen entries: I-signals, I-signal groups, I-PDUs and PDU
            // groups, then the other PDU kinds, ending with the NM PDU and the user-defined PDU.
            AddMenuItem(contextMenuItems, Properties.Resources.ISignal, AddNewISignal, null);
            AddMenuItem(contextMenuItems, Properties.Resources.ISignalGroup, AddNewISignalGroup, null);
            AddMenuItem(contextMenuItems, Properties.Resources.ISignalIPdu, AddNewISignalIPdu, null);
            AddMenuItem(contextMenuItems, Properties.Resources.ISignalIPduGroup, AddNewISignalIPduGroup, null);
            AddMenuItem(contextMenuItems, Properties.Resources.ContainerIPdu, AddNewContainerIPdu, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DcmIPdu, AddNewDcmIPdu, null);
            AddMenuItem(contextMenuItems, Properties.Resources.GeneralPurposeIPdu, AddNewGeneralPurposeIPdu, null);
            AddMenuItem(contextMenuItems, Properties.Resources.MultiplexedIPdu, AddNewMultiplexedIPdu, null);
            AddMenuItem(contextMenuItems, Properties.Resources.NPdu, AddNewNPdu, null);
            AddMenuItem(contextMenuItems, Properties.Resources.UserDefinedIPdu, AddNewUserDefinedIPdu, null);
            AddMenuItem(contextMenuItems, Properties.Resources.SecuredIPdu, AddNewSecuredIPdu, null);
            AddMenuItem(contextMenuItems, Properties.Resources.PdurIPduGroup, AddNewPdurIPduGroup, null);
            AddMenuItem(contextMenuItems, Properties.Resources.GeneralPurposePdu, AddNewGeneralPurposePdu, null);
            AddMenuItem(contextMenuItems, Properties.Resources.NmPdu, AddNewNmPdu, null);
            AddMenuItem(contextMenuItems, Properties.Resources.UserDefinedPdu, AddNewUserDefinedPdu, null);
            // The separator ends the PDU group; the remaining system template entries follow
            // without further separators.
            MenuHelper.AddSeparator(contextMenuItems);
            // The application partition is the first entry after the separator, placed before the
            // bus mirroring submenu.
            AddMenuItem(contextMenuItems, Properties.Resources.ApplicationPartition, AddNewApplicationPartition, null);

            // The bus mirroring submenu has four channel mappings: CAN, FlexRay, IP and
            // user-defined.
            var busMirroringMenuItem = MenuHelper.AddMenuItem(contextMenuItems, Properties.Resources.BusMirroring);
            AddMenuItem(busMirroringMenuItem.Items, Properties.Resources.BusMirrorChannelMappingCan, AddNewBusMirrorChannelMappingCan, null);
            AddMenuItem(busMirroringMenuItem.Items, Properties.Resources.BusMirrorChannelMappingFlexray, AddNewBusMirrorChannelMappingFlexray, null);
            AddMenuItem(busMirroringMenuItem.Items, Properties.Resources.BusMirrorChannelMappingIp, AddNewBusMirrorChannelMappingIp, null);
            AddMenuItem(busMirroringMenuItem.Items, Properties.Resources.BusMirrorChannelMappingUserDefined, AddNewBusMirrorChannelMappingUserDefined, null);

            // Eighteen flat entries follow, from the client ID definition set to the secure
            // communication property set.
            AddMenuItem(contextMenuItems, Properties.Resources.ClientIdDefinitionSet, AddNewClientIdDefinitionSet, null);
            // The CP software cluster elements are here, while the mappings from software cluster
            // resources to diagnostic elements are in the diagnostic list.
            AddMenuItem(contextMenuItems, Properties.Resources.CpSoftwareCluster, AddNewCpSoftwareCluster, null);
            AddMenuItem(contextMenuItems, Properties.Resources.CpSoftwareClusterBinaryManifestDescriptor, AddNewCpSoftwareClusterBinaryManifestDescriptor, null);
            AddMenuItem(contextMenuItems, Properties.Resources.CpSoftwareClusterMappingSet, AddNewCpSoftwareClusterMappingSet, null);
            AddMenuItem(contextMenuItems, Properties.Resources.CpSoftwareClusterResourcePool, AddNewCpSoftwareClusterResourcePool, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DataTransformationSet, AddNewDataTransformationSet, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DoIpTpConfig, AddNewDoIpTpConfig, null);
            AddMenuItem(contextMenuItems, Properties.Resources.E2EProfileCompatibilityProps, AddNewE2EProfileCompatibilityProps, null);
            AddMenuItem(contextMenuItems, Properties.Resources.FlatMap, AddNewFlatMap, null);
            AddMenuItem(contextMenuItems, Properties.Resources.GeneralPurposeConnection, AddNewGeneralPurposeConnection, null);
            // The global time domain is a flat entry and is not inside the timing submenu further
            // down.
            AddMenuItem(contextMenuItems, Properties.Resources.GlobalTimeDomain, AddNewGlobalTimeDomain, null);
            AddMenuItem(contextMenuItems, Properties.Resources.IdsDesign, AddNewIdsDesign, null);
            AddMenuItem(contextMenuItems, Properties.Resources.IdsmInstance, AddNewIdsmInstance, null);
            AddMenuItem(contextMenuItems, Properties.Resources.IdsmProperties, AddNewIdsmProperties, null);
            AddMenuItem(contextMenuItems, Properties.Resources.NmConfig, AddNewNmConfig, null);
            AddMenuItem(contextMenuItems, Properties.Resources.OsTaskProxy, AddNewOsTaskProxy, null);
            AddMenuItem(contextMenuItems, Properties.Resources.SwComponentMappingConstraints, AddNewSwComponentMappingConstraints, null);
            AddMenuItem(contextMenuItems, Properties.Resources.SecureCommunicationPropsSet, AddNewSecureCommunicationPropsSet, null);

            // The security event submenu has six entries. Other security event elements are spread
            // elsewhere: the diagnostic list, the adaptive design list and the adaptive deployment
            // list each have one or more.
            var securityEventMenuItem = MenuHelper.AddMenuItem(contextMenuItems, Properties.Resources.SecurityEvent);
            AddMenuItem(securityEventMenuItem.Items, Properties.Resources.SecurityEventContextMappingApplication, AddNewSecurityEventContextMappingApplication, null);
            AddMenuItem(securityEventMenuItem.Items, Properties.Resources.SecurityEventContextMappingBswModule, AddNewSecurityEventContextMappingBswModule, null);
            AddMenuItem(securityEventMenuItem.Items, Properties.Resources.SecurityEventContextMappingCommConnector, AddNewSecurityEventContextMappingCommConnector, null);
            AddMenuItem(securityEventMenuItem.Items, Properties.Resources.SecurityEventContextMappingFunctionalCluster, AddNewSecurityEventContextMappingFunctionalCluster, null);
            AddMenuItem(securityEventMenuItem.Items, Properties.Resources.SecurityEventDefinition, AddNewSecurityEventDefinition, null);
            AddMenuItem(securityEventMenuItem.Items, Properties.Resources.SecurityEventFilterChain, AddNewSecurityEventFilterChain, null);

            // This entry sits between the security event and timing submenus.
            AddMenuItem(contextMenuItems, Properties.Resources.SignalServiceTranslationPropsSet, AddNewSignalServiceTranslationPropsSet, null);

            // The timing submenu has four entries: ECU, SWC, system and VFB timing. Other timing
            // entries are elsewhere: BSW module timing in the ECU configuration list, BSW
            // composition timing in the generic list, and executable, machine and service timing
            // in the adaptive deployment list.
            var timingMenuItem = MenuHelper.AddMenuItem(contextMenuItems, Properties.Resources.Timing);
            AddMenuItem(timingMenuItem.Items, Properties.Resources.EcuTiming, AddNewEcuTiming, null);
            AddMenuItem(timingMenuItem.Items, Properties.Resources.SwcTiming, AddNewSwcTiming, null);
            AddMenuItem(timingMenuItem.Items, Properties.Resources.SystemTiming, AddNewSystemTiming, null);
            AddMenuItem(timingMenuItem.Items, Properties.Resources.VfbTiming, AddNewVfbTiming, null);

            // The transformation property set is the last system template entry, below the timing
            // submenu.
            AddMenuItem(contextMenuItems, Properties.Resources.TransformationPropsSet, AddNewTransformationPropsSet, null);
        }

        private void AddEcuConfigurationContextMenuItems(ItemCollection contextMenuItems)
        {
            // The ECU configuration list has two groups. The first holds six BSW elements: entry
            // relationship set, implementation, module description, module entry, module timing
            // and SWC-BSW mapping.
            AddMenuItem(contextMenuItems, Properties.Resources.BswEntryRelationshipSet, AddNewBswEntryRelationshipSet, null);
            AddMenuItem(contextMenuItems, Properties.Resources.BswImplementation, AddNewBswImplementation, null);
            AddMenuItem(contextMenuItems, Properties.Resources.BswModuleDescription, AddNewBswModuleDescription, null);
            AddMenuItem(contextMenuItems, Properties.Resources.BswModuleEntry, AddNewBswModuleEntry, null);
            // The BSW module timing entry sits here with the BSW elements, not in the timing
            // submenu of the system template.
            AddMenuItem(contextMenuItems, Properties.Resources.BswModuleTiming, AddNewBswModuleTiming, null);
            AddMenuItem(contextMenuItems, Properties.Resources.SwcBswMapping, AddNewSwcBswMapping, null);
            // The separator splits the BSW elements from the five ECUC elements below it.
            MenuHelper.AddSeparator(contextMenuItems);
            // The ECUC group holds the definition and value collections, the destination URI
            // definition set, and the module definition and module configuration values.
            AddMenuItem(contextMenuItems, Properties.Resources.EcucDefinitionCollection, AddNewEcucDefinitionCollection, null);
            AddMenuItem(contextMenuItems, Properties.Resources.EcucDestinationUriDefSet, AddNewEcucDestinationUriDefSet, null);
            AddMenuItem(contextMenuItems, Properties.Resources.EcucModuleConfigurationValues, AddNewEcucModuleConfigurationValues, null);
            AddMenuItem(contextMenuItems, Properties.Resources.EcucModuleDef, AddNewEcucModuleDef, null);
            AddMenuItem(contextMenuItems, Properties.Resources.EcucValueCollection, AddNewEcucValueCollection, null);
        }

        private void AddEcuResourceContextMenuItems(ItemCollection contextMenuItems)
        {
            // The ECU resource list has three hardware entries: category, element and type.
            AddMenuItem(contextMenuItems, Properties.Resources.HwCategory, AddNewHwCategory, null);
            AddMenuItem(contextMenuItems, Properties.Resources.HwElement, AddNewHwElement, null);
            AddMenuItem(contextMenuItems, Properties.Resources.HwType, AddNewHwType, null);
        }

        private void AddGenericContextMenuItems(ItemCollection contextMenuItems)
        {
            // The generic list has 33 flat entries with no separators. It mixes collections,
            // documentation, variant handling, blueprints, access control, feature models, life
            // cycle and mapping elements.
            AddMenuItem(contextMenuItems, Properties.Resources.Collection, AddNewCollection, null);
            AddMenuItem(contextMenuItems, Properties.Resources.Documentation, AddNewDocumentation, null);
            // Five variant handling entries run from here through the system constant value set.
            AddMenuItem(contextMenuItems, Properties.Resources.EvaluatedVariantSet, AddNewEvaluatedVariantSet, null);
            AddMenuItem(contextMenuItems, Properties.Resources.PostBuildVariantCriterion, AddNewPostBuildVariantCriterion, null);
            AddMenuItem(contextMenuItems, Properties.Resources.PostBuildVariantCriterionValueSet, AddNewPostBuildVariantCriterionValueSet, null);
            AddMenuItem(contextMenuItems, Properties.Resources.PredefinedVariant, AddNewPredefinedVariant, null);
            AddMenuItem(contextMenuItems, Properties.Resources.SwSystemconstantValueSet, AddNewSwSystemconstantValueSet, null);
            // Blueprint and keyword entries begin here; the consistency needs blueprint set
            // appears further down.
            AddMenuItem(contextMenuItems, Properties.Resources.BlueprintMappingSet, AddNewBlueprintMappingSet, null);
            AddMenuItem(contextMenuItems, Properties.Resources.KeywordSet, AddNewKeywordSet, null);
            AddMenuItem(contextMenuItems, Properties.Resources.PortPrototypeBlueprint, AddNewPortPrototypeBlueprint, null);
            AddMenuItem(contextMenuItems, Properties.Resources.AliasNameSet, AddNewAliasNameSet, null);
            AddMenuItem(contextMenuItems, Properties.Resources.SwSystemconst, AddNewSwSystemconst, null);
            // The four access control entries are consecutive: object set, operation, permission
            // and role.
            AddMenuItem(contextMenuItems, Properties.Resources.AclObjectSet, AddNewAclObjectSet, null);
            AddMenuItem(contextMenuItems, Properties.Resources.AclOperation, AddNewAclOperation, null);
            AddMenuItem(contextMenuItems, Properties.Resources.AclPermission, AddNewAclPermission, null);
            AddMenuItem(contextMenuItems, Properties.Resources.AclRole, AddNewAclRole, null);
            AddMenuItem(contextMenuItems, Properties.Resources.BuildActionManifest, AddNewBuildActionManifest, null);
            AddMenuItem(contextMenuItems, Properties.Resources.ConsistencyNeedsBlueprintSet, AddNewConsistencyNeedsBlueprintSet, null);
            // The four feature model entries are consecutive: feature, feature map, feature model
            // and feature selection set.
            AddMenuItem(contextMenuItems, Properties.Resources.FMFeature, AddNewFMFeature, null);
            AddMenuItem(contextMenuItems, Properties.Resources.FMFeatureMap, AddNewFMFeatureMap, null);
            AddMenuItem(contextMenuItems, Properties.Resources.FMFeatureModel, AddNewFMFeatureModel, null);
            AddMenuItem(contextMenuItems, Properties.Resources.FMFeatureSelectionSet, AddNewFMFeatureSelectionSet, null);
            AddMenuItem(contextMenuItems, Properties.Resources.LifeCycleInfoSet, AddNewLifeCycleInfoSet, null);
            AddMenuItem(contextMenuItems, Properties.Resources.LifeCycleStateDefinitionGroup, AddNewLifeCycleStateDefinitionGroup, null);
            AddMenuItem(contextMenuItems, Properties.Resources.RapidPrototypingScenario, AddNewRapidPrototypingScenario, null);
            AddMenuItem(contextMenuItems, Properties.Resources.ViewMapSet, AddNewViewMapSet, null);
            // The client-server interface to BSW module entry blueprint mapping is in this list,
            // not in the ECU configuration list with the BSW entries.
            AddMenuItem(contextMenuItems, Properties.Resources.ClientServerInterfaceToBswModuleEntryBlueprintMapping, AddNewClientServerInterfaceToBswModuleEntryBlueprintMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DataExchangePoint, AddNewDataExchangePoint, null);
            AddMenuItem(contextMenuItems, Properties.Resources.EnumerationMappingTable, AddNewEnumerationMappingTable, null);
            AddMenuItem(contextMenuItems, Properties.Resources.SdgDef, AddNewSdgDef, null);
            // The BSW composition timing entry is here, separate from the BSW module timing in the
            // ECU configuration list.
            AddMenuItem(contextMenuItems, Properties.Resources.BswCompositionTiming, AddNewBswCompositionTiming, null);
            AddMenuItem(contextMenuItems, Properties.Resources.ApplicabilityInfoSet, AddNewApplicabilityInfoSet, null);
            // The imposition time definition group is the last generic entry.
            AddMenuItem(contextMenuItems, Properties.Resources.ImpositionTimeDefinitionGroup, AddNewImpositionTimeDefinitionGroup, null);
        }

        private void AddDiagnosticContextMenuItems(ItemCollection contextMenuItems)
        {
            // The diagnostic list is the longest in the file, with 207 flat entries and no
            // separators or submenus. Service entries and their class entries come in pairs, with
            // the class directly after the service.
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticAccessPermission, AddNewDiagnosticAccessPermission, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticAging, AddNewDiagnosticAging, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticClearDiagnosticInformation, AddNewDiagnosticClearDiagnosticInformation, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticClearDiagnosticInformationClass, AddNewDiagnosticClearDiagnosticInformationClass, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticComControl, AddNewDiagnosticComControl, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticComControlClass, AddNewDiagnosticComControlClass, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticConnection, AddNewDiagnosticConnection, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticContributionSet, AddNewDiagnosticContributionSet, null);
            // For a few entries, such as this one, the handler name writes DTC in capitals while
            // the resource key writes Dtc, so a search needs both spellings.
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticControlDtcSetting, AddNewDiagnosticControlDTCSetting, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticControlDtcSettingClass, AddNewDiagnosticControlDTCSettingClass, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticCustomServiceClass, AddNewDiagnosticCustomServiceClass, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticDataIdentifier, AddNewDiagnosticDataIdentifier, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticDataIdentifierSet, AddNewDiagnosticDataIdentifierSet, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticDataTransfer, AddNewDiagnosticDataTransfer, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticDataTransferClass, AddNewDiagnosticDataTransferClass, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticDemProvidedDataMapping, AddNewDiagnosticDemProvidedDataMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticDynamicDataIdentifier, AddNewDiagnosticDynamicDataIdentifier, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticDynamicallyDefineDataIdentifier, AddNewDiagnosticDynamicallyDefineDataIdentifier, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticDynamicallyDefineDataIdentifierClass, AddNewDiagnosticDynamicallyDefineDataIdentifierClass, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticEcuReset, AddNewDiagnosticEcuReset, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticEcuResetClass, AddNewDiagnosticEcuResetClass, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticEnableCondition, AddNewDiagnosticEnableCondition, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticEnableConditionGroup, AddNewDiagnosticEnableConditionGroup, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticEnableConditionPortMapping, AddNewDiagnosticEnableConditionPortMapping, null);
            // The diagnostic event entry is followed by its port mapping and by the event-to-X
            // mappings.
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticEvent, AddNewDiagnosticEvent, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticEventPortMapping, AddNewDiagnosticEventPortMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticEventToDebounceAlgorithmMapping, AddNewDiagnosticEventToDebounceAlgorithmMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticEventToEnableConditionGroupMapping, AddNewDiagnosticEventToEnableConditionGroupMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticEventToOperationCycleMapping, AddNewDiagnosticEventToOperationCycleMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticEventToStorageConditionGroupMapping, AddNewDiagnosticEventToStorageConditionGroupMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticEventToTroubleCodeUdsMapping, AddNewDiagnosticEventToTroubleCodeUdsMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticExtendedDataRecord, AddNewDiagnosticExtendedDataRecord, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticFreezeFrame, AddNewDiagnosticFreezeFrame, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticIOControl, AddNewDiagnosticIOControl, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticIndicator, AddNewDiagnosticIndicator, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticIoControlClass, AddNewDiagnosticIoControlClass, null);
            // The two memory destination kinds, primary and user-defined, sit next to the memory
            // identifier.
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticMemoryDestinationPrimary, AddNewDiagnosticMemoryDestinationPrimary, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticMemoryDestinationUserDefined, AddNewDiagnosticMemoryDestinationUserDefined, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticMemoryIdentifier, AddNewDiagnosticMemoryIdentifier, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticOperationCycle, AddNewDiagnosticOperationCycle, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticOperationCyclePortMapping, AddNewDiagnosticOperationCyclePortMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticReadDtcInformation, AddNewDiagnosticReadDTCInformation, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticReadDtcInformationClass, AddNewDiagnosticReadDTCInformationClass, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticReadDataByIdentifier, AddNewDiagnosticReadDataByIdentifier, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticReadDataByIdentifierClass, AddNewDiagnosticReadDataByIdentifierClass, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticReadDataByPeriodicId, AddNewDiagnosticReadDataByPeriodicID, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticReadDataByPeriodicIdClass, AddNewDiagnosticReadDataByPeriodicIDClass, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticReadMemoryByAddress, AddNewDiagnosticReadMemoryByAddress, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticReadMemoryByAddressClass, AddNewDiagnosticReadMemoryByAddressClass, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticRequestDownload, AddNewDiagnosticRequestDownload, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticRequestDownloadClass, AddNewDiagnosticRequestDownloadClass, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticRequestFileTransfer, AddNewDiagnosticRequestFileTransfer, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticRequestFileTransferClass, AddNewDiagnosticRequestFileTransferClass, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticRequestUpload, AddNewDiagnosticRequestUpload, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticRequestUploadClass, AddNewDiagnosticRequestUploadClass, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticResponseOnEvent, AddNewDiagnosticResponseOnEvent, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticResponseOnEventClass, AddNewDiagnosticResponseOnEventClass, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticRoutine, AddNewDiagnosticRoutine, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticRoutineControl, AddNewDiagnosticRoutineControl, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticRoutineControlClass, AddNewDiagnosticRoutineControlClass, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticSecurityAccess, AddNewDiagnosticSecurityAccess, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticSecurityAccessClass, AddNewDiagnosticSecurityAccessClass, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticSecurityLevel, AddNewDiagnosticSecurityLevel, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticServiceDataMapping, AddNewDiagnosticServiceDataMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticServiceSwMapping, AddNewDiagnosticServiceSwMapping, null);
            // The service table, session and session control entries follow the service mappings.
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticServiceTable, AddNewDiagnosticServiceTable, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticSession, AddNewDiagnosticSession, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticSessionControl, AddNewDiagnosticSessionControl, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticSessionControlClass, AddNewDiagnosticSessionControlClass, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticStorageCondition, AddNewDiagnosticStorageCondition, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticStorageConditionGroup, AddNewDiagnosticStorageConditionGroup, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticStorageConditionPortMapping, AddNewDiagnosticStorageConditionPortMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticTransferExit, AddNewDiagnosticTransferExit, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticTransferExitClass, AddNewDiagnosticTransferExitClass, null);
            // The trouble code entries start here: group, J1939, OBD, properties and UDS.
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticTroubleCodeGroup, AddNewDiagnosticTroubleCodeGroup, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticTroubleCodeJ1939, AddNewDiagnosticTroubleCodeJ1939, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticTroubleCodeObd, AddNewDiagnosticTroubleCodeObd, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticTroubleCodeProps, AddNewDiagnosticTroubleCodeProps, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticTroubleCodeUds, AddNewDiagnosticTroubleCodeUds, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticWriteDataByIdentifier, AddNewDiagnosticWriteDataByIdentifier, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticWriteDataByIdentifierClass, AddNewDiagnosticWriteDataByIdentifierClass, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticWriteMemoryByAddress, AddNewDiagnosticWriteMemoryByAddress, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticWriteMemoryByAddressClass, AddNewDiagnosticWriteMemoryByAddressClass, null);
            // After the write-by-address pair a second run of entries begins, starting again at
            // the letter C, so an entry's position cannot be inferred from its name.
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticClearResetEmissionRelatedInfo, AddNewDiagnosticClearResetEmissionRelatedInfo, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticClearResetEmissionRelatedInfoClass, AddNewDiagnosticClearResetEmissionRelatedInfoClass, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticEcuInstanceProps, AddNewDiagnosticEcuInstanceProps, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticEnvironmentalCondition, AddNewDiagnosticEnvironmentalCondition, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticFimAliasEvent, AddNewDiagnosticFimAliasEvent, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticFimAliasEventGroup, AddNewDiagnosticFimAliasEventGroup, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticFimAliasEventGroupMapping, AddNewDiagnosticFimAliasEventGroupMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticFimAliasEventMapping, AddNewDiagnosticFimAliasEventMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticFimEventGroup, AddNewDiagnosticFimEventGroup, null);
            // The function identifier and inhibit entries follow the FIM mappings.
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticFimFunctionMapping, AddNewDiagnosticFimFunctionMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticFunctionIdentifier, AddNewDiagnosticFunctionIdentifier, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticFunctionIdentifierInhibit, AddNewDiagnosticFunctionIdentifierInhibit, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticInfoType, AddNewDiagnosticInfoType, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticInhibitSourceEventMapping, AddNewDiagnosticInhibitSourceEventMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticIumpr, AddNewDiagnosticIumpr, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticIumprDenominatorGroup, AddNewDiagnosticIumprDenominatorGroup, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticIumprGroup, AddNewDiagnosticIumprGroup, null);
            // The J1939 diagnostic elements, freeze frames, node, SPN and mappings, are here
            // rather than in the J1939 submenu of the system template.
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticJ1939ExpandedFreezeFrame, AddNewDiagnosticJ1939ExpandedFreezeFrame, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticJ1939FreezeFrame, AddNewDiagnosticJ1939FreezeFrame, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticJ1939Node, AddNewDiagnosticJ1939Node, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticJ1939Spn, AddNewDiagnosticJ1939Spn, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticJ1939SpnMapping, AddNewDiagnosticJ1939SpnMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticJ1939SwMapping, AddNewDiagnosticJ1939SwMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticMeasurementIdentifier, AddNewDiagnosticMeasurementIdentifier, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticParameterIdentifier, AddNewDiagnosticParameterIdentifier, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticPowertrainFreezeFrame, AddNewDiagnosticPowertrainFreezeFrame, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticProtocol, AddNewDiagnosticProtocol, null);
            // The OBD request services with their class entries run from here through the vehicle
            // info request.
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticRequestControlOfOnBoardDevice, AddNewDiagnosticRequestControlOfOnBoardDevice, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticRequestControlOfOnBoardDeviceClass, AddNewDiagnosticRequestControlOfOnBoardDeviceClass, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticRequestCurrentPowertrainData, AddNewDiagnosticRequestCurrentPowertrainData, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticRequestCurrentPowertrainDataClass, AddNewDiagnosticRequestCurrentPowertrainDataClass, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticRequestEmissionRelatedDTC, AddNewDiagnosticRequestEmissionRelatedDTC, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticRequestEmissionRelatedDTCClass, AddNewDiagnosticRequestEmissionRelatedDTCClass, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticRequestEmissionRelatedDTCPermanentStatus, AddNewDiagnosticRequestEmissionRelatedDTCPermanentStatus, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticRequestEmissionRelatedDTCPermanentStatusClass, AddNewDiagnosticRequestEmissionRelatedDTCPermanentStatusClass, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticRequestOnBoardMonitoringTestResults, AddNewDiagnosticRequestOnBoardMonitoringTestResults, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticRequestOnBoardMonitoringTestResultsClass, AddNewDiagnosticRequestOnBoardMonitoringTestResultsClass, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticRequestPowertrainFreezeFrameData, AddNewDiagnosticRequestPowertrainFreezeFrameData, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticRequestPowertrainFreezeFrameDataClass, AddNewDiagnosticRequestPowertrainFreezeFrameDataClass, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticRequestVehicleInfo, AddNewDiagnosticRequestVehicleInfo, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticRequestVehicleInfoClass, AddNewDiagnosticRequestVehicleInfoClass, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticTestResult, AddNewDiagnosticTestResult, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticTestRoutineIdentifier, AddNewDiagnosticTestRoutineIdentifier, null);
            // From here on the list grows in further runs, each starting again near the beginning
            // of the alphabet.
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticTroubleCodeUdsToTroubleCodeObdMapping, AddNewDiagnosticTroubleCodeUdsToTroubleCodeObdMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticEventToTroubleCodeJ1939Mapping, AddNewDiagnosticEventToTroubleCodeJ1939Mapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticReadScalingDataByIdentifier, AddNewDiagnosticReadScalingDataByIdentifier, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticReadScalingDataByIdentifierClass, AddNewDiagnosticReadScalingDataByIdentifierClass, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticClearConditionPortMapping, AddNewDiagnosticClearConditionPortMapping, null);
            // The diagnostic interface entries begin here, each followed by or near its port
            // mapping.
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticConditionInterface, AddNewDiagnosticConditionInterface, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticDTCInformationInterface, AddNewDiagnosticDTCInformationInterface, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticDataElementInterface, AddNewDiagnosticDataElementInterface, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticDataIdentifierGenericInterface, AddNewDiagnosticDataIdentifierGenericInterface, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticDataIdentifierInterface, AddNewDiagnosticDataIdentifierInterface, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticDoIPGroupIdentificationInterface, AddNewDiagnosticDoIPGroupIdentificationInterface, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticDoIPPowerModeInterface, AddNewDiagnosticDoIPPowerModeInterface, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticDownloadInterface, AddNewDiagnosticDownloadInterface, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticEventInterface, AddNewDiagnosticEventInterface, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticGenericUdsInterface, AddNewDiagnosticGenericUdsInterface, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticIndicatorInterface, AddNewDiagnosticIndicatorInterface, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticIndicatorPortMapping, AddNewDiagnosticIndicatorPortMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticMemoryDestinationPortMapping, AddNewDiagnosticMemoryDestinationPortMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticMonitorInterface, AddNewDiagnosticMonitorInterface, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticOperationCycleInterface, AddNewDiagnosticOperationCycleInterface, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticProvidedDataMapping, AddNewDiagnosticProvidedDataMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticRoutineGenericInterface, AddNewDiagnosticRoutineGenericInterface, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticRoutineInterface, AddNewDiagnosticRoutineInterface, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticSecurityLevelInterface, AddNewDiagnosticSecurityLevelInterface, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticSecurityLevelPortMapping, AddNewDiagnosticSecurityLevelPortMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticServiceValidationInterface, AddNewDiagnosticServiceValidationInterface, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticUploadInterface, AddNewDiagnosticUploadInterface, null);
            // This security event mapping sits in the diagnostic list, apart from the security
            // event submenu of the system template.
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticEventToSecurityEventMapping, AddNewDiagnosticEventToSecurityEventMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticMasterToSlaveEventMapping, AddNewDiagnosticMasterToSlaveEventMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticSecurityEventReportingModeMapping, AddNewDiagnosticSecurityEventReportingModeMapping, null);
            // The four CP software cluster mappings to diagnostic elements are here, while the CP
            // software cluster elements themselves are in the system template.
            AddMenuItem(contextMenuItems, Properties.Resources.CpSwClusterResourceToDiagDataElemMapping, AddNewCpSwClusterResourceToDiagDataElemMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.CpSwClusterResourceToDiagFunctionIdMapping, AddNewCpSwClusterResourceToDiagFunctionIdMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.CpSwClusterToDiagEventMapping, AddNewCpSwClusterToDiagEventMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.CpSwClusterToDiagRoutineSubfunctionMapping, AddNewCpSwClusterToDiagRoutineSubfunctionMapping, null);
            // The authentication entries, role, class, configuration, interface and port mapping,
            // run from here.
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticAuthRole, AddNewDiagnosticAuthRole, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticAuthenticationClass, AddNewDiagnosticAuthenticationClass, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticAuthenticationConfiguration, AddNewDiagnosticAuthenticationConfiguration, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticAuthenticationInterface, AddNewDiagnosticAuthenticationInterface, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticAuthenticationPortMapping, AddNewDiagnosticAuthenticationPortMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticComControlInterface, AddNewDiagnosticComControlInterface, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticDataPortMapping, AddNewDiagnosticDataPortMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticDeAuthentication, AddNewDiagnosticDeAuthentication, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticExternalAuthenticationInterface, AddNewDiagnosticExternalAuthenticationInterface, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticExternalAuthenticationPortMapping, AddNewDiagnosticExternalAuthenticationPortMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticIumprToFunctionIdentifierMapping, AddNewDiagnosticIumprToFunctionIdentifierMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticMonitorPortMapping, AddNewDiagnosticMonitorPortMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticProofOfOwnership, AddNewDiagnosticProofOfOwnership, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticServiceValidationMapping, AddNewDiagnosticServiceValidationMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticVerifyCertificateBidirectional, AddNewDiagnosticVerifyCertificateBidirectional, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticVerifyCertificateUnidirectional, AddNewDiagnosticVerifyCertificateUnidirectional, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticDoIPEntityIdentificationInterface, AddNewDiagnosticDoIPEntityIdentificationInterface, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticRequestFileTransferInterface, AddNewDiagnosticRequestFileTransferInterface, null);
            // The SOVD entries begin here and continue, with further runs, up to the end of the
            // list.
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticSovdAuthorizationInterface, AddNewDiagnosticSovdAuthorizationInterface, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticSovdAuthorizationPortMapping, AddNewDiagnosticSovdAuthorizationPortMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticSovdLock, AddNewDiagnosticSovdLock, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticSovdProximityChallengeInterface, AddNewDiagnosticSovdProximityChallengeInterface, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticSovdProximityChallengePortMapping, AddNewDiagnosticSovdProximityChallengePortMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticAuthTransmitCertificate, AddNewDiagnosticAuthTransmitCertificate, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticAuthTransmitCertificateMapping, AddNewDiagnosticAuthTransmitCertificateMapping, null);
            // The three multiple condition, event and monitor interfaces are each paired with a
            // port mapping.
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticMultipleConditionInterface, AddNewDiagnosticMultipleConditionInterface, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticMultipleConditionPortMapping, AddNewDiagnosticMultipleConditionPortMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticMultipleEventInterface, AddNewDiagnosticMultipleEventInterface, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticMultipleEventPortMapping, AddNewDiagnosticMultipleEventPortMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticMultipleMonitorInterface, AddNewDiagnosticMultipleMonitorInterface, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticMultipleMonitorPortMapping, AddNewDiagnosticMultipleMonitorPortMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticSecureCodingMapping, AddNewDiagnosticSecureCodingMapping, null);
            // The SOVD bulk data, configuration, log, method, service validation and update
            // entries close the list.
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticSovdBulkData, AddNewDiagnosticSovdBulkData, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticSovdBulkDataInterface, AddNewDiagnosticSovdBulkDataInterface, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticSovdBulkDataPortMapping, AddNewDiagnosticSovdBulkDataPortMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticSovdConfigurationBulkData, AddNewDiagnosticSovdConfigurationBulkData, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticSovdConfigurationDataIdentifierMapping, AddNewDiagnosticSovdConfigurationDataIdentifierMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticSovdConfigurationInterface, AddNewDiagnosticSovdConfigurationInterface, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticSovdConfigurationParameter, AddNewDiagnosticSovdConfigurationParameter, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticSovdConfigurationPortMapping, AddNewDiagnosticSovdConfigurationPortMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticSovdLog, AddNewDiagnosticSovdLog, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticSovdMethod, AddNewDiagnosticSovdMethod, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticSovdServiceValidationInterface, AddNewDiagnosticSovdServiceValidationInterface, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticSovdServiceValidationPortMapping, AddNewDiagnosticSovdServiceValidationPortMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticSovdUpdate, AddNewDiagnosticSovdUpdate, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticSovdUpdateInterface, AddNewDiagnosticSovdUpdateInterface, null);
            // This is the last diagnostic entry; the list holds 207 entries.
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticSovdUpdatePortMapping, AddNewDiagnosticSovdUpdatePortMapping, null);
        }

        private void AddAdaptiveDesignContextMenuItems(ItemCollection contextMenuItems)
        {
            // The adaptive design list has 77 flat entries. It starts with the adaptive
            // application component type, allocator, map data type and executable.
            AddMenuItem(contextMenuItems, Properties.Resources.AdaptiveApplicationSwComponentType, AddNewAdaptiveApplicationSwComponentType, null);
            AddMenuItem(contextMenuItems, Properties.Resources.Allocator, AddNewAllocator, null);
            AddMenuItem(contextMenuItems, Properties.Resources.ApplicationAssocMapDataType, AddNewApplicationAssocMapDataType, null);
            AddMenuItem(contextMenuItems, Properties.Resources.Executable, AddNewExecutable, null);
            // The two persistency interfaces are here; the persistency storages and their mappings
            // are in the adaptive deployment list.
            AddMenuItem(contextMenuItems, Properties.Resources.PersistencyFileStorageInterface, AddNewPersistencyFileStorageInterface, null);
            AddMenuItem(contextMenuItems, Properties.Resources.PersistencyKeyValueStorageInterface, AddNewPersistencyKeyValueStorageInterface, null);
            AddMenuItem(contextMenuItems, Properties.Resources.PortInterfaceToDataTypeMapping, AddNewPortInterfaceToDataTypeMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.ApApplicationError, AddNewApApplicationError, null);
            AddMenuItem(contextMenuItems, Properties.Resources.ApApplicationErrorDomain, AddNewApApplicationErrorDomain, null);
            AddMenuItem(contextMenuItems, Properties.Resources.ApApplicationErrorSet, AddNewApApplicationErrorSet, null);
            // The custom and standard C++ implementation data types are separated by the PHM
            // interfaces and the process design.
            AddMenuItem(contextMenuItems, Properties.Resources.CustomCppImplementationDataType, AddNewCustomCppImplementationDataType, null);
            AddMenuItem(contextMenuItems, Properties.Resources.PhmHealthChannelInterface, AddNewPhmHealthChannelInterface, null);
            AddMenuItem(contextMenuItems, Properties.Resources.PhmSupervisedEntityInterface, AddNewPhmSupervisedEntityInterface, null);
            AddMenuItem(contextMenuItems, Properties.Resources.ProcessDesign, AddNewProcessDesign, null);
            AddMenuItem(contextMenuItems, Properties.Resources.StdCppImplementationDataType, AddNewStdCppImplementationDataType, null);
            AddMenuItem(contextMenuItems, Properties.Resources.SoftwareCluster, AddNewSoftwareCluster, null);
            AddMenuItem(contextMenuItems, Properties.Resources.SomeipDataPrototypeTransformationProps, AddNewSomeipDataPrototypeTransformationProps, null);
            // Six diagnostic entries are here: clear condition, clear condition group, custom
            // service instance, the two DoIP interfaces and the trouble code mapping. Two more,
            // the ECU reset interface and the service generic mapping, follow further down. None
            // of these appear in the diagnostic list.
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticClearCondition, AddNewDiagnosticClearCondition, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticClearConditionGroup, AddNewDiagnosticClearConditionGroup, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticCustomServiceInstance, AddNewDiagnosticCustomServiceInstance, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticDoIPActivationLineInterface, AddNewDiagnosticDoIPActivationLineInterface, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticDoIPTriggerVehicleAnnouncementInterface, AddNewDiagnosticDoIPTriggerVehicleAnnouncementInterface, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticTroubleCodeUdsToClearConditionGroupMapping, AddNewDiagnosticTroubleCodeUdsToClearConditionGroupMapping, null);
            // The machine, software cluster and software package design entries sit between the
            // com grant designs.
            AddMenuItem(contextMenuItems, Properties.Resources.MachineDesign, AddNewMachineDesign, null);
            AddMenuItem(contextMenuItems, Properties.Resources.SoftwareClusterDesign, AddNewSoftwareClusterDesign, null);
            // The com grant designs are here; the deployed com grants of the same names without
            // Design are in the adaptive deployment list.
            AddMenuItem(contextMenuItems, Properties.Resources.ComEventGrantDesign, AddNewComEventGrantDesign, null);
            AddMenuItem(contextMenuItems, Properties.Resources.ComFieldGrantDesign, AddNewComFieldGrantDesign, null);
            AddMenuItem(contextMenuItems, Properties.Resources.ComMethodGrantDesign, AddNewComMethodGrantDesign, null);
            AddMenuItem(contextMenuItems, Properties.Resources.ComOfferServiceGrantDesign, AddNewComOfferServiceGrantDesign, null);
            AddMenuItem(contextMenuItems, Properties.Resources.SoftwarePackage, AddNewSoftwarePackage, null);
            // The composition port to executable port mappings come in a P port and R port pair.
            AddMenuItem(contextMenuItems, Properties.Resources.CompositionPPortToExecutablePPortMapping, AddNewCompositionPPortToExecutablePPortMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.CompositionRPortToExecutableRPortMapping, AddNewCompositionRPortToExecutableRPortMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.PhmRecoveryActionInterface, AddNewPhmRecoveryActionInterface, null);
            AddMenuItem(contextMenuItems, Properties.Resources.ProvidedServiceInstanceToSwClusterDesignPPortPrototypeMapping, AddNewProvidedServiceInstanceToSwClusterDesignPPortPrototypeMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.RawDataStreamGrantDesign, AddNewRawDataStreamGrantDesign, null);
            AddMenuItem(contextMenuItems, Properties.Resources.RequiredServiceInstanceToSwClusterDesignRPortPrototypeMapping, AddNewRequiredServiceInstanceToSwClusterDesignRPortPrototypeMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.ServiceInterfacePedigree, AddNewServiceInterfacePedigree, null);
            AddMenuItem(contextMenuItems, Properties.Resources.TlvDataIdDefinitionSet, AddNewTlvDataIdDefinitionSet, null);
            // The four crypto interfaces are here, apart from the crypto entries in the Ethernet
            // submenu of the system template.
            AddMenuItem(contextMenuItems, Properties.Resources.CryptoCertificateInterface, AddNewCryptoCertificateInterface, null);
            AddMenuItem(contextMenuItems, Properties.Resources.CryptoKeySlotInterface, AddNewCryptoKeySlotInterface, null);
            AddMenuItem(contextMenuItems, Properties.Resources.CryptoProviderInterface, AddNewCryptoProviderInterface, null);
            AddMenuItem(contextMenuItems, Properties.Resources.CryptoTrustMasterInterface, AddNewCryptoTrustMasterInterface, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticEcuResetInterface, AddNewDiagnosticEcuResetInterface, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DiagnosticServiceGenericMapping, AddNewDiagnosticServiceGenericMapping, null);
            // The three IAM remote subject entries are not consecutive: the TLS one sits after the
            // time base interfaces further down.
            AddMenuItem(contextMenuItems, Properties.Resources.IpIamRemoteSubject, AddNewIpIamRemoteSubject, null);
            AddMenuItem(contextMenuItems, Properties.Resources.IPSecIamRemoteSubject, AddNewIPSecIamRemoteSubject, null);
            AddMenuItem(contextMenuItems, Properties.Resources.PhmHealthChannelRecoveryNotificationInterface, AddNewPhmHealthChannelRecoveryNotificationInterface, null);
            AddMenuItem(contextMenuItems, Properties.Resources.PhmSupervisionRecoveryNotificationInterface, AddNewPhmSupervisionRecoveryNotificationInterface, null);
            AddMenuItem(contextMenuItems, Properties.Resources.RawDataStreamClientInterface, AddNewRawDataStreamClientInterface, null);
            AddMenuItem(contextMenuItems, Properties.Resources.RawDataStreamServerInterface, AddNewRawDataStreamServerInterface, null);
            // The security event report interface and its mapping are here, apart from the
            // security event submenu of the system template.
            AddMenuItem(contextMenuItems, Properties.Resources.SecurityEventReportInterface, AddNewSecurityEventReportInterface, null);
            AddMenuItem(contextMenuItems, Properties.Resources.SecurityEventReportToSecurityEventDefinitionMapping, AddNewSecurityEventReportToSecurityEventDefinitionMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.SynchronizedTimeBaseConsumerInterface, AddNewSynchronizedTimeBaseConsumerInterface, null);
            AddMenuItem(contextMenuItems, Properties.Resources.SynchronizedTimeBaseProviderInterface, AddNewSynchronizedTimeBaseProviderInterface, null);
            AddMenuItem(contextMenuItems, Properties.Resources.TlsIamRemoteSubject, AddNewTlsIamRemoteSubject, null);
            AddMenuItem(contextMenuItems, Properties.Resources.ArtifactChecksumToCryptoProviderMapping, AddNewArtifactChecksumToCryptoProviderMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.ComTriggerGrantDesign, AddNewComTriggerGrantDesign, null);
            // The interface mapping and the service interface element mappings follow, ending with
            // the transformation props mapping.
            AddMenuItem(contextMenuItems, Properties.Resources.InterfaceMapping, AddNewInterfaceMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.LogAndTraceInterface, AddNewLogAndTraceInterface, null);
            AddMenuItem(contextMenuItems, Properties.Resources.ProcessDesignToMachineDesignMapping, AddNewProcessDesignToMachineDesignMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.ServiceInstanceToSignalMapping, AddNewServiceInstanceToSignalMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.ServiceInterfaceEventMapping, AddNewServiceInterfaceEventMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.ServiceInterfaceFieldMapping, AddNewServiceInterfaceFieldMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.ServiceInterfaceMethodMapping, AddNewServiceInterfaceMethodMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.ServiceInterfaceTriggerMapping, AddNewServiceInterfaceTriggerMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.TransformationPropsToServiceInterfaceElementMapping, AddNewTransformationPropsToServiceInterfaceElementMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.FirewallStateSwitchInterface, AddNewFirewallStateSwitchInterface, null);
            AddMenuItem(contextMenuItems, Properties.Resources.SomeipRemoteMulticastConfig, AddNewSomeipRemoteMulticastConfig, null);
            AddMenuItem(contextMenuItems, Properties.Resources.SomeipRemoteUnicastConfig, AddNewSomeipRemoteUnicastConfig, null);
            // CAN XL properties are in this list, not in the CAN submenu of the system template.
            AddMenuItem(contextMenuItems, Properties.Resources.CanXlProps, AddNewCanXlProps, null);
            // The four state management interfaces are consecutive: PHM error, diagnostic trigger,
            // EM error and function group switch notification.
            AddMenuItem(contextMenuItems, Properties.Resources.StateManagementPhmErrorInterface, AddNewStateManagemenPhmErrorInterface, null);
            AddMenuItem(contextMenuItems, Properties.Resources.StateManagementDiagTriggerInterface, AddNewStateManagementDiagTriggerInterface, null);
            AddMenuItem(contextMenuItems, Properties.Resources.StateManagementEmErrorInterface, AddNewStateManagementEmErrorInterface, null);
            AddMenuItem(contextMenuItems, Properties.Resources.StateManagementFunctionGroupSwitchNotificationInterface, AddNewStateManagementFunctionGroupSwitchNotificationInterface, null);
            AddMenuItem(contextMenuItems, Properties.Resources.IdsmContextProviderInterface, AddNewIdsmContextProviderInterface, null);
            AddMenuItem(contextMenuItems, Properties.Resources.IdsmTimestampProviderInterface, AddNewIdsmTimestampProviderInterface, null);
            // The network management port interface is the last adaptive design entry.
            AddMenuItem(contextMenuItems, Properties.Resources.NetworkManagementPortInterface, AddNewNetworkManagementPortInterface, null);
        }

        private void AddAbstractPlatformContextMenuItems(ItemCollection contextMenuItems)
        {
            // The abstract platform list has just two entries: the deferred data type and the
            // application interface.
            AddMenuItem(contextMenuItems, Properties.Resources.ApplicationDeferredDataType, AddNewApplicationDeferredDataType, null);
            AddMenuItem(contextMenuItems, Properties.Resources.ApplicationInterface, AddNewApplicationInterface, null);
        }

        private void AddAdaptiveDeploymentContextMenuItems(ItemCollection contextMenuItems)
        {
            // The adaptive deployment list has 85 flat entries. It starts with the E2E profile
            // configuration set, machine, PHM entries and process entries.
            AddMenuItem(contextMenuItems, Properties.Resources.E2EProfileConfigurationSet, AddNewE2EProfileConfigurationSet, null);
            AddMenuItem(contextMenuItems, Properties.Resources.Machine, AddNewMachine, null);
            AddMenuItem(contextMenuItems, Properties.Resources.PhmContributionToMachineMapping, AddNewPhmContributionToMachineMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.PlatformHealthManagementContribution, AddNewPlatformHealthManagementContribution, null);
            AddMenuItem(contextMenuItems, Properties.Resources.Process, AddNewProcess, null);
            AddMenuItem(contextMenuItems, Properties.Resources.ProcessToMachineMappingSet, AddNewProcessToMachineMappingSet, null);
            // The SOME/IP and user-defined service instances come in provided and required pairs,
            // followed by their machine mappings and interface deployments.
            AddMenuItem(contextMenuItems, Properties.Resources.ProvidedSomeipServiceInstance, AddNewProvidedSomeipServiceInstance, null);
            AddMenuItem(contextMenuItems, Properties.Resources.ProvidedUserDefinedServiceInstance, AddNewProvidedUserDefinedServiceInstance, null);
            AddMenuItem(contextMenuItems, Properties.Resources.RequiredSomeipServiceInstance, AddNewRequiredSomeipServiceInstance, null);
            AddMenuItem(contextMenuItems, Properties.Resources.RequiredUserDefinedServiceInstance, AddNewRequiredUserDefinedServiceInstance, null);
            AddMenuItem(contextMenuItems, Properties.Resources.ServiceInstanceToPortPrototypeMapping, AddNewServiceInstanceToPortPrototypeMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.SomeipServiceInstanceToMachineMapping, AddNewSomeipServiceInstanceToMachineMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.SomeipServiceInterfaceDeployment, AddNewSomeipServiceInterfaceDeployment, null);
            AddMenuItem(contextMenuItems, Properties.Resources.UserDefinedServiceInstanceToMachineMapping, AddNewUserDefinedServiceInstanceToMachineMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.UserDefinedServiceInterfaceDeployment, AddNewUserDefinedServiceInterfaceDeployment, null);
            // The four DDS service instance and deployment entries are consecutive; the other DDS
            // entries follow further down.
            AddMenuItem(contextMenuItems, Properties.Resources.DdsProvidedServiceInstance, AddNewDdsProvidedServiceInstance, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DdsRequiredServiceInstance, AddNewDdsRequiredServiceInstance, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DdsServiceInstanceToMachineMapping, AddNewDdsServiceInstanceToMachineMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DdsServiceInterfaceDeployment, AddNewDdsServiceInterfaceDeployment, null);
            // The four SOME/IP service discovery timing and instance configurations are here,
            // client first, then server.
            AddMenuItem(contextMenuItems, Properties.Resources.SomeipSdClientEventGroupTimingConfig, AddNewSomeipSdClientEventGroupTimingConfig, null);
            AddMenuItem(contextMenuItems, Properties.Resources.SomeipSdClientServiceInstanceConfig, AddNewSomeipSdClientServiceInstanceConfig, null);
            AddMenuItem(contextMenuItems, Properties.Resources.SomeipSdServerEventGroupTimingConfig, AddNewSomeipSdServerEventGroupTimingConfig, null);
            AddMenuItem(contextMenuItems, Properties.Resources.SomeipSdServerServiceInstanceConfig, AddNewSomeipSdServerServiceInstanceConfig, null);
            AddMenuItem(contextMenuItems, Properties.Resources.TimeSyncPortPrototypeToTimeBaseMapping, AddNewTimeSyncPortPrototypeToTimeBaseMapping, null);
            // The deployed com grants are here; the matching grant designs are in the adaptive
            // design list. The trigger grant is separate and sits near the end of this list.
            AddMenuItem(contextMenuItems, Properties.Resources.ComEventGrant, AddNewComEventGrant, null);
            AddMenuItem(contextMenuItems, Properties.Resources.ComFieldGrant, AddNewComFieldGrant, null);
            AddMenuItem(contextMenuItems, Properties.Resources.ComMethodGrant, AddNewComMethodGrant, null);
            AddMenuItem(contextMenuItems, Properties.Resources.ComOfferServiceGrant, AddNewComOfferServiceGrant, null);
            AddMenuItem(contextMenuItems, Properties.Resources.EthernetRawDataStreamGrant, AddNewEthernetRawDataStreamGrant, null);
            AddMenuItem(contextMenuItems, Properties.Resources.RawDataStreamDeployment, AddNewRawDataStreamDeployment, null);
            AddMenuItem(contextMenuItems, Properties.Resources.VehiclePackage, AddNewVehiclePackage, null);
            // Six mappings to crypto key slots, certificates and providers run from here.
            AddMenuItem(contextMenuItems, Properties.Resources.ComCertificateToCryptoCertificateMapping, AddNewComCertificateToCryptoCertificateMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.ComKeyToCryptoKeySlotMapping, AddNewComKeyToCryptoKeySlotMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.ComSecOcToCryptoKeySlotMapping, AddNewComSecOcToCryptoKeySlotMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.CryptoCertificateToPortPrototypeMapping, AddNewCryptoCertificateToPortPrototypeMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.CryptoKeySlotToPortPrototypeMapping, AddNewCryptoKeySlotToPortPrototypeMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.CryptoProviderToPortPrototypeMapping, AddNewCryptoProviderToPortPrototypeMapping, null);
            // The executable, machine and service timing entries are in this list, not in the
            // timing submenu of the system template.
            AddMenuItem(contextMenuItems, Properties.Resources.ExecutableTiming, AddNewExecutableTiming, null);
            AddMenuItem(contextMenuItems, Properties.Resources.FunctionGroupSet, AddNewFunctionGroupSet, null);
            AddMenuItem(contextMenuItems, Properties.Resources.MachineTiming, AddNewMachineTiming, null);
            // The persistency entries run from here: key slot mappings, file and key-value
            // storages, and port prototype mappings.
            AddMenuItem(contextMenuItems, Properties.Resources.PersistencyDeploymentElementToCryptoKeySlotMapping, AddNewPersistencyDeploymentElementToCryptoKeySlotMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.PersistencyDeploymentToCryptoKeySlotMapping, AddNewPersistencyDeploymentToCryptoKeySlotMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.PersistencyFileStorage, AddNewPersistencyFileStorage, null);
            AddMenuItem(contextMenuItems, Properties.Resources.PersistencyKeyValueStorage, AddNewPersistencyKeyValueStorage, null);
            AddMenuItem(contextMenuItems, Properties.Resources.PersistencyPortPrototypeToFileStorageMapping, AddNewPersistencyPortPrototypeToFileStorageMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.PersistencyPortPrototypeToKeyValueStorageMapping, AddNewPersistencyPortPrototypeToKeyValueStorageMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.PlatformModuleEthernetEndpointConfiguration, AddNewPlatformModuleEthernetEndpointConfiguration, null);
            AddMenuItem(contextMenuItems, Properties.Resources.ProcessExecutionError, AddNewProcessExecutionError, null);
            AddMenuItem(contextMenuItems, Properties.Resources.RecoveryNotificationToPPortPrototypeMapping, AddNewRecoveryNotificationToPPortPrototypeMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.SecurityEventMapping, AddNewSecurityEventMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.ServiceTiming, AddNewServiceTiming, null);
            AddMenuItem(contextMenuItems, Properties.Resources.TDCpSoftwareClusterMappingSet, AddNewTDCpSoftwareClusterMappingSet, null);
            AddMenuItem(contextMenuItems, Properties.Resources.TimeBaseProviderToPersistencyMapping, AddNewTimeBaseProviderToPersistencyMapping, null);
            // The DDS security entries begin here; the DDS CP configuration comes later in the
            // list.
            AddMenuItem(contextMenuItems, Properties.Resources.DdsSecureComProps, AddNewDdsSecureComProps, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DdsSecureGovernance, AddNewDdsSecureGovernance, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DdsTopicAccessRule, AddNewDdsTopicAccessRule, null);
            // The five DLT entries are consecutive: application to process mapping, context, ECU,
            // log sink and log sink mapping.
            AddMenuItem(contextMenuItems, Properties.Resources.DltApplicationToProcessMapping, AddNewDltApplicationToProcessMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DltContext, AddNewDltContext, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DltEcu, AddNewDltEcu, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DltLogSink, AddNewDltLogSink, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DltLogSinkToPortPrototypeMapping, AddNewDltLogSinkToPortPrototypeMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.EthernetRawDataStreamClientMapping, AddNewEthernetRawDataStreamClientMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.EthernetRawDataStreamServerMapping, AddNewEthernetRawDataStreamServerMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.LogAndTraceMessageCollectionSet, AddNewLogAndTraceMessageCollectionSet, null);
            AddMenuItem(contextMenuItems, Properties.Resources.NmHandleToFunctionGroupStateMapping, AddNewNmHandleToFunctionGroupStateMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.PersistencyDeploymentToDltLogSinkMapping, AddNewPersistencyDeploymentToDltLogSinkMapping, null);
            // The SecOC and TLS secure com properties are split by the startup configuration.
            AddMenuItem(contextMenuItems, Properties.Resources.SecOcSecureComProps, AddNewSecOcSecureComProps, null);
            AddMenuItem(contextMenuItems, Properties.Resources.StartupConfig, AddNewStartupConfig, null);
            AddMenuItem(contextMenuItems, Properties.Resources.TlsSecureComProps, AddNewTlsSecureComProps, null);
            AddMenuItem(contextMenuItems, Properties.Resources.AdaptiveFirewallToPortPrototypeMapping, AddNewAdaptiveFirewallToPortPrototypeMapping, null);
            // The firewall rule and the state-dependent firewall are not next to each other; the
            // recovery notification and other entries sit between them.
            AddMenuItem(contextMenuItems, Properties.Resources.FirewallRule, AddNewFirewallRule, null);
            AddMenuItem(contextMenuItems, Properties.Resources.FunctionalClusterInteractsWithPersistencyDeploymentMapping, AddNewFunctionalClusterInteractsWithPersistencyDeploymentMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.LTMessageCollectionToPortPrototypeMapping, AddNewLTMessageCollectionToPortPrototypeMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.RecoveryNotification, AddNewRecoveryNotification, null);
            AddMenuItem(contextMenuItems, Properties.Resources.SoftwareClusterDiagnosticDeploymentProps, AddNewSoftwareClusterDiagnosticDeploymentProps, null);
            AddMenuItem(contextMenuItems, Properties.Resources.StateDependentFirewall, AddNewStateDependentFirewall, null);
            AddMenuItem(contextMenuItems, Properties.Resources.UcmToTimeBaseResourceMapping, AddNewUcmToTimeBaseResourceMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.ComTriggerGrant, AddNewComTriggerGrant, null);
            AddMenuItem(contextMenuItems, Properties.Resources.DdsCpConfig, AddNewDdsCpConfig, null);
            // This security event mapping is here, apart from the security event submenu of the
            // system template.
            AddMenuItem(contextMenuItems, Properties.Resources.FunctionalClusterToSecurityEventDefinitionMapping, AddNewFunctionalClusterToSecurityEventDefinitionMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.IdsmContextProviderMapping, AddNewIdsmContextProviderMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.IdsmTimestampProviderMapping, AddNewIdsmTimestampProviderMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.NetworkHandlePortMapping, AddNewNetworkHandlePortMapping, null);
            AddMenuItem(contextMenuItems, Properties.Resources.NmInteractsWithSmMapping, AddNewNmInteractsWithSmMapping, null);
            // This is the last adaptive deployment entry; the list holds 85 entries.
            AddMenuItem(contextMenuItems, Properties.Resources.SmInteractsWithNmMapping, AddNewSmInteractsWithNmMapping, null);
        }

        #endregion
    }
    #endregion
}
