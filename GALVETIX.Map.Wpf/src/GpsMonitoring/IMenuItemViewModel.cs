/*
 * Contract for menu view models that expose a settable hierarchy type taken from
 * MenuItemViewModel.HierarchyTypeEnum.
 */
namespace GALVETIX.Map.Wpf.GpsMonitoring
{
        public interface IMenuItemViewModel
        {
                /// <summary>
                /// Тип элемента иерархии
                /// </summary>
                MenuItemViewModel.HierarchyTypeEnum HierarchyType { get; set; }
        }

}
