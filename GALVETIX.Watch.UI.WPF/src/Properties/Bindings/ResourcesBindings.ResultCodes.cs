/*
 * Declares ResultCode_Format_CantOpenFolder, whose parameterless constructor sets the inherited
 * ResourceKey to that same name.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings
{
    /// <summary>
    /// ResultCode_Format_CantOpenFolder
    /// </summary>
    public class ResultCode_Format_CantOpenFolder : ResourcesBindingExtension
    {
        public ResultCode_Format_CantOpenFolder()
        { 
            ResourceKey = "ResultCode_Format_CantOpenFolder";
        }
    }
}
