/*
 * Stand-in for the Jet OLE DB provider (Provider=Microsoft.Jet.OLEDB.4.0) that InitFile reads
 * Excel workbooks through; Mono has no OLE DB. Compiled into BLDC only where the OS isn't Windows,
 * so InitFile's own code runs unchanged. It reads the workbook named by "Data Source" with NPOI and
 * answers as Jet does with HDR=no: the schema table lists the sheets as "Name$" ("'My Name$'" when
 * the name has a space) in its TABLE_NAME column, and "SELECT * FROM [Name$]" fills every row of
 * that sheet into columns F1...Fn with each cell's text.
 */
using System.IO;
using NPOI.SS.UserModel;

namespace System.Data.OleDb
{
    public sealed class OleDbSchemaGuid
    {
        public static readonly Guid Tables = new Guid("c8b52229-5cf3-11ce-ade5-00aa0044773d");
    }

    public class OleDbConnection
    {
        private IWorkbook workbook;

        public string ConnectionString { get; set; }

        internal IWorkbook Workbook
        {
            get { return workbook; }
        }

        public void Open()
        {
            string source = null;
            foreach (string part in ConnectionString.Split(';'))
            {
                string[] pair = part.Split(new char[] { '=' }, 2);
                if (pair.Length == 2 && pair[0].Trim().Equals("Data Source", StringComparison.OrdinalIgnoreCase))
                {
                    source = pair[1].Trim();
                }
            }
            if (source == null)
            {
                throw new InvalidOperationException("No Data Source in the connection string");
            }
            using (FileStream fs = new FileStream(source, FileMode.Open, FileAccess.Read))
            {
                workbook = WorkbookFactory.Create(fs);
            }
        }

        public void Close()
        {
            workbook = null;
        }

        public DataTable GetOleDbSchemaTable(Guid schema, object[] restrictions)
        {
            DataTable table = new DataTable("Tables");
            table.Columns.Add("TABLE_CATALOG");
            table.Columns.Add("TABLE_SCHEMA");
            table.Columns.Add("TABLE_NAME");
            table.Columns.Add("TABLE_TYPE");
            for (int i = 0; i < workbook.NumberOfSheets; i++)
            {
                string name = workbook.GetSheetName(i) + "$";
                if (name.IndexOf(' ') >= 0)
                {
                    name = "'" + name + "'";
                }
                table.Rows.Add(null, null, name, "TABLE");
            }
            return table;
        }
    }

    public class OleDbDataAdapter
    {
        private string commandText;
        private OleDbConnection connection;

        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
        {
            commandText = selectCommandText;
            connection = selectConnection;
        }

        /// <summary>
        /// Answers "SELECT * FROM [Name$]": every row of sheet Name into table srcTable.
        /// </summary>
        public int Fill(DataSet dataSet, string srcTable)
        {
            int start = commandText.IndexOf('[');
            int end = commandText.LastIndexOf(']');
            string name = commandText.Substring(start + 1, end - start - 1).Trim('\'');
            if (name.EndsWith("$"))
            {
                name = name.Substring(0, name.Length - 1);
            }
            ISheet sheet = connection.Workbook.GetSheet(name);
            if (sheet == null)
            {
                throw new InvalidOperationException("No sheet " + name);
            }
            DataTable table = dataSet.Tables.Contains(srcTable) ? dataSet.Tables[srcTable] : dataSet.Tables.Add(srcTable);
            int columns = 0;
            for (int r = sheet.FirstRowNum; r <= sheet.LastRowNum; r++)
            {
                IRow row = sheet.GetRow(r);
                if (row != null && row.LastCellNum > columns)
                {
                    columns = row.LastCellNum;
                }
            }
            while (table.Columns.Count < columns)
            {
                table.Columns.Add("F" + (table.Columns.Count + 1));
            }
            DataFormatter formatter = new DataFormatter();
            int count = 0;
            for (int r = sheet.FirstRowNum; r <= sheet.LastRowNum && columns > 0; r++)
            {
                IRow row = sheet.GetRow(r);
                DataRow dataRow = table.NewRow();
                for (int c = 0; row != null && c < columns; c++)
                {
                    ICell cell = row.GetCell(c);
                    if (cell != null)
                    {
                        dataRow[c] = formatter.FormatCellValue(cell);
                    }
                }
                table.Rows.Add(dataRow);
                count++;
            }
            return count;
        }
    }
}
