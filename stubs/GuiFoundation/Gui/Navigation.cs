// Stand-in for the host application's navigation history (torneTec.SystemDesk.GuiFoundation.Navigation):
// there is no back and forward here, so the manager is handed the entries and keeps none.
using System;

namespace torneTec.SystemDesk.GuiFoundation.Navigation
{
  public abstract class NavigationElement { }

  public class NavigationManager
  {
    public void ActivateUndoRedoNavigationTracking(object trackingObject) { }

    public void DeactivateUndoRedoNavigationTracking(object trackingObject) { }

    public void AddToNavigationHistory(NavigationElement element, Func<object, bool> navigate) { }
  }
}
