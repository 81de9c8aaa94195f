/*
 * One Excel workbook over NPOI: a new .xls (2003) or .xlsx (2007) workbook to fill and save, or
 * the workbook at Path opened to read numbers from. Sheets, rows and columns count from 0.
 */
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace NpoiExcel
{
    public class Excel
    {
        /// <summary>
        /// Null until CreateWorkBook2003, CreateWorkBook2007 or a successful Open; only SheetNumber
        /// works without it.
        /// </summary>
        private IWorkbook workbook;
        private string path = "";

        public string Path
        {
            get { return path; }
            set { path = value; }
        }

        public int SheetNumber
        {
            // Reports 0 before any workbook exists instead of throwing.
            get { return workbook == null ? 0 : workbook.NumberOfSheets; }
        }

        public void CreateWorkBook2003()
        {
            workbook = new HSSFWorkbook();
        }

        public void CreateWorkBook2007()
        {
            workbook = new XSSFWorkbook();
        }

        /// <summary>
        /// Sheets get indexes in the order they are added, so the first one added is sheet 0 for
        /// Write.
        /// </summary>
        public void AddSheet(string name)
        {
            workbook.CreateSheet(name);
        }

        /// <summary>
        /// Fetches or creates the row and then the cell, so writes work on a fresh sheet. The sheet
        /// itself must already exist at that index.
        /// </summary>
        private ICell Cell(int sheet, int row, int column)
        {
            ISheet s = workbook.GetSheetAt(sheet);
            IRow r = s.GetRow(row) ?? s.CreateRow(row);
            return r.GetCell(column) ?? r.CreateCell(column);
        }

        public void Write(int sheet, int row, int column, string value)
        {
            Cell(sheet, row, column).SetCellValue(value);
        }

        public void Write(int sheet, int row, int column, float value)
        {
            Cell(sheet, row, column).SetCellValue(value);
        }

        public void Write(int sheet, int row, int column, int value)
        {
            Cell(sheet, row, column).SetCellValue(value);
        }

        /// <summary>
        /// FileMode.Create replaces an existing file, and Path changes only after the workbook has
        /// been written.
        /// </summary>
        public void SaveAs(string fileName)
        {
            using (FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                workbook.Write(fs);
            }
            path = fileName;
        }

        /// <summary>
        /// 打开Path处的工作簿，不能读取时返回false
        /// </summary>
        public bool Open()
        {
            // WorkbookFactory picks the .xls or .xlsx reader from the file's content. On any
            // failure the workbook is dropped so no earlier one stays in use.
            try
            {
                using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
                {
                    workbook = WorkbookFactory.Create(fs);
                }
                return true;
            }
            catch
            {
                workbook = null;
                return false;
            }
        }

        /// <summary>
        /// 读取单元格数值，行或单元格不存在时抛出异常
        /// </summary>
        public double ReadValue(int sheet, int row, int column)
        {
            // A missing row or cell comes back as null from GetRow or GetCell, so the next member
            // access throws.
            return workbook.GetSheetAt(sheet).GetRow(row).GetCell(column).NumericCellValue;
        }
    }
}
