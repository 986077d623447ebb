/*
 * Translates between three system-type enums: the health model's SystemType, the SystemType kept
 * in System.Type, and the shared status SystemTypes. The last two overloads convert in both
 * directions between System.Type and the status enum, and every overload falls back to an Unknown
 * value for anything it does not list.
 */
using GALVETIX.Health.Model.Config;
using GALVETIX.Shared.Status;

namespace GALVETIX.Watch.Objects.Commands.Configuration.SystemTestResult.HealthClient
{
  public static class Extensions
  {
    public static SystemType Convert(this GALVETIX.Health.Model.Config.SystemType type)
    {
      switch (type)
      {
        case GALVETIX.Health.Model.Config.SystemType.GALDEZO:
          return SystemType.Galdezo;
        case GALVETIX.Health.Model.Config.SystemType.CP:
          return SystemType.Cp;
        case GALVETIX.Health.Model.Config.SystemType.LCP:
          return SystemType.Lcp;
        case GALVETIX.Health.Model.Config.SystemType.ERDM:
          return SystemType.Erdm;
        case GALVETIX.Health.Model.Config.SystemType.CapMax:
          return SystemType.CapMax;
        case GALVETIX.Health.Model.Config.SystemType.Swift:
          return SystemType.Swift;
        // Any other health-model value yields Unknown, which System.Create rejects if such an
        // object is serialized and read back.
        default:
          return SystemType.Unknown;
      }
    }

    /// <summary>
    /// Erdm maps to GALDEZO_ERDM rather than a same-named value; Swift has no case, so it falls to
    /// the default together with Unknown.
    /// </summary>
    public static SystemTypes Convert(this SystemType type)
    {
      switch (type)
      {
        case SystemType.Galdezo:
          return SystemTypes.GALDEZO;
        case SystemType.Cp:
          return SystemTypes.CP;
        case SystemType.Lcp:
          return SystemTypes.LCP;
        case SystemType.Erdm:
          return SystemTypes.GALDEZO_ERDM;
        case SystemType.CapMax:
          return SystemTypes.CapMax;
        default:
          return SystemTypes.Unknown;
      }
    }

    /// <summary>
    /// Inverse of the mapping above. A round trip keeps the value only for Galdezo, Cp, Lcp, Erdm and
    /// CapMax.
    /// </summary>
    public static SystemType Convert(this GALVETIX.Shared.Status.SystemTypes type)
    {
      // Any status value without a case, including Unknown, returns SystemType.Unknown.
      switch (type)
      {
        case GALVETIX.Shared.Status.SystemTypes.GALDEZO:
          return SystemType.Galdezo;
        case GALVETIX.Shared.Status.SystemTypes.CP:
          return SystemType.Cp;
        case GALVETIX.Shared.Status.SystemTypes.LCP:
          return SystemType.Lcp;
        case GALVETIX.Shared.Status.SystemTypes.GALDEZO_ERDM:
          return SystemType.Erdm;
        case GALVETIX.Shared.Status.SystemTypes.CapMax:
          return SystemType.CapMax;
        default:
          return SystemType.Unknown;
      }
    }
  }
}
