/*
 * Holds a channel's name, id, zone id and zone name. Each setter raises PropertyChanged only when
 * the value actually differs. Update copies another instance's values through those setters, so
 * only fields that changed notify.
 */
using System.ComponentModel;
using Newtonsoft.Json;

namespace GALVETIX.Watch.Objects.EngineMirroredObjects
{
  public class SwiftAgentChannel : INotifyPropertyChanged
  {
    private string m_name;
    private int m_id;
    private int m_zoneId;
    private string m_zoneName;

    [JsonConstructor]
    public SwiftAgentChannel()
    {
    }

    public string Name
    {
      get { return m_name; }
      set
      {
        // String inequality here compares contents, so assigning an equal string raises no event.
        if (value != m_name)
        {
          m_name = value;
          OnPropertyChanged("Name");
        }
      }
    }

    public int Id
    {
      get { return m_id; }
      set
      {
        if (value != m_id)
        {
          m_id = value;
          OnPropertyChanged("Id");
        }
      }
    }

    public int ZoneId
    {
      get { return m_zoneId; }
      set
      {
        if (value != m_zoneId)
        {
          m_zoneId = value;
          OnPropertyChanged("ZoneId");
        }
      }
    }

    public string ZoneName
    {
      get { return m_zoneName; }
      set
      {
        if (value != m_zoneName)
        {
          m_zoneName = value;
          OnPropertyChanged("ZoneName");
        }
      }
    }

    /// <summary>
    /// value must be non-null. Fields are copied through the setters in the order Name, Id, ZoneId,
    /// ZoneName, and each one that differs raises its own notification.
    /// </summary>
    public void Update(SwiftAgentChannel value)
    {
      Name = value.Name;
      Id = value.Id;
      ZoneId = value.ZoneId;
      ZoneName = value.ZoneName;
    }

    public event PropertyChangedEventHandler PropertyChanged;
    protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
    {
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
  }
}
