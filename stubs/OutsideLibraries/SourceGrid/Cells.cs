// Stand-in for SourceGrid (not served): cells, their views, controllers and editors.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevAge.Windows.Forms;

namespace SourceGrid.Cells
{
    public class Cell
    {
        private object value;
        private Views.Cell view = Views.Cell.Default;
        private int columnSpan = 1;
        private Image image;

        public Cell() { }

        public Cell(object value) { this.value = value; }

        public Cell(object value, Editors.EditorBase editor) : this(value) { Editor = editor; }

        internal Grid Owner { get; set; }

        public object Value { get { return value; } set { this.value = value; Owner?.Invalidate(); } }

        public string DisplayText { get { return value == null ? string.Empty : value.ToString(); } }

        public object Tag { get; set; }

        public string ToolTipText { get; set; }

        public Views.Cell View { get { return view; } set { view = value ?? Views.Cell.Default; Owner?.Invalidate(); } }

        public int ColumnSpan { get { return columnSpan; } set { columnSpan = Math.Max(1, value); Owner?.Invalidate(); } }

        public Image Image { get { return image; } set { image = value; Owner?.Invalidate(); } }

        public Editors.EditorBase Editor { get; set; }

        public Controllers.ControllerContainer Controller { get; } = new Controllers.ControllerContainer();

        public void AddController(Controllers.ControllerBase controller) { Controller.AddController(controller); }
    }

    public class ColumnHeader : Cell
    {
        public ColumnHeader(object value) : base(value) { }

        public bool AutomaticSortEnabled { get; set; }
    }
}

namespace SourceGrid.Cells.Views
{
    using DevAge.Drawing;
    using DevAge.Drawing.VisualElements;

    /// <summary>How a cell is drawn: background, colours, font and alignment.</summary>
    public class Cell
    {
        public static readonly Cell Default = new Cell();

        public IVisualElement Background { get; set; }

        public Color ForeColor { get; set; } = SystemColors.WindowText;

        public Color BackColor { get; set; } = Color.Empty;

        public Font Font { get; set; }

        public ContentAlignment ImageAlignment { get; set; } = ContentAlignment.MiddleLeft;

        public ContentAlignment TextAlignment { get; set; } = ContentAlignment.MiddleLeft;

        internal void Draw(Graphics g, Rectangle r, Cells.Cell cell, Font gridFont)
        {
            if (BackColor != Color.Empty)
                using (var brush = new SolidBrush(BackColor)) g.FillRectangle(brush, r);
            Background?.Draw(g, r);
            if (cell == null) return;
            var font = Font ?? gridFont;
            var text = cell.DisplayText;
            var textRect = Rectangle.Inflate(r, -2, 0);
            if (cell.Image != null)
            {
                int textWidth = text.Length == 0 ? 0 : TextRenderer.MeasureText(text, font).Width;
                int x = (int)ImageAlignment % 3 == 0 ? r.X + 2 : (int)ImageAlignment % 3 == 2 ? r.Right - 2 - cell.Image.Width - textWidth
                    : r.X + (r.Width - cell.Image.Width - textWidth) / 2;
                x = Math.Max(r.X + 2, x);
                g.DrawImage(cell.Image, new Rectangle(x, r.Y + (r.Height - cell.Image.Height) / 2, cell.Image.Width, cell.Image.Height));
                textRect = new Rectangle(x + cell.Image.Width + 2, r.Y, Math.Max(0, r.Right - x - cell.Image.Width - 4), r.Height);
            }
            TextRenderer.DrawText(g, text, font, textRect, ForeColor, Align.Flags(cell.Image != null ? ContentAlignment.MiddleLeft : TextAlignment));
        }
    }
}

namespace SourceGrid.Cells.Controllers
{
    /// <summary>Receives the events of the cells it is added to (or of every cell, when added to the grid).</summary>
    public class ControllerBase
    {
        public virtual void OnMouseDown(CellContext sender, MouseEventArgs e) { }

        public virtual void OnMouseUp(CellContext sender, MouseEventArgs e) { }

        public virtual void OnMouseMove(CellContext sender, MouseEventArgs e) { }

        public virtual void OnMouseLeave(CellContext sender, EventArgs e) { }

        public virtual void OnEditStarted(CellContext sender, EventArgs e) { }

        public virtual void OnEditEnded(CellContext sender, EventArgs e) { }

        public virtual void OnValueChanging(CellContext sender, DevAge.ComponentModel.ValueEventArgs e) { }
    }

    public class ControllerContainer
    {
        internal readonly List<ControllerBase> Items = new List<ControllerBase>();

        public void AddController(ControllerBase controller) { Items.Add(controller); }

        public void RemoveController(ControllerBase controller) { Items.Remove(controller); }
    }

    /// <summary>A cell with this controller cannot be focused or selected.</summary>
    public class Unselectable : ControllerBase
    {
        public static readonly Unselectable Default = new Unselectable();
    }

    /// <summary>Dragging the right edge of a cell with this controller resizes its column.</summary>
    public class Resizable : ControllerBase
    {
        public static readonly Resizable ResizeWidth = new Resizable();

        private Grid grid;
        private int column, startX, startWidth;

        public bool IsWidthResizing { get; private set; }

        internal static bool InResizeZone(CellContext sender, Point p)
        {
            var r = sender.Grid.CellRectangle(sender.Position);
            return p.X >= r.Right - 4 && p.X <= r.Right;
        }

        public override void OnMouseMove(CellContext sender, MouseEventArgs e)
        {
            if (!IsWidthResizing)
                sender.Grid.Cursor = InResizeZone(sender, e.Location) ? Cursors.VSplit : Cursors.Default;
        }

        public override void OnMouseLeave(CellContext sender, EventArgs e)
        {
            if (!IsWidthResizing)
                sender.Grid.Cursor = Cursors.Default;
        }

        public override void OnMouseDown(CellContext sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || !InResizeZone(sender, e.Location)) return;
            grid = sender.Grid;
            column = sender.CellRange.End.Column;
            startX = e.X;
            startWidth = grid.Columns.GetWidth(column);
            IsWidthResizing = true;
            grid.MouseMove += Grid_MouseMove;
            grid.MouseUp += Grid_MouseUp;
        }

        private void Grid_MouseMove(object sender, MouseEventArgs e)
        {
            grid.Columns.SetWidth(column, startWidth + e.X - startX);
        }

        private void Grid_MouseUp(object sender, MouseEventArgs e)
        {
            grid.MouseMove -= Grid_MouseMove;
            grid.MouseUp -= Grid_MouseUp;
            grid.Cursor = Cursors.Default;
            IsWidthResizing = false;
        }
    }
}

namespace SourceGrid.Cells.Editors
{
    /// <summary>Edits a cell's value in a control laid over the cell.</summary>
    public abstract class EditorBase
    {
        protected EditorBase(Type valueType)
        {
            ValueType = valueType;
        }

        public Type ValueType { get; private set; }

        public EditableMode EditableMode { get; set; } = EditableMode.DoubleClick | EditableMode.F2Key | EditableMode.AnyKey;

        internal abstract Control EditControl { get; }

        internal CellContext EditCellContext { get; set; }

        internal abstract object EditValue { get; set; }

        internal void StartingEdit(CellContext cellContext)
        {
            EditValue = cellContext.Value;
            OnStartingEdit(cellContext, EditControl);
        }

        protected virtual void OnStartingEdit(CellContext cellContext, Control editorControl) { }

        /// <summary>Writes the edited value to the cell, through the controllers' OnValueChanging.</summary>
        public bool ApplyEdit()
        {
            var ctx = EditCellContext;
            if (ctx.Grid == null || ctx.Cell == null) return false;
            var value = ValueType == typeof(string) || EditValue == null ? EditValue : Convert.ChangeType(EditValue, ValueType);
            var args = new DevAge.ComponentModel.ValueEventArgs(value);
            ctx.Grid.Raise(ctx, c => c.OnValueChanging(ctx, args));
            ctx.Cell.Value = args.Value;
            return true;
        }
    }

    public class TextBoxButton : EditorBase
    {
        public TextBoxButton(Type valueType) : base(valueType)
        {
            Control = new DevAgeTextBoxButton();
        }

        public DevAgeTextBoxButton Control { get; private set; }

        internal override Control EditControl { get { return Control; } }

        internal override object EditValue { get { return Control.Value; } set { Control.Value = value; } }
    }
}
