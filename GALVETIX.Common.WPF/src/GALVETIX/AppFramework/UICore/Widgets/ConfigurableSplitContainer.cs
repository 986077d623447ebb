/*
 * Lays the widgets out in a single row or column of a Grid. Every add, every removal and every
 * orientation change rebuilds the grid from scratch through Arrange. Arrange gives each widget an
 * equal star-sized cell and puts a 5-pixel GridSplitter in an auto-sized cell between each two
 * neighbours. The orientation is saved and loaded with the container's properties, and the toolbar
 * command flips it.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Xml;
using GALVETIX.Common.Helpers;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Common.WPF.Interfaces;
using GALVETIX.Common.WPF.ViewModel;

namespace GALVETIX.AppFramework.UICore.Widgets
{
    /// <summary>
    /// Container that shows its widgets side by side (or one above the other) with a splitter
    /// between each two; the toolbar offers to turn the split.
    /// </summary>
    public class ConfigurableSplitContainer : WidgetContainer, ICommandsHolder
    {
        private const string c_orientationKey = "Orientation";

        /// <summary>
        /// The same Grid the base class shows as its panel, kept with its own type so that rows and
        /// columns can be defined on it.
        /// </summary>
        private readonly System.Windows.Controls.Grid m_grid;
        private Orientation m_orientation = Orientation.Horizontal;

        public ConfigurableSplitContainer() : this(new System.Windows.Controls.Grid())
        { }

        private ConfigurableSplitContainer(System.Windows.Controls.Grid grid) : base(grid)
        {
            m_grid = grid;
            // The only command switches between horizontal and vertical; its label comes from the
            // property name.
            Commands = new List<ActionInfo>
            {
                new ActionInfo(new ActionCommand(o => Orientation = Orientation == Orientation.Horizontal ? Orientation.Vertical : Orientation.Horizontal),
                    () => nameof(Orientation), 0)
            };
        }

        public IEnumerable<ActionInfo> Commands { get; }

        /// <summary>
        /// Horizontal: the widgets stand side by side; vertical: one above the other.
        /// </summary>
        public Orientation Orientation
        {
            get { return m_orientation; }
            set
            {
                // The layout is rebuilt on every set, even when the value does not change.
                m_orientation = value;
                Arrange();
            }
        }

        public override void SerializeProperties(XmlNode propertiesNode)
        {
            base.SerializeProperties(propertiesNode);
            Xml_Helper.AddUpdateValue(propertiesNode, c_orientationKey, Orientation);
        }

        public override void DeserializeProperties(XmlNode propertiesNode)
        {
            base.DeserializeProperties(propertiesNode);
            // The base returns early on a null node, so the same guard is needed here; the current
            // orientation is passed as the fallback value.
            if (propertiesNode != null)
                Orientation = Xml_Helper.GetValueEnum(propertiesNode, c_orientationKey, Orientation);
        }

        /// <summary>
        /// The base is not called, because it would add the widget to the panel itself; Arrange
        /// already puts every widget into the grid, each in its own cell.
        /// </summary>
        protected override void OnWidgetAdded(Widget widget)
        {
            Arrange();
        }

        protected override void OnWidgetRemoved(Widget widget)
        {
            Arrange();
        }

        private void Arrange()
        {
            // Indexes are counted again from zero on each rebuild, so old children and definitions
            // must go first, or the definitions would pile up and the cells would be wrong.
            m_grid.Children.Clear();
            m_grid.RowDefinitions.Clear();
            m_grid.ColumnDefinitions.Clear();
            bool horizontal = m_orientation == Orientation.Horizontal;
            int index = 0;
            foreach (var widget in Widgets)
            {
                // Example: three widgets get the indexes widget 0, splitter 1, widget 2, splitter
                // 3 and widget 4, which makes five columns or rows.
                if (index > 0)
                {
                    var splitter = new GridSplitter
                    {
                        ResizeBehavior = GridResizeBehavior.PreviousAndNext,
                        HorizontalAlignment = HorizontalAlignment.Stretch,
                        VerticalAlignment = VerticalAlignment.Stretch
                    };
                    AddCell(splitter, index++, GridLength.Auto, horizontal);
                    // The splitter is given a thickness only across the split; it stretches along
                    // the other side.
                    if (horizontal)
                        splitter.Width = 5;
                    else
                        splitter.Height = 5;
                }
                AddCell(widget, index++, new GridLength(1, GridUnitType.Star), horizontal);
            }
        }

        private void AddCell(UIElement element, int index, GridLength length, bool horizontal)
        {
            // Each call appends one definition, so the index passed in must equal the number of
            // definitions already there, as the counter in Arrange ensures.
            if (horizontal)
            {
                m_grid.ColumnDefinitions.Add(new ColumnDefinition { Width = length });
                System.Windows.Controls.Grid.SetColumn(element, index);
            }
            else
            {
                m_grid.RowDefinitions.Add(new RowDefinition { Height = length });
                System.Windows.Controls.Grid.SetRow(element, index);
            }
            m_grid.Children.Add(element);
        }
    }
}
