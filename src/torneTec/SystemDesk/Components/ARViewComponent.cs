/*
 * Hosts the AR view part and relays application events to it. At start the part is created and
 * published as IARView, then PrepareToStart creates the parameter link manager before building the
 * view. Creating or opening a project opens it in the view, closing detaches it while the project
 * is still present, imports suspend and resume view updates, and finished undo or redo steps
 * refresh the view. The Allow methods return null and the remaining handlers do nothing.
 */
using torneTec.SystemDesk.Components.AutosarSerializer;
using torneTec.SystemDesk.Components.ARView;
using torneTec.SystemDesk.Components.ARView.ExportedTypes;
using torneTec.SystemDesk.ComponentFoundation;
using torneTec.SystemDesk.Components.BarKeeper;
using torneTec.SystemDesk.Components.DialogManager;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Core.MessageHelper;
using torneTec.SystemDesk.DomainModel.EntityFoundation;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.EntityFoundation.DialogSupport;
using torneTec.SystemDesk.GuiFoundation.Navigation;

namespace torneTec.SystemDesk.Components
{
  public class ARViewComponent : ComponentBase, IImportAdmin, IProjectCloseAdmin, IProjectCreationAdmin, IProjectOpenAdmin, IUndoRedo
  {
    #region Fields and Properties

    /// <summary>
    /// Set once in CreateAndPublishParts and used by every lifecycle handler below.
    /// </summary>
    internal static ARViewPart ARViewPart { get; private set; }

    internal static ParameterLinkManager ParameterLinkManager { get; private set; }
    #endregion

    #region ComponentBase implementation

    protected override void CreateAndPublishParts()
    {
      ARViewPart = CreateIncludedComponentPart<ARViewPart, IARView>();
    }

    public override void PrepareToStart()
    {
      base.PrepareToStart();
      // The link manager must exist before any project open reaches ARViewPart.OpenProject, which
      // assigns its ViewModel.
      AssignParameterLinkManager();
      ARViewPart.CreateArView();
    }

    private void AssignParameterLinkManager()
    {
      ParameterLinkManager = new ParameterLinkManager() { DialogManager = DialogManagerComponentAccess.DialogManager };
      // Registers the manager as a parameter link viewer with the message forwarder service.
      ServiceProvider.TryGetService<IMessageForwarder>().AddParameterLinkViewer(ParameterLinkManager);
    }

    #endregion

    #region IProject..Admin implementation

    public void ProjectCreating(string path)
    {
    }

    public void ProjectCreated(string path)
    {
      ARViewPart.OpenProject();
    }

    public RawMessage ProjectAllowCreating(string path)
    {
      return null;
    }

    public void ProjectOpening(string path)
    {
    }

    public RawMessage ProjectAllowOpening(string path)
    {
      return null;
    }

    public void ProjectOpened(string path)
    {
      ARViewPart.OpenProject();
    }

    /// <summary>
    /// Detaching happens on ProjectClosing, while the project is still open, rather than on
    /// ProjectClosed.
    /// </summary>
    public void ProjectClosing(string path)
    {
      ARViewPart.CloseProject();
    }

    public void ProjectClosed(string path)
    {
    }

    public RawMessage ProjectAllowClosing(string path)
    {
      return null;
    }
    #endregion

    #region IImportAdmin implementation

    public void ImportStarted()
    {
      ARViewPart.ImportStarted();
    }

    public void ImportEnded()
    {
      ARViewPart.ImportEnded();
    }

    #endregion

    #region IUndoRedo implementation

    public void UndoStarted()
    {
    }

    /// <summary>
    /// Finished undo and redo both rebuild the package model; the step name is not used.
    /// </summary>
    public void UndoFinished(string undoStepName)
    {
      ARViewPart.RefreshProjectManagerForUndoRedo();
    }

    public void RedoStarted()
    {
    }
    
    public void RedoFinished(string redoStepName)
    {
      ARViewPart.RefreshProjectManagerForUndoRedo();
    }

    #endregion
  }
}
