/*
 * Holds one protocol's slice data for a pie chart, along with the chart's localized caption. The
 * protocol constructor keeps only items with a positive value and relabels blank source aliases
 * with the localized "others" text. Name maps the protocol to a localized binding, and an unlisted
 * protocol gets the no-data text.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;
using GALVETIX.Watch.Objects.Commands.Reports.ReportActivitiesByRadio;
using GALVETIX.Watch.UI.WPF.Properties;
using GALVETIX.Watch.UI.WPF.Properties.Bindings;
using GALVETIX.Watch.UI.WPF.Reports.Common.Enums;

namespace GALVETIX.Watch.UI.WPF.Reports.AnalyticsActivitiesByRadio
{
    /// <summary>
    /// Класс для pie диаграмм по распределению запросов/ответов по РС
    /// </summary>
    public class SourcePieModel
    {
        /// <summary>
        /// This constructor leaves Items null.
        /// </summary>
        public SourcePieModel() {}

        /// <summary>
        /// Инициализация класса
        /// </summary>
        /// <param name="protocol">Протокол</param>
        /// <param name="items">Полученные данные</param>
        public SourcePieModel(ProtocolEnum protocol, List<SourcePieResult2> items)
        {
            Protocol = protocol;
            // Non-positive values are dropped: values 5, 0 and -1 keep only 5, and an all-zero
            // list leaves Items empty, which the chart control shows as "no data".
            Items = items.Where(el => el.Value > 0).ToList();

            // The relabel changes the item objects themselves, so the caller's original list sees
            // the new alias too.
            foreach (var el in Items.Where(el => string.IsNullOrWhiteSpace(el.SourceAlias))) {
                el.SourceAlias = Resources.Report_Others;
            }
        }

        /// <summary>
        /// Протокол данных
        /// </summary>
        public ProtocolEnum Protocol { get; set; }
        
        /// <summary>
        /// Данные
        /// </summary>
        public List<SourcePieResult2> Items { get; set; }

        /// <summary>
        /// Заголовок диаграммы
        /// </summary>
        public Binding Name => GetName(Protocol);


        /// <summary>
        /// Получить привязку для заголовка диаграммы взависимости от протокола
        /// </summary>
        /// <param name="protocol"></param>
        private Binding GetName(ProtocolEnum protocol)
        {
            // Each read of Name builds a new binding; any protocol not listed falls through to the
            // no-data text.
            switch (protocol) {
                case ProtocolEnum.ArsProtocol:
                    return new text_ArsMessages().ProvideBinding();
                case ProtocolEnum.OtherProtocols:
                    return new text_OtherMessages().ProvideBinding();
                case ProtocolEnum.VoiceProtocol:
                    return new text_VoiceMessages().ProvideBinding();
                case ProtocolEnum.GpsProtocol:
                    return new text_GpsMessages().ProvideBinding();
                case ProtocolEnum.AllProtocols:
                    return new text_AllMessages().ProvideBinding();
                default:
                    return new text_NoData().ProvideBinding();
            }
        }
    }
}
