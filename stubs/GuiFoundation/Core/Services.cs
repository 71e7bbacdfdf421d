// Stand-in for the host application's service locator, licence check and help
// (torneTec.SystemDesk.Core): services are registered by the host; every licence check refuses.
using System;
using System.Collections.Generic;

namespace torneTec.SystemDesk.Core
{
  public static class ServiceProvider
  {
    private static readonly Dictionary<Type, object> services = new Dictionary<Type, object>();

    public static void RegisterService<T>(T service) { services[typeof(T)] = service; }

    public static T TryGetService<T>() where T : class { return services.TryGetValue(typeof(T), out object service) ? (T)service : null; }
  }

  public enum LicenseType
  {
    ARVIEW, AUTOSAR, AUTOSAR_Classic, Adaptive, AdaptiveAutosar, ArAdvanced, Basic, Developer, DragOperation,
    ModelEditing, PackageViewEditing, Standard, SystemAnalysisFeatureSet, SystemConfigurator, SystemDesk, SystemDeskSdk,
  }
}

namespace torneTec.SystemDesk.Components
{
  using torneTec.SystemDesk.Core;

  /// <summary>The licence check of the host; no licence is available here, so it always refuses.</summary>
  public static class LMCouple
  {
    public static bool CheckLicense(LicenseType licenseType, bool showMessage = true) { return false; }
  }
}

namespace torneTec.SystemDesk.Core
{
  public interface ILicenseManagement
  {
    bool CheckLicense(LicenseType licenseType, bool showMessage);
  }

  /// <summary>The host's licence management; no licence is available here, so it always refuses.</summary>
  public class LicenseManagement : ILicenseManagement
  {
    public bool CheckLicense(LicenseType licenseType, bool showMessage) { return false; }
  }
}

namespace torneTec.SystemDesk.LMCouple
{
  using torneTec.SystemDesk.Core;

  /// <summary>The licence check of the host; it always refuses.</summary>
  public static class LMCouple
  {
    public static bool CheckLicense(LicenseType licenseType, bool showMessage = true) { return false; }
  }
}

namespace torneTec.SystemDesk.Licensing
{
  public enum LicenseType { CmpARTUAsWorkstation = 100 }
}

namespace torneTec.SystemDesk.DomainModel
{
  public enum LicenseType { Component }
}

namespace torneTec.SystemDesk.DomainModel.LMCouple
{
  /// <summary>The licence check of the domain model; it always refuses.</summary>
  public static class LMCouple
  {
    public static bool CheckLicense(LicenseType licenseType) { return false; }
  }
}
