/*
 * Holds a CapMax system entry: the shared System fields plus three lists of Tc, DataGw and VoiceGw
 * entries. It is built either from the health model's SystemCapMax or, through System.Create, from
 * a stream. On a stream, System handles the type tag and common fields, and the overrides here
 * write and read only the three lists, in one fixed order.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GALVETIX.Health.Model.Config.CapMax;
using GALVETIX.Shared.Common;
using GALVETIX.Watch.Objects.Config.Base;

namespace GALVETIX.Watch.Objects.Commands.Configuration.SystemTestResult.HealthClient.CapMax
{
  public class CapMax : System
  {
    public List<Tc> Tcs;
    public List<DataGw> DataGws;
    public List<VoiceGw> VoiceGws;

    public CapMax()
    {
      // The copy constructor chains here, so Type is CapMax on both construction paths.
      Type = SystemType.CapMax;
    }

    public CapMax(SystemCapMax capMax)
      : this()
    {
      Name = capMax.Name;
      Used = capMax.Used;
      Guid = capMax.Guid;
      Tcs = capMax.TCs?.Select(x => new Tc(x)).ToList();
      DataGws = capMax.DataGws?.Select(x => new DataGw(x)).ToList();
      VoiceGws = capMax.VoiceGws?.Select(x => new VoiceGw(x)).ToList();
    }

    protected override void OnSerialize(BinaryWriter writer)
    {
      // The order Tcs, DataGws, VoiceGws must match OnDeserialize; the cast selects the list
      // overload of ExWrite, and a null list is passed on as null.
      writer.ExWrite((IList<ISerializableObject>)Tcs?.Cast<ISerializableObject>().ToList());
      writer.ExWrite((IList<ISerializableObject>)DataGws?.Cast<ISerializableObject>().ToList());
      writer.ExWrite((IList<ISerializableObject>)VoiceGws?.Cast<ISerializableObject>().ToList());
    }

    protected override void OnDeserialize(BinaryReader reader)
    {
      Tcs = reader.ExReadList<Tc>();
      DataGws = reader.ExReadList<DataGw>();
      VoiceGws = reader.ExReadList<VoiceGw>();
    }

    public override bool Equals(object obj)
    {
      if (!base.Equals(obj))
        return false;

      CapMax o = obj as CapMax;
      if (o == null)
        return false;

      if (!ConfigBase.EqualsList(Tcs, o.Tcs))
        return false;
      if (!ConfigBase.EqualsList(DataGws, o.DataGws))
        return false;
      if (!ConfigBase.EqualsList(VoiceGws, o.VoiceGws))
        return false;

      return true;
    }
  }
}
