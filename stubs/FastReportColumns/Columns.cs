// Stand-in for FastReport's DotNetBar grid columns (DataGridViewCheckBoxXColumn,
// DataGridViewLabelXColumn), which no registry here serves: plain Windows Forms columns; the
// properties the designer files set are those of the base columns.
using System.Drawing;
using System.Windows.Forms;

namespace FastReport.DevComponents.DotNetBar.Controls
{
    public class DataGridViewCheckBoxXColumn : DataGridViewCheckBoxColumn
    {
    }

    public class DataGridViewLabelXColumn : DataGridViewTextBoxColumn
    {
        public DataGridViewLabelXColumn()
        {
            CellTemplate = new DataGridViewLabelXCell();
        }
    }

    /// <summary>A label cell: a click anywhere in it is a click on its content, even when it is empty.</summary>
    public class DataGridViewLabelXCell : DataGridViewTextBoxCell
    {
        protected override Rectangle GetContentBounds(Graphics graphics, DataGridViewCellStyle cellStyle, int rowIndex) =>
            new Rectangle(0, 0, OwningColumn.Width, DataGridView.Rows[rowIndex].Height);
    }
}
