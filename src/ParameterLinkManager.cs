/*
 * Turns entity links in submitted messages into context menu items and tooltips. Both interface
 * methods parse linkInfo into key-value pairs, take the "guid" value and resolve it in the active
 * project, returning early on any failed step. Each created menu item carries the entity in its
 * Tag. The click handlers read it back from the sender to locate the entity in another view or
 * open its properties dialog.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using torneTec.SystemDesk.Components.ARView.Messages;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Core.Adaptors;
using torneTec.SystemDesk.Core.Contracts;
using torneTec.SystemDesk.Core.Contracts.Messages;
using torneTec.SystemDesk.Core.MessageHelper;
using torneTec.SystemDesk.Components.ARView.Properties;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AdaptivePlatform.Deployment.Machine;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.EntityFoundation;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.EntityFoundation.EntityDescriptors;
using torneTec.SystemDesk.Core.Enumerations;
using System.Linq;


namespace torneTec.SystemDesk.Components.ARView
{
    internal sealed class ParameterLinkManager : IParameterLinkViewer
    {
        #region Properties

        internal GuiFoundation.Controls.TreeListControl.IViewModel ViewModel
        {
            private get;
            set;
        }

        /// <summary>
        /// Used by ShowProperties_Click; while null, AddContextMenuItems adds no properties item.
        /// </summary>
        internal IDialogManager DialogManager
        {
            get;
            set;
        }

        #endregion

        #region Methods

        private void LocateInArView_Click(object sender, EventArgs e)
        {
            // If the Tag is not an IBaseElement, the cast yields null and null is passed on.
            IBaseElement entity = ((MenuItem)sender).Tag as IBaseElement;
            ARViewComponent.ARViewPart.Locate(entity, false);
        }

        private void LocateInEcuCMgr_Click(object sender, EventArgs e)
        {
            IBaseElement entity = ((MenuItem)sender).Tag as IBaseElement;
            EcuConfigurationManagerComponentAccess.EcuCView.LocateForMessageLink(entity);
        }

        private void LocateInMcm_Click(object sender, RoutedEventArgs e)
        {
            IBaseElement entity = ((MenuItem)sender).Tag as IBaseElement;
            MachineConfigurationManagerComponentAccess.MachineConfigurationManager.LocateForMessageLink(entity);
        }

        private void LocateInMfe_Click(object sender, RoutedEventArgs e)
        {
            IBaseElement entity = ((MenuItem)sender).Tag as IBaseElement;
            AutosarSerializerComponentAccess.AutosarSerializer.LocateInAutosarProjectFiles(entity, false);
        }

        private void OpenInReferenceBrowser_Click(object sender, RoutedEventArgs e)
        {
            IBaseElement entity = ((MenuItem)sender).Tag as IBaseElement;
            ARViewComponent.ARViewPart.ShowReferenceInformation(entity);
        }

        private void ShowProperties_Click(object sender, EventArgs e)
        {
            IBaseElement element = ((MenuItem)sender).Tag as IBaseElement;
            IARObject arObject = element as IARObject;
            // For an element inside an ECU configuration, that configuration is passed as the
            // second dialog argument. A non-IARObject element makes arObject null, so the
            // null-conditional falls through to the else branch.
            if (arObject?.RootAutosar is IEcuConfiguration)
            {
                this.DialogManager.ShowDialog(element, (IBaseElement)arObject.RootAutosar, null);
            }
            else
            {
                this.DialogManager.ShowDialog(element, null, null);
            }
        }

        #endregion

        #region IParameterLinkViewer Members

        /// <summary>
        /// Returns false when the link cannot be resolved to a lookup: no parsed pairs, no guid, an
        /// invalid guid, or no active project. Once the lookup has run it returns true, even if no
        /// entity was found.
        /// </summary>
        public bool AddContextMenuItems(SubmittedMessageAdapter message, string linkInfo, ContextMenu contextMenuStrip)
        {
            IDictionary<string, string> linkObjects = LinkType.Entity.GetParameterLinkObjects(linkInfo);

            // A null or guid-less parse result means the link is not an entity link this viewer
            // handles.
            if (linkObjects == null || !linkObjects.ContainsKey("guid"))
            {
                return false;
            }

            string guidstring = linkObjects["guid"];

            Guid guid;
            // Guid.TryParse also rejects malformed strings, so only a well-formed guid reaches the
            // project lookup.
            if (string.IsNullOrEmpty(guidstring) || !Guid.TryParse(guidstring, out guid))
            {
                return false;
            }

            if (ProjectManagerComponentAccess.ProjectManager.ActiveProject == null)
            {
                return false;
            }

            IBaseElement entity = ProjectManagerComponentAccess.ProjectManager.ActiveProject.GetObject(guid);

            // An unknown guid shows an error message and adds no items, yet still returns true.
            if (entity == null)
            {
                ArViewMessages.ElementCannotBeLocatedMessage().Submit().Display();
                return true;
            }

            IARObject arObject = entity as IARObject;

            // True for an ECU configuration itself or any object whose root is one. For example, a
            // value inside an ECU configuration qualifies, while an ordinary package element does
            // not.
            bool hideEcucValuesInArView = (entity is IEcuConfiguration
                                         || arObject?.RootAutosar is IEcuConfiguration);

            // AR files get no AR view locate item.
            if (!(entity is IARFile))
            {
                var locateInArVMenuItem = new MenuItem() { Header = Resources.LocateInArView, Tag = entity };
                locateInArVMenuItem.Click += LocateInArView_Click;
                contextMenuStrip.Items.Add(locateInArVMenuItem);

                // When ECU configurations are hidden from the project manager, the item is still
                // added but disabled rather than removed.
                if (hideEcucValuesInArView &&
                    !EcuConfigurationManagerComponentAccess.EcuConfigurationManager.ShowEcuConfigurationsInProjectManager)
                {
                    locateInArVMenuItem.IsEnabled = false;
                }
            }

            if (hideEcucValuesInArView)
            {
                var locateInEcucMenuItem = new MenuItem() { Header = Resources.LocateInEcuCMgr, Tag = entity };
                locateInEcucMenuItem.Click += LocateInEcuCMgr_Click;
                contextMenuStrip.Items.Add(locateInEcucMenuItem);
            }

            // Only machines and process-to-machine mappings can be located in the machine
            // configuration manager.
            if (entity is IMachine || entity is IProcessToMachineMapping)
            {
                MenuItem locateMCMMenuItem = new MenuItem() { Header = Resources.LocateInMachineConfigMgr, Tag = entity };
                locateMCMMenuItem.Click += this.LocateInMcm_Click;
                contextMenuStrip.Items.Add(locateMCMMenuItem);
            }

            ISplittable splitable = entity as ISplittable;
            // A splittable entity qualifies only when IsSplitable is true; project files always
            // qualify.
            if ((splitable is not null && splitable.IsSplitable) || entity is IAutosarProjectFile)
            {
                MenuItem locateAutosarProjectFileMenuItem = new MenuItem() { Header = Resources.LocateInAutosarProjectFileExplorer, Tag = entity };
                locateAutosarProjectFileMenuItem.Click += this.LocateInMfe_Click;
                contextMenuStrip.Items.Add(locateAutosarProjectFileMenuItem);
            }

            if (entity is IReferrable)
            {
                MenuItem openReferenceBrowserMenuItem = new MenuItem() { Header = Resources.OpenInReferenceBrowser, Tag = entity };
                openReferenceBrowserMenuItem.Click += this.OpenInReferenceBrowser_Click;

                contextMenuStrip.Items.Add(openReferenceBrowserMenuItem);
            }

            // The properties item needs a dialog manager, at least one visible descriptor, and an
            // entity that is not the project itself.
            if (this.DialogManager != null && entity.VisibleDescriptors.Any() && !(entity is IProject))
            {
                IAutosarProjectFile projectFile = entity as IAutosarProjectFile;

                // The properties of the default file are the same as the properties
                // of the AUTOSAR package, so we suppress the default file for
                // better usability.
                if (projectFile == null || !projectFile.IsDefaultFile)
                {
                    var propMenuItem = new MenuItem() { Header = Resources.PropertiesWinForms, Tag = entity };
                    propMenuItem.Click += this.ShowProperties_Click;
                    contextMenuStrip.Items.Add(propMenuItem);
                }
            }

            return true;
        }

        /// <summary>
        /// Returns null at each step that fails. Otherwise returns "Path: " followed by the path
        /// reported by GetMessageInfos.
        /// </summary>
        public string GetToolTipText(string linkInfo)
        {
            IDictionary<string, string> linkObjects = LinkType.Entity.GetParameterLinkObjects(linkInfo);

            if (linkObjects == null || !linkObjects.ContainsKey("guid"))
            {
                return null;
            }

            string guidstring = linkObjects["guid"];

            Guid guid;
            if (string.IsNullOrEmpty(guidstring) || !Guid.TryParse(guidstring, out guid))
            {
                return null;
            }

            if (ProjectManagerComponentAccess.ProjectManager.ActiveProject == null)
            {
                return null;
            }

            IBaseElement entity = ProjectManagerComponentAccess.ProjectManager.ActiveProject.GetObject(guid);

            if (entity == null)
            {
                return null;
            }

            // The first out value is discarded; only the path is used.
            entity.GetMessageInfos(out string _, out string path);

            return $"Path: {path}";
        }

        #endregion

        private static List<string> ecucTypes = new List<string>() { nameof(IEcucModuleConfigurationValues), nameof(ISwComponentPrototype), nameof(ISwComponentType) };
    }
}
