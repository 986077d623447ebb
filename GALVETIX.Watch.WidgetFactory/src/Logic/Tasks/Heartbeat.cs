/*
 * Serializable message record holding a key, message text, creation time and a non-repeatable
 * flag. The setters are private and only the constructor assigns them, so the values are fixed
 * after construction.
 */
using System;
using GALVETIX.Time;

namespace GALVETIX.Watch.WidgetFactory.Logic.Tasks
{
  /// <summary>
  /// Объект сообщения Heartbeat
  /// </summary>
  [Serializable]
  public class Heartbeat
  {
    public string Key { get; private set; }

    public string Message { get; private set; }

    public DateTimeEx  TimeCreated { get; private set; }

    public bool NonRepeatable { get; private set; }

    public Heartbeat(string key, string message, DateTimeEx time, bool nonRep)
    {
      Key = key;
      Message = message;
      TimeCreated = time;
      NonRepeatable = nonRep;
    }
  }
}
