using System;
using System.Globalization;
using System.Linq;
using System.Windows.Input;
using System.Windows.Markup;
using System.Xml;
using DevExpress.Data;
using DevExpress.Xpf.Grid;
using GALVETIX.Common.WPF.Framework.Commands;

namespace GALVETIX.Grid.WPF
{
    /// <summary>
    /// The application's grid: a GridControl that saves and restores its column layout as XML,
    /// goes back to the layout it was made with, and groups by a column.
    /// </summary>
    /// <remarks>
    /// Layout: XtraSerializer / Column (Name, FieldName, Visible, Width, SortOrder, GroupIndex),
    /// the columns in their order.
    /// </remarks>
    public class XGridControl : GridControl
    {
        public const string LayoutElementName = "XtraSerializer";
        private const string c_columnElementName = "Column";
        private const string c_nameAttribute = "Name";
        private const string c_fieldNameAttribute = "FieldName";
        private const string c_visibleAttribute = "Visible";
        private const string c_widthAttribute = "Width";
        private const string c_sortOrderAttribute = "SortOrder";
        private const string c_groupIndexAttribute = "GroupIndex";

        // the layout the grid had when it was initialized (its columns as declared)
        private XmlDocument m_defaultLayout;

        public XGridControl()
        {
            // cell texts are formatted in the culture the application chose
            Language = XmlLanguage.GetLanguage(UiResources.Culture.IetfLanguageTag);
            RestoreDefaultsCmd = CommandHelper.Instance.NewCmd(OnRestoreDefaultsCmd);
        }

        /// <summary>
        /// Puts the columns back as they were when the grid was initialized.
        /// </summary>
        public ICommand RestoreDefaultsCmd { get; private set; }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            m_defaultLayout = SaveLayoutToXml();
        }

        private void OnRestoreDefaultsCmd(object obj)
        {
            if (m_defaultLayout != null)
                RestoreLayoutFromXml(m_defaultLayout);
        }

        /// <summary>
        /// The layout of the columns: a document whose first child is the XtraSerializer element.
        /// </summary>
        public XmlDocument SaveLayoutToXml()
        {
            var document = new XmlDocument();
            var root = document.CreateElement(LayoutElementName);
            document.AppendChild(root);
            foreach (var column in Columns)
            {
                var element = document.CreateElement(c_columnElementName);
                element.SetAttribute(c_nameAttribute, column.Name ?? string.Empty);
                element.SetAttribute(c_fieldNameAttribute, column.FieldName ?? string.Empty);
                element.SetAttribute(c_visibleAttribute, XmlConvert.ToString(column.Visible));
                element.SetAttribute(c_widthAttribute, column.Width.ToString("R", CultureInfo.InvariantCulture));
                element.SetAttribute(c_sortOrderAttribute, column.SortOrder.ToString());
                element.SetAttribute(c_groupIndexAttribute, XmlConvert.ToString(column.GroupIndex));
                root.AppendChild(element);
            }
            return document;
        }

        /// <summary>
        /// Applies a layout saved by <see cref="SaveLayoutToXml"/>: the XtraSerializer element itself,
        /// or a node (document) that holds it. Columns are found by name, else by field name; the
        /// saved ones take the saved order, columns the layout does not name keep theirs after them.
        /// </summary>
        public void RestoreLayoutFromXml(XmlNode node)
        {
            var root = FindLayoutElement(node);
            if (root == null)
                return;
            int index = 0;
            foreach (var element in root.ChildNodes.OfType<XmlElement>().Where(el => el.Name == c_columnElementName))
            {
                var column = FindColumn(element.GetAttribute(c_nameAttribute), element.GetAttribute(c_fieldNameAttribute));
                if (column == null)
                    continue;
                column.Visible = XmlConvert.ToBoolean(element.GetAttribute(c_visibleAttribute));
                column.Width = double.Parse(element.GetAttribute(c_widthAttribute), NumberStyles.Float, CultureInfo.InvariantCulture);
                column.SortOrder = (ColumnSortOrder)Enum.Parse(typeof(ColumnSortOrder), element.GetAttribute(c_sortOrderAttribute));
                column.GroupIndex = XmlConvert.ToInt32(element.GetAttribute(c_groupIndexAttribute));
                int oldIndex = Columns.IndexOf(column);
                if (oldIndex > index)
                    Columns.Move(oldIndex, index);
                if (oldIndex >= index)
                    index++;
            }
        }

        /// <summary>
        /// Groups the rows by the column of the field (added after the columns grouped already).
        /// </summary>
        public void GroupBy(string fieldName, bool descending)
        {
            GroupBy(Columns[fieldName], descending);
        }

        /// <summary>
        /// Groups the rows by the column (added after the columns grouped already); the groups are
        /// sorted by its values, descending or ascending.
        /// </summary>
        public void GroupBy(GridColumn column, bool descending)
        {
            if (column == null)
                return;
            if (column.GroupIndex < 0)
                column.GroupIndex = Columns.Count(c => c.GroupIndex >= 0);
            column.SortOrder = descending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
        }

        private static XmlElement FindLayoutElement(XmlNode node)
        {
            if (node == null)
                return null;
            if (node is XmlElement element && element.Name == LayoutElementName)
                return element;
            return node.ChildNodes.OfType<XmlElement>().FirstOrDefault(el => el.Name == LayoutElementName);
        }

        private GridColumn FindColumn(string name, string fieldName)
        {
            if (!string.IsNullOrEmpty(name))
                return Columns.GetColumnByName(name);
            return string.IsNullOrEmpty(fieldName) ? null : Columns[fieldName];
        }
    }
}
