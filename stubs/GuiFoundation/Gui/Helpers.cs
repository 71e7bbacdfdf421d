// Stand-in for the host application's GUI helpers (torneTec.SystemDesk.GuiFoundation.Helper and
// neighbours): commands, property-change bases, drag and drop, clipboard, help and settings.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;

namespace torneTec.SystemDesk.GuiFoundation.Helper
{
  /// <summary>A command that runs a delegate.</summary>
  public class RelayCommand : ICommand, IDisposable
  {
    private Action<object> execute;
    private Predicate<object> canExecute;

    public RelayCommand(Action<object> execute, Predicate<object> canExecute = null)
    {
      this.execute = execute;
      this.canExecute = canExecute;
    }

    public event EventHandler CanExecuteChanged
    {
      add { CommandManager.RequerySuggested += value; }
      remove { CommandManager.RequerySuggested -= value; }
    }

    public bool CanExecute(object parameter) { return execute != null && (canExecute == null || canExecute(parameter)); }

    public void Execute(object parameter) { execute?.Invoke(parameter); }

    public virtual void Dispose()
    {
      execute = null;
      canExecute = null;
    }
  }

  /// <summary>Reads what a drag and drop operation carries.</summary>
  public static class DragDropHelper
  {
    public const string DomainElementsFormat = "CF_DomainElements";

    public static IBaseElement[] GetDomainElements(IDataObject data)
    {
      return data != null && data.GetDataPresent(DomainElementsFormat) ? data.GetData(DomainElementsFormat) as IBaseElement[] : null;
    }
  }

  public static class ClipboardManager
  {
    public static void SetDataObject(object data, bool copy) { Clipboard.SetDataObject(data, copy); }

    public static void SetText(string text) { Clipboard.SetText(text); }

    public static bool CheckGetDataObject() { return Clipboard.GetDataObject() != null; }

    public static object GetDataFromDataObject(string format) { return Clipboard.GetDataObject()?.GetData(format); }
  }
}

namespace torneTec.SystemDesk.GuiFoundation.Helper.PropertyChanged
{
  /// <summary>A view model base with property change notification and validation errors.</summary>
  public abstract class BasePropertyChanged : INotifyPropertyChanged, INotifyDataErrorInfo
  {
    private readonly Dictionary<string, List<string>> errors = new Dictionary<string, List<string>>();

    public event PropertyChangedEventHandler PropertyChanged;
    public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

    public bool HasErrors => errors.Count > 0;

    public System.Collections.IEnumerable GetErrors(string propertyName)
    {
      return propertyName != null && errors.TryGetValue(propertyName, out List<string> list) ? list : null;
    }

    protected void OnPropertyChanged(string propertyName) { PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName)); }

    protected void AddError(string propertyName, string error, Core.Severity severity)
    {
      if (!errors.TryGetValue(propertyName, out List<string> list))
        errors[propertyName] = list = new List<string>();
      list.Add(error);
      ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(propertyName));
    }

    protected void DeleteError(string propertyName)
    {
      if (errors.Remove(propertyName))
        ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(propertyName));
    }
  }

  public abstract class NotifyPropertyChanged : INotifyPropertyChanged
  {
    public event PropertyChangedEventHandler PropertyChanged;

    public void OnPropertyChanged(string propertyName) { PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName)); }
  }
}

namespace torneTec.SystemDesk.GuiFoundation.Services
{
  /// <summary>Names the kind of element that a node's factory method creates.</summary>
  [AttributeUsage(AttributeTargets.Method)]
  public sealed class NewElementActionAttribute : Attribute
  {
    public NewElementActionAttribute(Type elementType) { }
  }
}

namespace torneTec.SystemDesk.Core
{
  public interface IHelpContext
  {
    void Show();
  }

  /// <summary>The host's help; the help files are not here, so a context shows nothing.</summary>
  public static class HelpManager
  {
    public static IHelpContext CreateHelpContext(int mainModuleNumber, int subModuleNumber, int contextId) { return new HelpContext(); }

    public static void ShowIndexPage() { }

    private class HelpContext : IHelpContext
    {
      public void Show() { }
    }
  }

  public static class SettingsManager
  {
    public static bool TrySave(ApplicationSettingsBase settings)
    {
      try
      {
        settings.Save();
        return true;
      }
      catch (ConfigurationErrorsException)
      {
        return false;
      }
    }
  }
}
