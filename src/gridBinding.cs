using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;

namespace NORBEDOR
{
    /// <summary>
    /// Mono's DataGridView does not follow the DataTable it is bound to as .NET's does: when the
    /// current cell reaches the new row it adds a row to the table, and a row the program adds
    /// meanwhile loses its values; and Rows.Remove takes a row off the screen but leaves it in the
    /// table. keep() makes a grid act as on .NET.
    /// </summary>
    static class gridBinding
    {
        static readonly FieldInfo newRowEditing = typeof(DataGridView).GetField("new_row_editing", BindingFlags.NonPublic | BindingFlags.Instance);

        public static void keep(DataGridView grid, Action removed)
        {
            bool removing = false;
            grid.CurrentCellChanged += (s, e) =>
            {
                // Marks the new row as already in edit, so Mono adds nothing to the table for it.
                if (newRowEditing != null && grid.CurrentCell != null && grid.CurrentCell.RowIndex == grid.NewRowIndex)
                {
                    newRowEditing.SetValue(grid, true);
                }
            };
            grid.RowsRemoved += (s, e) =>
            {
                DataTable table = grid.DataSource as DataTable;
                if (removing || table == null || grid.Disposing)
                {
                    return;
                }
                if (e.RowCount == 1 && e.RowIndex < table.Rows.Count && grid.Rows.Count - (grid.AllowUserToAddRows ? 1 : 0) < table.Rows.Count)
                {
                    // The row left the screen only: take it out of the table and show the table again.
                    DataGridViewCell cell = grid.CurrentCell;
                    int row = cell == null ? -1 : Math.Min(cell.RowIndex, table.Rows.Count - 2);
                    int column = cell == null ? 0 : cell.ColumnIndex;
                    removing = true;
                    table.Rows[e.RowIndex].Delete();
                    grid.DataSource = null;
                    grid.DataSource = table;
                    if (row >= 0)
                    {
                        grid.CurrentCell = grid.Rows[row].Cells[column];
                    }
                    removing = false;
                }
                if (removed != null)
                {
                    removed();
                }
            };
        }
    }
}
