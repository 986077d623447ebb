/*
 * Abstract base for system test results that travel as binary streams. Serialize writes an Int32
 * type tag, Success, the exception message and the text result, then the subclass part via
 * OnSerialize. Create reads the tag, picks the subclass and calls its stream constructor, which
 * reads the rest through Deserialize and OnDeserialize.
 */
using System;
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.Configuration.SystemTestResult
{
  public abstract class TestResult
  {
    public bool Success;
    public string ExceptionMessage;
    public string TextResult;

    protected abstract SystemTestType TestType { get; }

    protected abstract void OnSerialize(BinaryWriter writer);

    protected abstract void OnDeserialize(BinaryReader reader);

    protected TestResult()
    {
    }

    /// <summary>
    /// OnDeserialize runs here, before any derived constructor body, so those bodies must not reset
    /// fields that were read.
    /// </summary>
    protected TestResult(BinaryReader reader) => Deserialize(reader);

    /// <summary>
    /// Leaves TextResult unchanged; a null exception throws NullReferenceException.
    /// </summary>
    public void SetException(Exception exception)
    {
      Success = false;
      ExceptionMessage = exception.Message;
    }

    public void Serialize(BinaryWriter writer)
    {
      writer.Write((int) TestType);
      writer.Write(Success);
      writer.ExWrite(ExceptionMessage);
      writer.ExWrite(TextResult);
      OnSerialize(writer);
    }

    private void Deserialize(BinaryReader reader)
    {
      Success = reader.ReadBoolean();
      ExceptionMessage = reader.ExReadString();
      TextResult = reader.ExReadString();
      OnDeserialize(reader);
    }

    public static TestResult Create(BinaryReader reader)
    {
      switch ((SystemTestType) reader.ReadInt32())
      {
        case SystemTestType.CapMax:
          return new CapMaxTestResult(reader);
        case SystemTestType.CapMaxElement:
          return new CapMaxElementTestResult(reader);
        case SystemTestType.MototrboRepeater:
          return new MototrboRepeaterTestResult(reader);
        case SystemTestType.HealthClient:
          return new HealthClient.HealthClientTestResult(reader);
        case SystemTestType.Swift:
          return new SwiftTestResult(reader);
        case SystemTestType.PresenceNotifier:
          return new PresenceNotifierTestResult(reader);
        case SystemTestType.Vrc:
          return new VrcTestResult(reader);
        case SystemTestType.Dgw:
          return new DgwTestResult(reader);
        default:
          // Thrown for a tag outside the enum, such as 8.
          throw new ArgumentOutOfRangeException();
      }
    }

    /// <summary>
    /// Members are numbered from 0 in declaration order, so HealthClient goes out as 3; reordering
    /// or inserting members changes the tags of streams already written.
    /// </summary>
    protected enum SystemTestType
    {
      CapMax,
      CapMaxElement,
      MototrboRepeater,
      HealthClient,
      Swift,
      PresenceNotifier,
      Vrc,
      Dgw,
    }
  }
}
