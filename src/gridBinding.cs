using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace NORBEDOR
{
    /// <summary>
    /// Mono's DataGridView does not follow the DataTable it is bound to as .NET's does: a row added
    /// to the table while the grid's new row is pending stays off the screen, and Rows.Remove takes a
    /// row off the screen but leaves it in the table. keep() makes a grid follow its table: a removed
    /// row leaves the table too, and the rows are rebuilt when they fall behind.
    /// </summary>
    static class gridBinding
    {
        static readonly HashSet<DataGridView> syncing = new HashSet<DataGridView>();

        public static void keep(DataGridView grid, Action removed)
        {
            grid.RowsRemoved += (s, e) =>
            {
                DataTable table = grid.DataSource as DataTable;
                if (syncing.Contains(grid) || table == null || grid.Disposing)
                {
                    return;
                }
                if (e.RowCount == 1 && e.RowIndex < table.Rows.Count && grid.Rows.Count - (grid.AllowUserToAddRows ? 1 : 0) < table.Rows.Count)
                {
                    syncing.Add(grid);
                    table.Rows[e.RowIndex].Delete();
                    syncing.Remove(grid);
                    sync(grid);
                }
                if (removed != null)
                {
                    removed();
                }
            };
            DataTable bound = null;
            DataRowChangeEventHandler added = (s, e) =>
            {
                if (e.Action == DataRowAction.Add && grid.IsHandleCreated)
                {
                    grid.BeginInvoke((Action)(() => sync(grid)));
                }
            };
            EventHandler bind = (s, e) =>
            {
                if (bound != null)
                {
                    bound.RowChanged -= added;
                }
                bound = grid.DataSource as DataTable;
                if (bound != null)
                {
                    bound.RowChanged += added;
                }
            };
            grid.DataSourceChanged += bind;
            bind(grid, EventArgs.Empty);
        }

        /// <summary>
        /// Drops a pending new row and rebuilds the grid's rows when they do not match the table.
        /// </summary>
        public static void sync(DataGridView grid)
        {
            DataTable table = grid.DataSource as DataTable;
            if (table == null || syncing.Contains(grid))
            {
                return;
            }
            syncing.Add(grid);
            foreach (DataRowView pending in table.DefaultView.Cast<DataRowView>().Where(v => v.IsNew).ToList())
            {
                pending.CancelEdit();
            }
            if (grid.AllowUserToAddRows && grid.Rows.Count - 1 != table.Rows.Count)
            {
                DataGridViewCell cell = grid.CurrentCell;
                int row = cell == null ? -1 : cell.RowIndex;
                int column = cell == null ? 0 : cell.ColumnIndex;
                ((CurrencyManager)grid.BindingContext[table]).Refresh();
                if (row >= 0 && row < table.Rows.Count)
                {
                    grid.CurrentCell = grid.Rows[row].Cells[column];
                }
            }
            syncing.Remove(grid);
        }
    }
}
