using System.Collections.Generic;
using Microsoft.Office.Interop.Excel;

namespace ExcelSMS
{
    // Reads the cells selected in the sheet.
    public class main
    {
        private Range selection()
        {
            return (Range)Globals.ThisAddIn.Application.Selection;
        }

        public List<string> getSelectedCells()
        {
            List<string> values = new List<string>();
            foreach (Range cell in selection())
            {
                if (cell.Value2 != null)
                {
                    values.Add(cell.Value2.ToString());
                }
            }
            return values;
        }

        // The selected cells as Excel gives several: a [row, column] array; null for one cell.
        public object[,] getSelectedRows()
        {
            return selection().Value2 as object[,];
        }
    }
}
