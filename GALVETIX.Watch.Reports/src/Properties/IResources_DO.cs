using System.Xml.Schema;
using System.Resources;
namespace GALVETIX.Watch.Reports.Properties
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("LocalizationTool2.LocalizationCore", "1.0.0.0")]
    public interface IResources_DO {
        
        string txtPageNfromM { get; }
    }
}
