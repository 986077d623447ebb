/*
 * Extends a value-at-time point with an array of extra double values. Serialization writes the
 * base value and time, then a count, then each secondary value; reading mirrors that and rejects a
 * negative count. The reader constructor calls the overridden Deserialize, so the base fields and
 * the array are filled in one pass.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace GALVETIX.Watch.Objects.Commands.Reports
{
    public class MultiValueArgumentPoint : ValueArgumentPoint
    {
        /// <summary>
        /// Starts as an empty array rather than null, so Serialize can count it on a
        /// default-constructed point.
        /// </summary>
        private double[] m_secondaryValues = new double[0];

        public double[] SecondaryValues
        {
            get { return m_secondaryValues; }
            set { m_secondaryValues = value; }
        }

        public MultiValueArgumentPoint()
        {        
        }

        public MultiValueArgumentPoint(params double[] secondaryValues)
        {
            // Copies the arguments into the field's own array, so later changes to the passed
            // array do not show here. Example: (1.5, 2.0) gives a two-element array holding those
            // values.
            Array.Resize(ref m_secondaryValues, secondaryValues.Count());

            for (int i = 0; i < secondaryValues.Count(); i++)
            {
                m_secondaryValues[i] = secondaryValues[i];
            }
        }

        public MultiValueArgumentPoint(BinaryReader reader)
        {
            Deserialize(reader);
        }

        public override void Serialize(BinaryWriter writer)
        {
            base.Serialize(writer);

            writer.Write(SecondaryValues.Count());

            foreach (var value in SecondaryValues)
            {
                writer.Write(value);
            }
        }

        public override void Deserialize(BinaryReader reader)
        {
            base.Deserialize(reader);

            var count = reader.ReadInt32();

            // A negative count means the stream does not match this layout. A count of zero yields
            // an empty array.
            if (count < 0)
            {
                throw new InvalidDataException("Invalid secondary values count: " + count);
            }

            var values = new List<double>();

            for (int i = 0; i < count; i++)
            {
                values.Add(reader.ReadDouble());
            }

            m_secondaryValues = values.ToArray();
        }
    }
}
