// Stand-in for FastReport's DotNetBar grid columns (DataGridViewCheckBoxXColumn,
// DataGridViewLabelXColumn), which no registry here serves: plain Windows Forms columns; the
// properties the designer files set are those of the base columns.
using System.Windows.Forms;

namespace FastReport.DevComponents.DotNetBar.Controls
{
    public class DataGridViewCheckBoxXColumn : DataGridViewCheckBoxColumn
    {
    }

    public class DataGridViewLabelXColumn : DataGridViewTextBoxColumn
    {
    }
}
