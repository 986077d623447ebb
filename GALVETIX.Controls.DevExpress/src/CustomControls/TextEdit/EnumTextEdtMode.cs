/*
 * Lists the two text editing modes; Default is the first member.
 */
namespace GALVETIX.Controls.DevExpress.CustomControls.TextEdit;

public enum EnumTextEdtMode
{
    Default,
    NumericDiapazon
}
