using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.Extensions.EntityFoundation.EntityFoundation.Core;
using torneTec.SystemDesk.GuiFoundation.Helper;

namespace torneTec.SystemDesk.Components.ARView.RefInfo;

/// <summary>
/// View model for one entity displayed in the RefInfo panel.
/// </summary>
internal sealed class RefInfoElementViewModel : IDisposable, INotifyPropertyChanged
{
    // To be used in creation of navigation commands
    private IReferrable Entity { get; set; }

    #region Public Properties

    public bool IsEmpty { get; private set; }

    /// <summary>
    /// Entity navigator object.
    /// </summary>
    public IEntityNavigator EntityNavigator { get; private set; }

    /// <summary>
    /// Entity image.
    /// </summary>
    public ImageSource ElementImage { get; private set; }

    /// <summary>
    /// Entity name.
    /// </summary>
    public string ElementName { get; private set; }

    /// <summary>
    /// Entity's AUTOSAR type.
    /// </summary>
    public string ElementType { get; private set; }

    /// <summary>
    /// Entity's role. E.g. a Port or SenderReceiverCompositionTypeDesign part in SenderReceiverToSignalMapping.
    /// </summary>
    public string ElementRole { get; private set; }

    /// <summary>
    /// Entity's child's name. E.g. the targeted element name in roles of SenderReceiverToSignalMapping.
    /// </summary>
    public string ElementChild { get; private set; }

    /// <summary>
    /// Entity's child's AUTOSAR type. E.g. the targeted element type in roles of SenderReceiverToSignalMapping.
    /// </summary>
    public string ElementChildType { get; private set; }

    /// <summary>
    /// Entity's child's path entity object. E.g. the targeted element in roles of SenderReceiverToSignalMapping.
    /// </summary>
    public ElementPath ElementChildPathObj { get; private set; }

    /// <summary>
    /// Entity's execution path in case of non-AUTOSAR entity, empty string otherwise.
    /// </summary>
    public string ElementPath { get; private set; }

    /// <summary>
    /// Entity's (or container's) AUTOSAR path in case of AUTOSAR entity.
    /// </summary>
    public string ElementAutosarPath { get; private set; }

    public Visibility IsRoleVisible { get; private set; }

    public Visibility IsIncomingChildVisible { get; private set; }

    public Visibility IsOutgoingChildVisible { get; private set; }

    public RelayCommand ElementLinkCommand { get; private set; }
    public RelayCommand ElementLinkRightClickCommand { get; private set; }
    public string ElementLinkToolTip { get; private set; }

    #endregion
    #region Construction and Destruction
    /// <summary>
    /// Placeholder row with no entity, shown as "None". Role and child stay hidden, and the link
    /// command still gets a null entity.
    /// </summary>
    internal RefInfoElementViewModel(IEntityNavigator entityNavigator)
    {
        ElementName = "None";
        IsEmpty = true;
        EntityNavigator = entityNavigator;
        IsIncomingChildVisible = IsOutgoingChildVisible = IsRoleVisible = Visibility.Collapsed;
        // One instance serves both left and right click, so Dispose may reach the same command
        // twice through the two properties.
        ElementLinkCommand = ElementLinkRightClickCommand = new OpenLinkContextMenuCommand(null, entityNavigator);
    }

    /// <summary>
    /// Maps the reference onto the full constructor: PropertyName becomes the role, Path the child
    /// name and LinkedPath the child path.
    /// </summary>
    internal RefInfoElementViewModel(ElementReference elementRef, IEntityNavigator entityNavigator, bool incoming = false)
        : this(elementRef.Element, elementRef.PropertyName, elementRef.Path, elementRef.LinkedPath, incoming, entityNavigator)
    { }

    internal RefInfoElementViewModel(IReferrable entity, string role, string child, ElementPath childPathObj, bool incoming, IEntityNavigator entityNavigator)
    {
        DoAssert.IfArgumentNull(entity, nameof(entity));
        Entity = entity;
        IsEmpty = false;
        EntityNavigator = entityNavigator;

        // Name and path for display
        ElementNameHelper.GetMessageInfos(entity, out var name, out var path);

        ElementName = name;
        ElementType = entity.AutosarType;
        // The same path is kept twice, in parentheses for display and bare for the AUTOSAR path
        // column.
        ElementPath = "(" + path + ")";
        ElementAutosarPath = path;
        ElementImage = entity.ActualWpfImage.Source;

        ElementRole = role;
        ElementChild = child;
        // The child type comes from the last ElementPathEntity in the path. It is empty when there
        // is no path, no such entry, or the entity is not an IARObject.
        ElementChildType = (childPathObj?.OfType<ElementPathEntity>().LastOrDefault()?.Entity as IARObject)?.AutosarType ?? "";
        ElementChildPathObj = childPathObj;

        ElementLinkCommand = ElementLinkRightClickCommand = new OpenLinkContextMenuCommand(Entity, entityNavigator);
        ElementLinkToolTip = Helper.CreateEntityToolTip(entity, true); // Temporary solution

        // Role and child rows appear only for non-empty strings. For a child, exactly one of the
        // incoming and outgoing rows is visible, chosen by the direction.
        IsRoleVisible = string.IsNullOrEmpty(role) ? Visibility.Collapsed : Visibility.Visible;
        if (string.IsNullOrEmpty(child))
            IsIncomingChildVisible = IsOutgoingChildVisible = Visibility.Collapsed;
        else
            if (incoming)
            {
                IsIncomingChildVisible = Visibility.Visible;
                IsOutgoingChildVisible = Visibility.Collapsed;
            }
            else
            {
                IsIncomingChildVisible = Visibility.Collapsed;
                IsOutgoingChildVisible = Visibility.Visible;
            }

    }
    #endregion
    #region Data notification

    public event PropertyChangedEventHandler PropertyChanged;

    private void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
    #endregion
    #region IDisposable member

    /// <summary>
    /// The path is cleared and announced before the other references are dropped, so bindings let
    /// go of it. The commands are disposed, then nulled, so a second Dispose skips them.
    /// </summary>
    public void Dispose()
    {
        ElementChildPathObj = null;
        OnPropertyChanged(nameof(ElementChildPathObj));

        EntityNavigator = null;
        Entity = null;

        ElementLinkCommand?.Dispose();
        ElementLinkCommand = null;
        ElementLinkRightClickCommand?.Dispose();
        ElementLinkRightClickCommand = null;
    }
    #endregion
}
