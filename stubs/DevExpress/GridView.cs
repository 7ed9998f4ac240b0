// Plain stand-in for the third-party control suite's grid view, built on Windows Forms; members
// the view calls only.
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DrawFocusRectStyle { None }

    public class CustomRowCellEditEventArgs : System.EventArgs
    {
        public int RowHandle { get; internal set; }
        public GridColumn Column { get; internal set; }
        public RepositoryItem RepositoryItem { get; set; }
    }

    public delegate void CustomRowCellEditEventHandler(object sender, CustomRowCellEditEventArgs e);

    public class GridOptions
    {
        public bool Editable { get; set; }
        public bool EnableAppearanceFocusedCell { get; set; }
        public bool EnableAppearanceHideSelection { get; set; }
        public bool RowAutoHeight { get; set; }
        public bool ShowColumnHeaders { get; set; }
        public bool ShowDetailButtons { get; set; }
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
        public bool ShowGroupPanel { get; set; }
        public bool ShowHorzLines { get; set; }
        public bool ShowIndicator { get; set; }
        public bool ShowVertLines { get; set; }
    }

    public class GridViewAppearances
    {
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject GroupRow { get; } = new AppearanceObject();
    }

    /// <summary>
    /// Shows the DataSource list grouped by the first GroupCount SortInfo columns (ascending,
    /// through CustomColumnSort), rows in list order. Row handles: data 0, 1, ...; groups -1, -2, ...
    /// </summary>
    public class GridView : BaseView
    {
        public const int InvalidRowHandle = int.MinValue;
        private const int Indent = 12;
        private static readonly Graphics measure = Graphics.FromImage(new Bitmap(1, 1));

        private class Row
        {
            public int Handle, Level, Top, Height;
            public object Data;
            public string Text;
        }

        private readonly List<Row> rows = new List<Row>();
        private readonly List<Row> dataRows = new List<Row>();
        private readonly List<Row> groupRows = new List<Row>();
        private int focused = InvalidRowHandle;

        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        public BorderStyles BorderStyle { get; set; }
        public List<GridColumn> Columns { get; } = new List<GridColumn>();
        public List<GridColumnSortInfo> SortInfo { get; } = new List<GridColumnSortInfo>();
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public int GroupCount { get; set; }
        public string GroupFormat { get; set; }
        public GridOptions OptionsBehavior { get; } = new GridOptions();
        public GridOptions OptionsSelection { get; } = new GridOptions();
        public GridOptions OptionsView { get; } = new GridOptions();

        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event RowObjectCustomDrawEventHandler CustomDrawGroupRow;
        public event CellValueChangedEventHandler CellValueChanged;
        public event CustomRowCellEditEventHandler CustomRowCellEdit;
        public event RowCellCustomDrawEventHandler CustomDrawCell;
        public event CustomColumnSortEventHandler CustomColumnSort;
        public event MouseEventHandler MouseDown;
        public event KeyPressEventHandler KeyPress;

        public int DataRowCount
        {
            get { return dataRows.Count; }
        }

        public int FocusedRowHandle
        {
            get { return focused; }
            set
            {
                if (value == focused)
                    return;
                focused = value;
                MakeRowVisible(value, true);
                if (FocusedRowChanged != null)
                    FocusedRowChanged(this, new FocusedRowChangedEventArgs(value));
            }
        }

        private int Levels
        {
            get { return System.Math.Min(GroupCount, SortInfo.Count); }
        }

        private Row Find(int handle)
        {
            if (handle >= 0)
                return handle < dataRows.Count ? dataRows[handle] : null;
            return handle != InvalidRowHandle && -handle - 1 < groupRows.Count ? groupRows[-handle - 1] : null;
        }

        public bool IsDataRow(int rowHandle)
        {
            return rowHandle >= 0 && rowHandle < dataRows.Count;
        }

        public object GetRow(int rowHandle)
        {
            Row row = Find(rowHandle);
            return row == null ? null : row.Data;
        }

        public int GetRowLevel(int rowHandle)
        {
            Row row = Find(rowHandle);
            return row == null ? 0 : row.Level;
        }

        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            return GetValue(GetRow(rowHandle), column);
        }

        /// <summary>Writes the row object's property and raises CellValueChanged.</summary>
        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            object data = GetRow(rowHandle);
            PropertyInfo p = data == null ? null : data.GetType().GetProperty(column.FieldName);
            if (p == null)
                return;
            p.SetValue(data, value, null);
            Invalidate();
            if (CellValueChanged != null)
                CellValueChanged(this, new CellValueChangedEventArgs(rowHandle, column, value));
        }

        private static object GetValue(object data, GridColumn column)
        {
            PropertyInfo p = data == null || column.FieldName == null ? null : data.GetType().GetProperty(column.FieldName);
            return p == null ? null : p.GetValue(data, null);
        }

        public void ExpandAllGroups()
        {
        }

        public void BestFitColumns()
        {
            LayoutChanged();
        }

        /// <summary>Rebuilds the rows from the DataSource; the focused row object stays focused.</summary>
        public override void RefreshData()
        {
            object focusedData = GetRow(focused);
            rows.Clear();
            dataRows.Clear();
            groupRows.Clear();
            foreach (GridColumn c in Columns)
                c.View = this;
            IList list = GridControl == null ? null : GridControl.DataSource as IList;
            if (list != null)
                AddRows(list.Cast<object>().ToList(), 0);
            foreach (Row row in rows)
            {
                if (row.Data != null)
                {
                    row.Handle = dataRows.Count;
                    dataRows.Add(row);
                }
                else
                {
                    groupRows.Add(row);
                    row.Handle = -groupRows.Count;
                }
            }
            int handle = focused;
            Row same = focusedData == null ? null : dataRows.Find(r => r.Data == focusedData);
            if (same != null)
                handle = same.Handle;
            else if (Find(focused) == null)
                handle = dataRows.Count > 0 ? 0 : rows.Count > 0 ? rows[0].Handle : InvalidRowHandle;
            LayoutChanged();
            FocusedRowHandle = handle;
        }

        private void AddRows(List<object> items, int level)
        {
            if (level >= Levels)
            {
                foreach (object item in items)
                    rows.Add(new Row { Level = level, Data = item });
                return;
            }
            GridColumnSortInfo sort = SortInfo[level];
            List<KeyValuePair<object, List<object>>> groups = new List<KeyValuePair<object, List<object>>>();
            foreach (object item in items)
            {
                object value = GetValue(item, sort.Column);
                int i = groups.FindIndex(g => Equals(g.Key, value));
                if (i < 0)
                    groups.Add(new KeyValuePair<object, List<object>>(value, new List<object>()));
                groups[i < 0 ? groups.Count - 1 : i].Value.Add(item);
            }
            Comparer<object> comparer = Comparer<object>.Create((a, b) => Compare(sort.Column, a, b));
            string format = (GroupFormat ?? "{0}: {1}").Replace("[#image]", "");
            foreach (KeyValuePair<object, List<object>> g in groups.OrderBy(g => g.Key, comparer))
            {
                rows.Add(new Row { Level = level, Text = string.Format(format, sort.Column.Caption, g.Key, "").Trim() });
                AddRows(g.Value, level + 1);
            }
        }

        private int Compare(GridColumn column, object value1, object value2)
        {
            if (column.SortMode == ColumnSortMode.Custom && CustomColumnSort != null)
            {
                CustomColumnSortEventArgs e = new CustomColumnSortEventArgs { Column = column, Value1 = value1, Value2 = value2 };
                CustomColumnSort(this, e);
                if (e.Handled)
                    return e.Result;
            }
            return Comparer.Default.Compare(value1, value2);
        }

        private List<GridColumn> VisibleColumns
        {
            get { return Columns.Where(c => c.Visible && c.VisibleIndex >= 0).OrderBy(c => c.VisibleIndex).ToList(); }
        }

        /// <summary>Recomputes column widths, row heights and the scroll bar, then repaints.</summary>
        public void LayoutChanged()
        {
            if (GridControl == null)
                return;
            VScrollBar bar = GridControl.ScrollBar;
            int total = Measure(GridControl.ClientSize.Width);
            bool scroll = total > GridControl.ClientSize.Height;
            if (scroll)
                total = Measure(GridControl.ClientSize.Width - bar.Width);
            bar.Visible = scroll;
            bar.Maximum = System.Math.Max(0, total - 1);
            bar.LargeChange = System.Math.Max(1, GridControl.ClientSize.Height);
            bar.SmallChange = 20;
            if (!scroll)
                bar.Value = 0;
            Invalidate();
        }

        private int Measure(int width)
        {
            List<GridColumn> columns = VisibleColumns;
            int fill = width - Levels * Indent;
            List<GridColumn> stretched = new List<GridColumn>();
            foreach (GridColumn c in columns)
            {
                if (c.ColumnEdit is RepositoryItemCheckEdit)
                    c.DrawWidth = 24;
                else if (c.ColumnEdit is RepositoryItemPictureEdit || (c.OptionsColumn.FixedWidth && c.MaxWidth == 0))
                    c.DrawWidth = c.Width;
                else if (c.MaxWidth > 0)
                {
                    float best = 0;
                    foreach (Row row in dataRows)
                        best = System.Math.Max(best, measure.MeasureString(System.Convert.ToString(GetValue(row.Data, c)), CellFont(c)).Width);
                    c.DrawWidth = System.Math.Max(c.MinWidth, System.Math.Min(c.MaxWidth, (int)best + 10));
                }
                else
                {
                    stretched.Add(c);
                    continue;
                }
                fill -= c.DrawWidth;
            }
            foreach (GridColumn c in stretched)
                c.DrawWidth = System.Math.Max(50, fill / stretched.Count);

            int top = 0;
            foreach (Row row in rows)
            {
                row.Top = top;
                if (row.Data == null)
                    row.Height = Appearance.GroupRow.GetFont(GridControl.Font).Height + 12;
                else
                {
                    row.Height = 22;
                    foreach (GridColumn c in columns.Where(c => c.ColumnEdit is RepositoryItemMemoEdit))
                    {
                        SizeF size = measure.MeasureString(System.Convert.ToString(GetValue(row.Data, c)), CellFont(c), c.DrawWidth - 6);
                        row.Height = System.Math.Max(row.Height, (int)size.Height + 8);
                    }
                }
                top += row.Height;
            }
            return top;
        }

        private Font CellFont(GridColumn column)
        {
            return column.AppearanceCell.GetFont(GridControl.Font);
        }

        private int Offset
        {
            get { return GridControl.ScrollBar.Visible ? GridControl.ScrollBar.Value : 0; }
        }

        private void Invalidate()
        {
            if (GridControl != null)
                GridControl.Invalidate();
        }

        public void MakeRowVisible(int rowHandle, bool invalidate)
        {
            Row row = Find(rowHandle);
            if (row != null && GridControl != null && GridControl.ScrollBar.Visible)
            {
                VScrollBar bar = GridControl.ScrollBar;
                int height = GridControl.ClientSize.Height;
                if (row.Top < bar.Value)
                    bar.Value = row.Top;
                else if (row.Top + row.Height > bar.Value + height)
                    bar.Value = System.Math.Min(bar.Maximum, row.Top + row.Height - height);
            }
            Invalidate();
        }

        public GridHitInfo CalcHitInfo(Point point)
        {
            GridHitInfo info = new GridHitInfo { RowHandle = InvalidRowHandle };
            int y = point.Y + Offset;
            Row row = rows.Find(r => y >= r.Top && y < r.Top + r.Height);
            if (row == null)
            {
                info.HitTest = GridHitTest.EmptyRow;
                return info;
            }
            info.RowHandle = row.Handle;
            info.HitTest = row.Data == null ? GridHitTest.GroupRow : GridHitTest.Row;
            int x = Levels * Indent;
            foreach (GridColumn c in row.Data == null ? new List<GridColumn>() : VisibleColumns)
            {
                if (point.X >= x && point.X < x + c.DrawWidth)
                {
                    info.HitTest = GridHitTest.RowCell;
                    info.Column = c;
                }
                x += c.DrawWidth;
            }
            return info;
        }

        internal void OnMouseDown(MouseEventArgs e)
        {
            GridHitInfo info = CalcHitInfo(e.Location);
            if (info.RowHandle != InvalidRowHandle && e.Button == MouseButtons.Left)
                FocusedRowHandle = info.RowHandle;
            if (MouseDown != null)
                MouseDown(this, new DXMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta));
        }

        internal void OnKeyDown(KeyEventArgs e)
        {
            int i = rows.FindIndex(r => r.Handle == focused);
            if (e.KeyCode == Keys.Up && i > 0)
                FocusedRowHandle = rows[i - 1].Handle;
            else if (e.KeyCode == Keys.Down && i < rows.Count - 1)
                FocusedRowHandle = rows[i + 1].Handle;
        }

        internal void OnKeyPress(KeyPressEventArgs e)
        {
            if (KeyPress != null)
                KeyPress(this, e);
        }

        internal void Draw(Graphics g)
        {
            int width = GridControl.ClientSize.Width - (GridControl.ScrollBar.Visible ? GridControl.ScrollBar.Width : 0);
            int offset = Offset;
            foreach (Row row in rows)
            {
                Rectangle r = new Rectangle(0, row.Top - offset, width, row.Height);
                if (r.Bottom < 0 || r.Top > GridControl.ClientSize.Height)
                    continue;
                GraphicsState state = g.Save();
                g.TranslateTransform(0, r.Top);
                r.Y = 0;
                if (row.Data == null)
                    DrawGroupRow(g, row, r);
                else
                    DrawDataRow(g, row, r);
                g.Restore(state);
            }
        }

        private void DrawGroupRow(Graphics g, Row row, Rectangle r)
        {
            AppearanceObject appearance = Appearance.GroupRow.Clone();
            appearance.Font = appearance.GetFont(GridControl.Font);
            Fill(g, appearance.BackColor.IsEmpty ? Color.White : appearance.BackColor, r);
            RowObjectCustomDrawEventArgs e = new RowObjectCustomDrawEventArgs
            {
                RowHandle = row.Handle, Appearance = appearance, Graphics = g, Info = new ObjectInfoArgs { Bounds = r }
            };
            if (CustomDrawGroupRow != null)
                CustomDrawGroupRow(this, e);
            if (!e.Handled)
            {
                Rectangle text = new Rectangle(4 + row.Level * Indent, 4, r.Width - 4 - row.Level * Indent, r.Height - 4);
                DrawText(g, row.Text, appearance, text, appearance.GetForeColor(Color.Black), HorzAlignment.Near, false);
            }
        }

        private void DrawDataRow(Graphics g, Row row, Rectangle r)
        {
            bool isFocused = row.Handle == focused;
            AppearanceObject focusedRow = Appearance.FocusedRow;
            Fill(g, isFocused && !focusedRow.BackColor.IsEmpty ? focusedRow.BackColor : Color.White, r);
            Color foreColor = isFocused ? focusedRow.GetForeColor(Color.Black) : Color.Black;
            int x = Levels * Indent;
            foreach (GridColumn c in VisibleColumns)
            {
                DrawCell(g, row, c, new Rectangle(x, 0, c.DrawWidth, r.Height), foreColor);
                x += c.DrawWidth;
            }
        }

        private void DrawCell(Graphics g, Row row, GridColumn column, Rectangle cell, Color foreColor)
        {
            CustomRowCellEditEventArgs edit = new CustomRowCellEditEventArgs { RowHandle = row.Handle, Column = column, RepositoryItem = column.ColumnEdit };
            if (CustomRowCellEdit != null)
                CustomRowCellEdit(this, edit);
            object value = GetValue(row.Data, column);
            RepositoryItemCheckEdit check = edit.RepositoryItem as RepositoryItemCheckEdit;
            if (check != null)
            {
                bool on = value is bool && (bool)value;
                Image picture = check.CheckStyle == CheckStyles.UserDefined ? (on ? check.PictureChecked : check.PictureUnchecked) : null;
                if (picture != null)
                    DrawImage(g, picture, cell);
                else
                {
                    ButtonState state = (on ? ButtonState.Checked : ButtonState.Normal) | ButtonState.Flat;
                    if (check.ReadOnly || check.CheckStyle == CheckStyles.UserDefined)
                        state |= ButtonState.Inactive;
                    ControlPaint.DrawCheckBox(g, cell.X + (cell.Width - 13) / 2, cell.Y + (cell.Height - 13) / 2, 13, 13, state);
                }
                return;
            }
            if (value is Image || edit.RepositoryItem is RepositoryItemPictureEdit)
            {
                if (value is Image)
                    DrawImage(g, (Image)value, cell);
                return;
            }
            AppearanceObject appearance = column.AppearanceCell.Clone();
            appearance.Font = appearance.GetFont(GridControl.Font);
            RowCellCustomDrawEventArgs e = new RowCellCustomDrawEventArgs
            {
                RowHandle = row.Handle, Column = column, CellValue = value, Appearance = appearance, Graphics = g, Bounds = cell
            };
            if (CustomDrawCell != null)
                CustomDrawCell(this, e);
            if (!e.Handled)
            {
                Rectangle text = Rectangle.Inflate(cell, -3, -2);
                DrawText(g, System.Convert.ToString(value), appearance, text, appearance.GetForeColor(foreColor),
                    appearance.TextOptions.HAlignment, edit.RepositoryItem is RepositoryItemMemoEdit);
            }
        }

        private static void DrawText(Graphics g, string text, AppearanceObject appearance, Rectangle r, Color color, HorzAlignment align, bool wrap)
        {
            using (StringFormat format = new StringFormat())
            using (Brush brush = new SolidBrush(color))
            {
                format.Alignment = align == HorzAlignment.Center ? StringAlignment.Center : align == HorzAlignment.Far ? StringAlignment.Far : StringAlignment.Near;
                format.LineAlignment = StringAlignment.Center;
                format.Trimming = StringTrimming.EllipsisCharacter;
                if (!wrap)
                    format.FormatFlags = StringFormatFlags.NoWrap;
                g.DrawString(text, appearance.Font, brush, r, format);
            }
        }

        private static void DrawImage(Graphics g, Image image, Rectangle cell)
        {
            float scale = System.Math.Min(1f, System.Math.Min((cell.Width - 2f) / image.Width, (cell.Height - 2f) / image.Height));
            int w = (int)(image.Width * scale), h = (int)(image.Height * scale);
            g.DrawImage(image, cell.X + (cell.Width - w) / 2, cell.Y + (cell.Height - h) / 2, w, h);
        }

        private static void Fill(Graphics g, Color color, Rectangle r)
        {
            using (Brush brush = new SolidBrush(color))
                g.FillRectangle(brush, r);
        }
    }
}
