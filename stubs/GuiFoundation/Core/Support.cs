// Stand-in for smaller parts of the host application's API: data-update scopes, window styles,
// exceptions, path checks, clone protocols, undo tracking, the pool search and the extra menus.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Grid;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;

namespace torneTec.SystemDesk.Core
{
  /// <summary>Holds back the updates of a grid while it is open.</summary>
  public sealed class BeginEndDataUpdateMonitor : IDisposable
  {
    private readonly DataControlBase control;

    public BeginEndDataUpdateMonitor(DataControlBase control)
    {
      this.control = control;
      control.BeginDataUpdate();
    }

    public void Dispose() { control.EndDataUpdate(); }
  }

  /// <summary>Window styles of a window handle; there are no native windows here, so styles are kept per handle.</summary>
  public static class PInvokeHelper
  {
    private static readonly Dictionary<IntPtr, int> styles = new Dictionary<IntPtr, int>();

    public static IntPtr GetWindowLongPtr(IntPtr hwnd, int index) { return new IntPtr(styles.TryGetValue(hwnd, out int style) ? style : 0); }

    public static int SetWindowLong(IntPtr hwnd, int index, int value)
    {
      int old = GetWindowLongPtr(hwnd, index).ToInt32();
      styles[hwnd] = value;
      return old;
    }
  }

  public static class ElementCheckResultHelper
  {
    /// <summary>An absolute AUTOSAR path starts with '/' and has no empty step.</summary>
    public static ElementCheckResult CheckAbsoluteAUTOSARPath(string path)
    {
      bool valid = !string.IsNullOrEmpty(path) && path.StartsWith("/") && path.Length > 1 && !path.Substring(1).Split('/').Any(string.IsNullOrEmpty);
      return valid ? ElementCheckResult.Empty : new ElementCheckResult(RawMessage.CreateMessage("Core", 0, 0, 0, Severity.error, DialogFormat.Ok));
    }
  }

  /// <summary>Records what a deep copy has copied.</summary>
  public interface ICloneProtocol
  {
    IDictionary<IBaseElement, IBaseElement> Copies { get; }
  }

  public interface ICloneableEntity
  {
    T DeepCopy<T>(ref ICloneProtocol protocol) where T : class, IBaseElement;
  }
}

namespace torneTec.SystemDesk.Core.UndoRedo
{
  /// <summary>The host's undo history; there is none here, so a scope that keeps changes out of it does nothing.</summary>
  public static class UndoRedoManager
  {
    public static IDisposable IgnoreUndoRedoTracking() { return new IgnoreScope(); }

    private sealed class IgnoreScope : IDisposable
    {
      public void Dispose() { }
    }
  }
}

namespace torneTec.SystemDesk.DomainModel.Exceptions
{
  /// <summary>Thrown when the user cancels an operation.</summary>
  public class UserCanceledOperationException : Exception { }
}

namespace torneTec.SystemDesk.DomainModel.AdaptiveHelper.CommonStructure.ImplementationDataType
{
  public interface IClassicAutosarDataType { }
}

namespace torneTec.SystemDesk.Components.Pool
{
  using torneTec.SystemDesk.Core;

  public interface IPoolSearch
  {
    IEnumerable GetSearchableTypes();
  }

  /// <summary>The AUTOSAR files of a project and the elements stored in them.</summary>
  public interface IPoolProject
  {
    IEnumerable<IARPackage> GetElementsForARFileView(IARFile file, bool recursive);

    IEnumerable<IReferrable> GetElementsForARFileView(IARPackage package, IARFile file, bool recursive);
  }

  /// <summary>The pool of the in-memory model: answers from the active project and from the AR
  /// files that its elements are assigned to.</summary>
  public class PoolProjectService : IPoolProject, IPoolSearch
  {
    public IEnumerable GetSearchableTypes() { return ProjectManagerComponentAccess.ProjectManager.ActiveProject.GetSearchableTypes(); }

    /// <summary>The top-level packages that hold an element of the file anywhere below them; the
    /// plug-in asks for the recursive view only.</summary>
    public IEnumerable<IARPackage> GetElementsForARFileView(IARFile file, bool recursive)
    {
      return file.GetProject().RootAUTOSAR.Value.ArPackages.Where(package => package.ContainsFileElements(file)).ToList();
    }

    /// <summary>The sub-packages of the package that hold an element of the file, then its elements in the file.</summary>
    public IEnumerable<IReferrable> GetElementsForARFileView(IARPackage package, IARFile file, bool recursive)
    {
      return package.ArPackages.Where(child => child.ContainsFileElements(file)).Cast<IReferrable>()
        .Concat(package.Elements.Where(element => element.ArFileRef.Value == file)).ToList();
    }
  }
}

namespace torneTec.SystemDesk.Components
{
  /// <summary>A component that adds entries to the menu of an element.</summary>
  public class ContextMenuExtensionService
  {
    public void ModifyContextMenu(object element, ItemCollection contextMenuItems) { }
  }

  public static class ExtraManagerComponentAccess { public static ContextMenuExtensionService ExtraManager { get; set; } }

  public static class ProjectResourceLocatorComponentAccess { public static ContextMenuExtensionService ProjectResourceLocator { get; set; } }

  public static class PoolSearchComponentAccess { public static Pool.IPoolProject PoolProject { get; set; } }
}

namespace torneTec.SystemDesk.GuiFoundation.Properties
{
  /// <summary>Texts of the host's GUI foundation.</summary>
  public static class Resources
  {
    public static string NewTransaction => "New";
  }
}

namespace torneTec.SystemDesk.GuiFoundation.Helper
{
  public static class DataObjectExtensions
  {
    /// <summary>Puts the dragged or copied elements into the data.</summary>
    public static void SetDomainElements(this DataObject data, IEnumerable<IBaseElement> elements) { data.SetData(DragDropHelper.DomainElementsFormat, elements.ToArray()); }
  }
}
