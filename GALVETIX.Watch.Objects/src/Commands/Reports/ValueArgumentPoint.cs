/*
 * A chart point pairing a double value with a DateTimeEx argument and an optional tooltip hint. It
 * is written as the value followed by the argument. ToolTipHint is not part of the stream, so
 * after a read it keeps whatever value the instance already had.
 */
using System.IO;
using GALVETIX.Shared.Common;
using GALVETIX.Time;

namespace GALVETIX.Watch.Objects.Commands.Reports
{
    public class ValueArgumentPoint : ISerializableObject
    {
        public double Value
        {
            get;
            set;
        }

        public DateTimeEx Argument
        {
            get;
            set;
        }

        public string ToolTipHint
        {
            get;
            set;
        }

        public ValueArgumentPoint()
        {
        }

        public ValueArgumentPoint(double value, DateTimeEx argument, string toolTipHint = null)
        {
            Value = value;
            Argument = argument;

            ToolTipHint = toolTipHint;
        }

        /// <summary>
        /// Calls the virtual Deserialize, so a subclass override runs here, before the subclass
        /// constructor body.
        /// </summary>
        public ValueArgumentPoint(BinaryReader reader)
        {
            Deserialize(reader);
        }

        public override string ToString()
        {
            return string.Format("{0}: {1}", Argument, Value);
        }      

        /// <summary>
        /// Virtual so that subclasses can append their fields after these two;
        /// MultiValueArgumentPoint adds its secondary values this way.
        /// </summary>
        public virtual void Serialize(BinaryWriter writer)
        {
            writer.Write(Value);
            Argument.Serialize(writer);
        }

        public virtual void Deserialize(BinaryReader reader)
        {
            Value = reader.ReadDouble();
            Argument = DateTimeEx.Deserialize(reader);
        }
    }   
}
