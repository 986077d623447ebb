namespace GALVETIX.Watch.Objects.Config.Base.Validations
{

    /// <summary>
    /// validation result
    /// </summary>
    public class ValidationResult
    {
        /// <summary>
        /// has error
        /// </summary>
        public bool HasError => Error != ValidationErrorCode.None;

        /// <summary>
        /// overall error state
        /// </summary>
        public ValidationErrorCode Error { get; set; }

        /// <summary>
        /// duplicated config in case ErrorCode is Duplicated
        /// </summary>
        public ConfigBase ConfigDuplicate { get; set; }

        public ValidationResult()
        {

        }

        public ValidationResult(ValidationErrorCode error)
        {
            Error = error;
        }

        /// <summary>
        /// Used for duplicate errors, so the caller can point to the config that clashes.
        /// </summary>
        public ValidationResult(ValidationErrorCode error, ConfigBase configDuplicate)
        {
            Error = error;
            ConfigDuplicate = configDuplicate;
        }
    }
}
