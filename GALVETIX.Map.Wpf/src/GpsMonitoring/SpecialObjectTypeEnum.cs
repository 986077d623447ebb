namespace GALVETIX.Map.Wpf.GpsMonitoring
{
        /// <summary>
        /// Перечень специальных объектов
        /// </summary>
        public enum SpecialObjectTypeEnum 
        {
                /// <summary> Объект для формирования охранной зоны </summary>
                region,

                /// <summary> Объект для создания любых фигур </summary>
                custom
        }

}
