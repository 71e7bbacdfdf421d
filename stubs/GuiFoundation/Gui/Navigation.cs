// Stand-in for the host application's navigation history (torneTec.SystemDesk.GuiFoundation.Navigation):
// the manager keeps the entries it is handed, each with its navigate callback, and goes back to the
// previous one; there is no forward here.
using System;
using System.Collections.Generic;

namespace torneTec.SystemDesk.GuiFoundation.Navigation
{
  public abstract class NavigationElement { }

  public class NavigationManager
  {
    private readonly Stack<(NavigationElement Element, Func<object, bool> Navigate)> history = new Stack<(NavigationElement Element, Func<object, bool> Navigate)>();
    private bool navigating;

    public void ActivateUndoRedoNavigationTracking(object trackingObject) { }

    public void DeactivateUndoRedoNavigationTracking(object trackingObject) { }

    /// <summary>Keeps the entry as the current one; a selection made by going back adds none.</summary>
    public void AddToNavigationHistory(NavigationElement element, Func<object, bool> navigate)
    {
      if (!navigating)
        history.Push((element, navigate));
    }

    public bool CanGoBack => history.Count > 1;

    /// <summary>Drops the current entry and navigates to the previous one through its callback.</summary>
    public void GoBack()
    {
      history.Pop();
      var previous = history.Peek();
      navigating = true;
      previous.Navigate(previous.Element);
      navigating = false;
    }
  }
}
