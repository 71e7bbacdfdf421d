// Stand-in for the host application's navigation history (torneTec.SystemDesk.GuiFoundation.Navigation):
// the manager keeps the entries handed to it.
using System;
using System.Collections.Generic;

namespace torneTec.SystemDesk.GuiFoundation.Navigation
{
  public abstract class NavigationElement { }

  public class NavigationManager
  {
    public List<object> TrackingObjects { get; } = new List<object>();
    public List<KeyValuePair<NavigationElement, Func<object, bool>>> History { get; } = new List<KeyValuePair<NavigationElement, Func<object, bool>>>();

    public void ActivateUndoRedoNavigationTracking(object trackingObject) { TrackingObjects.Add(trackingObject); }

    public void DeactivateUndoRedoNavigationTracking(object trackingObject) { TrackingObjects.Remove(trackingObject); }

    public void AddToNavigationHistory(NavigationElement element, Func<object, bool> navigate)
    {
      History.Add(new KeyValuePair<NavigationElement, Func<object, bool>>(element, navigate));
    }
  }
}
