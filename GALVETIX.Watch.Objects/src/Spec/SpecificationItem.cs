using System;
using GALVETIX.Watch.Objects.Config.Base;
using GALVETIX.Watch.Objects.Rest.Data;
using GALVETIX.Watch.Objects.Rest.Data.Parts;

namespace GALVETIX.Watch.Objects.Spec
{
    /// <summary>
    /// This class is a pair of interlocked data: unmodifiable state info and config
    /// </summary>
    public class SpecificationItem
    {
        /// <summary>
        /// Gets config
        /// </summary>
        public ConfigBase Config { get; }

        /// <summary>
        /// Gets data transfer object
        /// </summary>
        public IData Dto { get; }

        /// <summary>
        /// Null when the DTO does not carry state, so callers must check before reading state
        /// fields.
        /// </summary>
        public StateInfo State => (Dto as IDataWithState)?.State;

        private SpecificationItem(ConfigBase config, IData dto)
        {
            Config = config;
            Dto = dto;
        }

        public static SpecificationItem FromRuntime(ConfigBase config, IData dto)
        {
            return new SpecificationItem(config, dto);
        }

        /// <summary>
        /// The factory runs exactly once, here, so the DTO is built from this same config and the
        /// pair cannot drift apart.
        /// </summary>
        public static SpecificationItem FromConfig(ConfigBase config, Func<ConfigBase, IData> factory)
        {
            return new SpecificationItem(config, factory.Invoke(config));
        }

        public override string ToString()
        {
            // Throws when either the config or the DTO is null.
            return Config.ToString()+ $" [{Config.Id}]" + $" [{Dto.Wid}]";
        }
    }
}
