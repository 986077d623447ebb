/*
 * Declares one method, CheckForVisibillity, which takes a single boolean argument.
 */
namespace GALVETIX.Map.Wpf.GpsMonitoring
{
        public interface IToolBarMenuItem
        {
                void CheckForVisibillity(bool param);
        }

}
