/*
 * Resizes the parent grid's RowDefinitions and ColumnDefinitions to the requested counts. When a
 * collection grows, new definitions are appended so that even indices get default star-sized
 * definitions for content and odd indices get Auto-sized ones for the splitters between them. When
 * it shrinks, definitions are removed from the end. Update handles rows first and then columns,
 * and the two are independent.
 */
using System.Windows;
using System.Windows.Controls;

namespace GALVETIX.Watch.UI.WPF.Controls.SplitterGrid
{
     public partial class SplitterGrid
     {
	    public class RowColumnDefinitionsManager
	    {
		    private SplitterGrid m_parent;

		    public RowColumnDefinitionsManager(SplitterGrid parent)
		    {
				m_parent = parent;
		    }

		    public void Update(int maxRows, int maxColumns)
		    {
			    UpdateRowsCollections(maxRows);
			    UpdateColumnsCollections(maxColumns);
		    }

		    private void TrimRowsCollection(int maximumRows)
		    {
				// The variable rows holds the surplus, so cursor equals maximumRows. Trimming 7
				// rows to 3 removes indices 6, 5, 4 and 3 in that order.
				var rows = m_parent.RowDefinitions.Count - maximumRows;
				var cursor = m_parent.RowDefinitions.Count - rows;
				var index = m_parent.RowDefinitions.Count - 1;

			    while (m_parent.RowDefinitions.Count != cursor)
			    {
				    m_parent.RowDefinitions.RemoveAt(index);

				    index--;
			    }
		    }
		    
		    private void TrimColumnsCollection(int maximumColumns)
		    {
			    var columns = m_parent.ColumnDefinitions.Count - maximumColumns;
			    var cursor = m_parent.ColumnDefinitions.Count - columns;
			    var index = m_parent.ColumnDefinitions.Count - 1;

			    while (m_parent.ColumnDefinitions.Count != cursor)
			    {
				    m_parent.ColumnDefinitions.RemoveAt(index);
				    index--;
			    }
		    }

		   private void UpdateRowsCollections(int maximumRows)
			{
				if (m_parent.RowDefinitions.Count > maximumRows)
				{
					TrimRowsCollection(maximumRows);

					return;
				}
				
				// Seeding an empty collection with a star row makes the loop below start at a
				// Count of 1 and append Auto next. For maximumRows 3 the result is star, Auto,
				// star.
				if (m_parent.RowDefinitions.Count == 0 && maximumRows >= 1)
				{
					m_parent.RowDefinitions.Add(new RowDefinition());
				}

				// Count can only be at or below maximumRows here, because the larger case returned
				// above, so the loop ends exactly at that count.
				while (m_parent.RowDefinitions.Count != maximumRows)
				{
					// Whether the next row is Auto or star depends on its index, which is the
					// current Count.
					if (m_parent.RowDefinitions.Count % 2 == 1)
					{
						m_parent.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
                        
					}
					else
					{
						m_parent.RowDefinitions.Add(new RowDefinition());
					}
				}
			}

		   private void UpdateColumnsCollections(int maximumColumns)
		   {
			   // Mirrors the row logic, with Auto widths at odd column indices and star widths at
			   // even ones.
			   if (m_parent.ColumnDefinitions.Count > maximumColumns)
			   {
				   TrimColumnsCollection(maximumColumns);

				   return;
			   }

			   if (m_parent.ColumnDefinitions.Count == 0 && maximumColumns >= 1)
			   {
				   m_parent.ColumnDefinitions.Add(new ColumnDefinition());
			   }

			   while (m_parent.ColumnDefinitions.Count != maximumColumns)
			   {
				   if (m_parent.ColumnDefinitions.Count % 2 == 1)
				   {
					   m_parent.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto });
				   }
				   else
				   {
					   m_parent.ColumnDefinitions.Add(new ColumnDefinition());
				   }
			   }
		   }
		}
	}
}
