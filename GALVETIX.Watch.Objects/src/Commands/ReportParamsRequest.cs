/*
 * Base for report requests that carry an optional FilterModel. The filter is written as a bool
 * that is true when it is absent, followed by the filter itself when present.
 */
using System;
using System.IO;
using GALVETIX.Watch.Objects.Filter;

namespace GALVETIX.Watch.Objects.Commands
{
    /// <summary>
    /// Base request for report queries
    /// </summary>
    public abstract class ReportParamsRequest : RequestBase
    {
        /// <summary>
        /// Report filter model
        /// </summary>
        public FilterModel Params { get; set; }

        public ReportParamsRequest()
        {
        }

        public ReportParamsRequest(FilterModel filterModel)
        {
            // Only the parameterless constructor leaves Params null; this one requires a filter.
            if(filterModel == null)  throw new ArgumentNullException(nameof(filterModel));

            Params = filterModel;
        }

        public override void Serialize(BinaryWriter writer)
        {
            var isNull = Params == null;
            writer.Write(isNull);

            if (!isNull)
            {
                Params.Serialize(writer);
            }
        }

        public override void Deserialize(BinaryReader reader)
        {
            // The flag means null, so false is the case with a filter to read; when it is true,
            // Params keeps its current value.
            if (!reader.ReadBoolean())
            {
                Params = new FilterModel(reader);
            }
        }
    }
}
