/*
 * Builds the RawMessage objects the ArView component reports. Each uses the "ArView" category, the
 * fixed values 93 and 500, a per-message number, a severity and a dialog button format. Messages
 * without parameters come straight from RawMessage.CreateMessage; the rest go through a private
 * Create method and a public wrapper that appends parameters. Text parameters are added as
 * ParameterLinkItem entries, while model elements are added as entity links labelled with a
 * display text from ElementNameHelper.
 */
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Core.Enumerations;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;

namespace torneTec.SystemDesk.Components.ARView.Messages
{
    /// <summary>
    /// All members are static, so the class is used without an instance.
    /// </summary>
    internal class ArViewMessages
    {
        private static RawMessage CreateImplementationAlreadyMappedMessage()
        {
            // Message number 1 has error severity and an OkNo format, so the dialog offers two
            // answers rather than a single acknowledgement.
            return RawMessage.CreateMessage("ArView", 93, 500, 1, Severity.error, DialogFormat.OkNo);
        }

        /// <summary>
        /// Appends three text parameters, each with LinkType.None and a null third argument, in the
        /// order implementation, current behavior, new behavior.
        /// </summary>
        internal static RawMessage ImplementationAlreadyMappedMessage(string implementation, string behaviorCurrent, string behaviorNew)
        {
            RawMessage rawMessage = CreateImplementationAlreadyMappedMessage();
            rawMessage.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, implementation, null));
            rawMessage.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, behaviorCurrent, null));
            rawMessage.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, behaviorNew, null));
            return rawMessage;
        }

        internal static RawMessage RemoveArFileMessage()
        {
            // Number 2 uses OkCancel, the only Cancel format in this class.
            return RawMessage.CreateMessage("ArView", 93, 500, 2, Severity.error, DialogFormat.OkCancel);
        }

        internal static RawMessage ElementHasBeenDeletedMessage()
        {
            // Number 4; number 3 is not created in this class.
            return RawMessage.CreateMessage("ArView", 93, 500, 4, Severity.error, DialogFormat.Ok);
        }

        /// <summary>
        /// The Obsolete attribute makes each call site produce a compiler warning with this text.
        /// The plural NamesNotUniqueMessage uses number 6.
        /// </summary>
        [System.Obsolete("message state is set to obsolete")]
        internal static RawMessage NameNotUniqueMessage()
        {
            return RawMessage.CreateMessage("ArView", 93, 500, 5, Severity.error, DialogFormat.Ok);
        }

        internal static RawMessage NamesNotUniqueMessage()
        {
            return RawMessage.CreateMessage("ArView", 93, 500, 6, Severity.error, DialogFormat.Ok);
        }

        private static RawMessage CreateGenericErrorMessage()
        {
            // Number 7 has veryDangerous severity, as does number 8; the other messages here use
            // error, dangerous or question.
            return RawMessage.CreateMessage("ArView", 93, 500, 7, Severity.veryDangerous, DialogFormat.Ok);
        }

        internal static RawMessage GenericErrorMessage(string ErrorMessage)
        {
            RawMessage rawMessage = CreateGenericErrorMessage();
            // The free error text becomes the only parameter. The string is passed to
            // ParameterLinkItem.Create without any check here.
            rawMessage.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, ErrorMessage, null));
            return rawMessage;
        }

        private static RawMessage CreateFileDoesNotExistMessage()
        {
            return RawMessage.CreateMessage("ArView", 93, 500, 8, Severity.veryDangerous, DialogFormat.Ok);
        }

        internal static RawMessage FileDoesNotExistMessage(string filePath)
        {
            RawMessage rawMessage = CreateFileDoesNotExistMessage();
            // The path is added with LinkType.URL, the only URL link in this class, whereas
            // NoAssignedElementsToFileMessage adds its path with LinkType.None.
            rawMessage.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.URL, filePath, null));
            return rawMessage;
        }

        private static RawMessage CreateEcuConfigNotVisibleMessage()
        {
            return RawMessage.CreateMessage("ArView", 93, 500, 9, Severity.dangerous, DialogFormat.Ok);
        }

        internal static RawMessage EcuConfigNotVisibleMessage(string elementName)
        {
            RawMessage rawMessage = CreateEcuConfigNotVisibleMessage();
            rawMessage.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, elementName, null));
            return rawMessage;
        }

        private static RawMessage CreateDataTypeMappingPopulationMessage()
        {
            // DialogFormat.None is shared with numbers 13 and 14; the other messages use Ok, OkNo
            // or OkCancel.
            return RawMessage.CreateMessage("ArView", 93, 500, 10, Severity.dangerous, DialogFormat.None);
        }

        internal static RawMessage DataTypeMappingPopulationMessage(IIdentifiable composition)
        {
            RawMessage rawMessage = CreateDataTypeMappingPopulationMessage();
            // GetMessageInfos fills both displayText and typeText, but only displayText is used,
            // as the label of the entity link to the composition itself. The composition, root and
            // file messages below follow the same pattern.
            ElementNameHelper.GetMessageInfos(composition, out string displayText, out string typeText);
            rawMessage.AddParameter(LinkType.Entity, composition, displayText);
            return rawMessage;
        }

        internal static RawMessage ElementCannotBeLocatedMessage()
        {
            return RawMessage.CreateMessage("ArView", 93, 500, 11, Severity.dangerous, DialogFormat.Ok);
        }

        private static RawMessage CreateCompositionIsCircularMessage()
        {
            return RawMessage.CreateMessage("ArView", 93, 500, 12, Severity.dangerous, DialogFormat.Ok);
        }

        internal static RawMessage CompositionIsCircularMessage(IIdentifiable composition)
        {
            RawMessage rawMessage = CreateCompositionIsCircularMessage();
            ElementNameHelper.GetMessageInfos(composition, out string displayText, out string typeText);
            rawMessage.AddParameter(LinkType.Entity, composition, displayText);
            return rawMessage;
        }

        private static RawMessage CreateComSpecPopulationMessage()
        {
            return RawMessage.CreateMessage("ArView", 93, 500, 13, Severity.dangerous, DialogFormat.None);
        }

        /// <summary>
        /// Accepts an IBaseElement, unlike the IIdentifiable parameter of
        /// DataTypeMappingPopulationMessage, and labels it the same way.
        /// </summary>
        internal static RawMessage ComSpecPopulationMessage(IBaseElement composition)
        {
            RawMessage rawMessage = CreateComSpecPopulationMessage();
            ElementNameHelper.GetMessageInfos(composition, out string displayText, out string typeText);
            rawMessage.AddParameter(LinkType.Entity, composition, displayText);
            return rawMessage;
        }

        private static RawMessage CreateNoComSpecsPropagatedMessage()
        {
            return RawMessage.CreateMessage("ArView", 93, 500, 14, Severity.dangerous, DialogFormat.None);
        }

        internal static RawMessage NoComSpecsPropagatedMessage(IBaseElement composition)
        {
            RawMessage rawMessage = CreateNoComSpecsPropagatedMessage();
            ElementNameHelper.GetMessageInfos(composition, out string displayText, out string typeText);
            rawMessage.AddParameter(LinkType.Entity, composition, displayText);
            return rawMessage;
        }

        internal static RawMessage OpenCreateVEcuWizardFromParameterComponentMessage()
        {
            return RawMessage.CreateMessage("ArView", 93, 500, 15, Severity.dangerous, DialogFormat.Ok);
        }

        internal static RawMessage InterfaceAlreadyAssignedQuestionMessage()
        {
            // Number 16 is the only message with question severity, and its OkNo format gives the
            // caller two answers.
            return RawMessage.CreateMessage("ArView", 93, 500, 16, Severity.question, DialogFormat.OkNo);
        }

        private static RawMessage CreatePortConnectorCompositionIsCircularMessage()
        {
            // Numbers jump from 16 to 21; numbers 17 to 20 are not created in this class.
            return RawMessage.CreateMessage("ArView", 93, 500, 21, Severity.dangerous, DialogFormat.Ok);
        }

        internal static RawMessage PortConnectorCompositionIsCircularMessage(IIdentifiable composition)
        {
            RawMessage rawMessage = CreatePortConnectorCompositionIsCircularMessage();
            ElementNameHelper.GetMessageInfos(composition, out string displayText, out string typeText);
            rawMessage.AddParameter(LinkType.Entity, composition, displayText);
            return rawMessage;
        }

        internal static RawMessage NoAssignedElementsMessage()
        {
            return RawMessage.CreateMessage("ArView", 93, 500, 22, Severity.dangerous, DialogFormat.Ok);
        }

        private static RawMessage CreateNoAssignedElementsInRootMessage()
        {
            return RawMessage.CreateMessage("ArView", 93, 500, 23, Severity.dangerous, DialogFormat.Ok);
        }

        internal static RawMessage NoAssignedElementsInRootMessage(IBaseElement autosarProjectFileRoot)
        {
            RawMessage rawMessage = CreateNoAssignedElementsInRootMessage();
            ElementNameHelper.GetMessageInfos(autosarProjectFileRoot, out string displayText, out string typeText);
            // The project file root is added as an entity link in the same way as the composition
            // messages.
            rawMessage.AddParameter(LinkType.Entity, autosarProjectFileRoot, displayText);
            return rawMessage;
        }

        private static RawMessage CreateNoAssignedElementsToFileMessage()
        {
            return RawMessage.CreateMessage("ArView", 93, 500, 24, Severity.dangerous, DialogFormat.Ok);
        }

        internal static RawMessage NoAssignedElementsToFileMessage(string autosarProjectFilePath)
        {
            RawMessage rawMessage = CreateNoAssignedElementsToFileMessage();
            // The file path is plain text here (LinkType.None), unlike the URL link in
            // FileDoesNotExistMessage.
            rawMessage.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, autosarProjectFilePath, null));
            return rawMessage;
        }

        internal static RawMessage NoAssignedElementsInSelectedFilesMessage()
        {
            return RawMessage.CreateMessage("ArView", 93, 500, 25, Severity.dangerous, DialogFormat.Ok);
        }

        private static RawMessage CreateGenericInfoMessage()
        {
            // Number 26 uses dangerous severity, not the veryDangerous of the generic error
            // message, number 7.
            return RawMessage.CreateMessage("ArView", 93, 500, 26, Severity.dangerous, DialogFormat.Ok);
        }

        internal static RawMessage GenericInfoMessage(string InfoMessage)
        {
            RawMessage rawMessage = CreateGenericInfoMessage();
            rawMessage.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, InfoMessage, null));
            return rawMessage;
        }

        private static RawMessage CreateExecutableAlreadyMappedMessage()
        {
            return RawMessage.CreateMessage("ArView", 93, 500, 27, Severity.error, DialogFormat.OkNo);
        }

        /// <summary>
        /// Has the same three-parameter shape as ImplementationAlreadyMappedMessage, with error
        /// severity and OkNo (number 27). The parameters are added in the order executable, current
        /// application type, new application type.
        /// </summary>
        internal static RawMessage ExecutableAlreadyMappedMessage(string executable, string applicationTypeCurrent, string applicationTypeNew)
        {
            RawMessage rawMessage = CreateExecutableAlreadyMappedMessage();
            rawMessage.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, executable, null));
            rawMessage.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, applicationTypeCurrent, null));
            rawMessage.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, applicationTypeNew, null));
            return rawMessage;
        }
    }
}
