/*
 * Sort choices: None (0) and the two orders sAZ and sZA.
 */
namespace GALVETIX.Watch.UI.WPF.Controls
{
    public enum SortType
    {
        None = 0,
        sAZ =1,
        sZA =2
    }
}
