// Stand-in for the host application's AUTOSAR domain model: the element kinds that the plug-in
// creates through a typed factory of a package, as elements of the in-memory model.
using System.Collections.Generic;
using System.Linq;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AdaptivePlatform.ApplicationDesign.ApplicationStructure;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ModeDeclaration;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcImplementation;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses
{
  public class Executable : PackageableElement, IExecutable
  {
    public Executable(IBaseElement owner, string shortName) : base(owner, "Executable", shortName) { }
  }

  public class SwcImplementation : PackageableElement, ISwcImplementation
  {
    public SwcImplementation(IBaseElement owner, string shortName) : base(owner, "SwcImplementation", shortName)
    {
      BehaviorRef = new EntityProperty<ISwcInternalBehavior>("BehaviorRef", OnPropertyChanged);
    }

    public EntityProperty<ISwcInternalBehavior> BehaviorRef { get; }
  }

  public class SystemElement : PackageableElement, ISystem
  {
    public SystemElement(IBaseElement owner, string shortName) : base(owner, "System", shortName)
    {
      Category = new EntityProperty<string>("Category", OnPropertyChanged);
    }

    public EntityProperty<string> Category { get; }
  }

  public class ModeDeclaration : Identifiable, IModeDeclaration
  {
    public ModeDeclaration(IBaseElement owner, string shortName) : base(owner, shortName) { }

    protected internal override BaseElement CreateCopy(IBaseElement owner) { return new ModeDeclaration(owner, ShortName.Value); }
  }

  public class ModeDeclarationGroup : PackageableElement, IModeDeclarationGroup
  {
    public ModeDeclarationGroup(IBaseElement owner, string shortName) : base(owner, "ModeDeclarationGroup", shortName)
    {
      ModeDeclarations = new EntityList<IModeDeclaration>(() => new ModeDeclaration(this, "ModeDeclaration"));
    }

    public EntityList<IModeDeclaration> ModeDeclarations { get; }

    public override IEnumerable<IBaseElement> OwnedElements => ModeDeclarations;

    public ElementCheckResult CheckAddModeDeclarationCopy(IModeDeclaration modeDeclaration) { return ElementCheckResult.Empty; }

    public IModeDeclaration AddModeDeclarationCopy(IModeDeclaration modeDeclaration)
    {
      ICloneProtocol protocol = null;
      var copy = (ModeDeclaration)((BaseElement)modeDeclaration).DeepCopy<IModeDeclaration>(ref protocol);
      copy.Owner = this;
      ModeDeclarations.Add(copy);
      return copy;
    }

    protected internal override bool RemoveOwned(IBaseElement element) { return element is IModeDeclaration declaration && ModeDeclarations.Remove(declaration); }

    protected internal override void CopyContentTo(BaseElement copy, ICloneProtocol cloneProtocol)
    {
      base.CopyContentTo(copy, cloneProtocol);
      var group = (ModeDeclarationGroup)copy;
      foreach (BaseElement declaration in ModeDeclarations.OfType<BaseElement>().ToList())
        group.ModeDeclarations.Add((IModeDeclaration)ModelCopy.Copy(declaration, group, cloneProtocol));
    }
  }
}
