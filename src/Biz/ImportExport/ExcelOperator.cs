/*
 * Reads spreadsheet and CSV content into DataSets using three readers. OLE DB with the ACE
 * provider lists and queries sheets of the file passed to the constructor. XlsLib (XlsDocument)
 * and NPOI (HSSFWorkbook) read the first sheet of a path or stream, and a hand-written comma
 * splitter reads CSV text. The XlsLib and NPOI paths share one shape: a SetExcelColumns overload
 * builds a table named "ExcelData" from the header row and fills a list of source column numbers.
 * The matching SetExcelData overload then finds that table by name and copies only those columns,
 * so both calls must run in that order with the same list. Failures mostly surface as
 * ExcelOperateException carrying an ErrorCode constant, and several stream-taking methods close
 * the stream they are given.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Data;
using System.IO;
using System.Web;
using VALRELIO.Runtime.Serialization.Json;
using VALRELIO.Runtime.Serialization.XML;
using XlsLib;
using NPOI.HSSF.UserModel;
using VALRELIO.AppFrame.Biz.Batch;

namespace VALRELIO.AppFrame.Biz.ImportExport
{
    /// <summary>
    /// ExcelPath is set only by the path constructor. The OLE DB methods and GetWorkSheetListForXLS
    /// read it, so they need that constructor; methods that take their own path or stream ignore
    /// it.
    /// </summary>
    public class ExcelOperator
    {
        #region 成员变量

        /// <summary>
        /// excel文件路径
        /// </summary>
        private string _excelpath;

        #endregion

        #region 属性

        /// <summary>
        /// excel文件路径
        /// </summary>
        public string ExcelPath
        {
            get { return _excelpath; }
        }

        #endregion

        /// <summary>
        /// 构造方法
        /// </summary>
        public ExcelOperator()
        {
        }

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="excelPath">excel文件路径</param>
        public ExcelOperator(string excelPath)
        {
            // The field is stored before the check because CheckFileExist() reads it. A missing
            // file, or a null path for which File.Exists returns false, makes construction fail
            // with CANNOT_FOUND_EXCELFILE.
            _excelpath = excelPath;

            //验证路径是否存在
            bool isExist = CheckFileExist();
            if (isExist == false)
            {
                throw new ExcelOperateException(ErrorCode.CANNOT_FOUND_EXCELFILE);
            }
        }

        /// <summary>
        /// 获得SQL连接
        /// </summary>
        /// <returns></returns>
        private OleDbConnection GetOleDbConnection()
        {
            OleDbConnection conn = null;

            try
            {
                // HDR=YES makes the provider treat the first row of each sheet as column names.
                // The path is concatenated into the string as given.
                String connString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + ExcelPath + ";OLE DB Services=-4;Extended Properties='Excel 12.0;HDR=YES'";

                conn = new OleDbConnection(connString);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // The connection is only constructed here and never opened, so this Close leaves
                // it usable; callers open it themselves.
                if (conn != null)
                {
                    conn.Close();
                }
            }

            return conn;
        }

        /// <summary>
        /// 获取工作簿列表, 只能获取 Excel 2007以上格式的文件
        /// </summary>
        public List<string> GetWorkSheetListForOLEDB()
        {
            List<string> workSheetList = new List<string>();

            OleDbConnection conn = GetOleDbConnection();

            if (conn != null)
            {
                try
                {
                    conn.Open();

                    // The restriction array filters the fourth schema column to "TABLE". row[2] is
                    // TABLE_NAME in the OLE DB Tables schema, so the returned names are the
                    // provider's sheet names, usable with GetWorkSheetData.
                    DataTable dt = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });

                    foreach (DataRow row in dt.Rows)
                    {
                        workSheetList.Add(row[2].ToString());
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    conn.Close();
                }
            }

            return workSheetList;
        }

        /// <summary>
        /// 获取工作簿的数据集
        /// </summary>
        /// <param name="workSheetName">工作簿名字</param>
        /// <returns>数据集</returns>
        public DataSet GetWorkSheetData(String workSheetName)
        {
            DataSet ds = new DataSet();

            OleDbConnection conn = null;

            try
            {
                conn = GetOleDbConnection();
                if (conn != null)
                {
                    conn.Open();

                    // A name without "$" gets one appended, and brackets are removed so the name
                    // stays inside one bracketed identifier. For example, "Sheet1" becomes SELECT
                    // * FROM [Sheet1$]. A name that already contains "$" anywhere is kept as is.
                    if (workSheetName.IndexOf("$") == -1)
                    {
                        workSheetName += "$";
                    }

                    String strSql = string.Format("SELECT * FROM [{0}]", workSheetName.Replace("[", string.Empty).Replace("]", string.Empty));

                    // The adapter receives the connection string rather than conn, so Fill opens
                    // and closes its own connection and adds one table to ds; conn is closed in
                    // finally.
                    OleDbDataAdapter oleDa = new OleDbDataAdapter(strSql, conn.ConnectionString);

                    oleDa.Fill(ds);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }
            }

            return ds;
        }

        /// <summary>
        /// 获取工作簿列表, 只能获取  Excel 2007以下格式的文件
        /// </summary>
        public ArrayList GetWorkSheetListForXLS()
        {
            ArrayList workSheetList = new ArrayList();

            // Lists every worksheet name of the file at ExcelPath in workbook order.
            XlsDocument xls = new XlsDocument(ExcelPath);

            int count = xls.Workbook.Worksheets.Count;

            for (int i = 0; i < count; i++)
            {
                workSheetList.Add(xls.Workbook.Worksheets[i].Name);
            }

            return workSheetList;
        }

        public List<string> GetExcelColunmsForXLS(Stream fileStream)
        {
            XlsDocument xls = new XlsDocument(fileStream);
            // Only row 1 of the first worksheet is read as the header, since this code uses
            // 1-based XlsLib rows and columns. A header row with zero cells raises
            // CANNOT_FOUND_EXCELDATA.
            int colCount = xls.Workbook.Worksheets[0].Rows[1].CellCount;

            if (colCount == 0)
            {
                throw new ExcelOperateException(ErrorCode.CANNOT_FOUND_EXCELDATA);
            }

            List<string> columns = new List<string>();
            Rows rows = xls.Workbook.Worksheets[0].Rows;
            //判断该列内容是否为空字符，为空时跳过此列
            for (int i = 0; i < colCount; i++)
            {
                // Positions 1 to CellCount are read and empty header texts are dropped, so the
                // result can be shorter than CellCount and records no column numbers.
                Cell cell = rows[1].GetCell(Convert.ToUInt16(i + 1));
                if (!string.IsNullOrEmpty(cell.Value.ToString()))
                {
                    columns.Add(cell.Value.ToString());
                }

            }
            return columns;
        }

        /// <summary>
        /// 往dataset 增加Excel的col集
        /// </summary>
        /// <param name="ds">dataset对象</param>
        /// <param name="xls">XlsDocument对象</param>
        private void SetExcelColumns(DataSet ds, XlsDocument xls, List<int> colNumber)
        {
            //dataset增加DataTable
            DataTable dt = new DataTable("ExcelData");

            // MaxCellCol bounds the scan, so gaps in the header row are visited too; each position
            // is checked with CellExists before it is read.
            int colCount = xls.Workbook.Worksheets[0].Rows[1].MaxCellCol;

            if (colCount == 0)
            {
                throw new ExcelOperateException(ErrorCode.CANNOT_FOUND_EXCELDATA);
            }

            Rows rows = xls.Workbook.Worksheets[0].Rows;
            //增加行记录
            Row sheetRow = rows[1];

            //增加列，需要设置最大行下标为1, 如果该列内容为空，跳过增加此列
            for (int i = 1; i <= colCount; i++)
            {
                bool existCell = sheetRow.CellExists(Convert.ToUInt16(i));

                if (existCell)
                {
                    Cell cellTmp = sheetRow.CellAtCol(Convert.ToUInt16(i));

                    if (cellTmp.Value != null && cellTmp.Value.ToString().Length >= 1)
                    {
                        DataColumn column = new DataColumn();
                        column.ColumnName = cellTmp.Value.ToString();

                        // A repeated header name gets its 1-based column number appended; for
                        // example, a second "Name" in column 5 becomes "Name5". colNumber receives
                        // the same number so the data pass knows the source column of each table
                        // column.
                        if (dt.Columns.Contains(cellTmp.Value.ToString()))
                        {
                            column.ColumnName = cellTmp.Value.ToString() + i.ToString();
                        }

                        dt.Columns.Add(column);
                        colNumber.Add(i);
                    }


                }

            }
            // The table name "ExcelData" is what SetExcelData looks up.
            ds.Tables.Add(dt);
        }

        /// <summary>
        /// 往dataset 增加Excel的数据集
        /// </summary>
        /// <param name="ds">dataset对象</param>
        /// <param name="xls">XlsDocument对象</param>
        private void SetExcelData(DataSet ds, XlsDocument xls, List<int> colNumber)
        {
            DataTable dt = ds.Tables["ExcelData"];
            Rows rows = xls.Workbook.Worksheets[0].Rows;

            // Data starts at row 2, just below the header, and runs through rows.Count; RowExists
            // skips row numbers that hold no row.
            for (int i = 2; i <= rows.Count; i++)
            {
                bool exist = rows.RowExists(Convert.ToUInt16(i));

                if (exist)
                {
                    //增加行记录
                    DataRow row = dt.NewRow();
                    //记录空单元格数目,为了合并excel中`空行,即空行行数等于该excel表总数据列数时,不合并到dataset
                    int nullCount = 0;

                    // Table column j-1 is filled from sheet column colNumber[j-1], keeping
                    // positions aligned with SetExcelColumns. A missing cell leaves the field
                    // unset while an empty cell stores an empty string, and both count toward
                    // nullCount.
                    for (int j = 1; j <= colNumber.Count; j++)
                    {
                        //判断该行该列单元格是否存在
                        bool cellExist = rows[Convert.ToUInt16(i)].CellExists(Convert.ToUInt16(colNumber[j - 1]));

                        if (cellExist == false)
                        {
                            nullCount++;
                        }
                        else
                        {
                            Cell cell = rows[Convert.ToUInt16(i)].CellAtCol(Convert.ToUInt16(colNumber[j - 1]));

                            //单元格的值为空,跳过
                            if (cell.Value == null || cell.Value.ToString().Length < 1)
                            {
                                nullCount++;
                                row[dt.Columns[j - 1]] = string.Empty;
                            }
                            else
                            {
                                row[dt.Columns[j - 1]] = cell.Value.ToString();
                            }
                        }
                    }

                    //判断该excel行是否为空行
                    if (nullCount != dt.Columns.Count)
                    {
                        // A row is added only if some kept column had a value; with 3 columns and
                        // nullCount 3 the row is dropped. Later rows are still read, unlike the
                        // NPOI reader, which stops at the first blank row.
                        dt.Rows.Add(row);
                    }
                }
            }
        }

        /// <summary>
        /// 返回Excel内容的数据集.只能读取 Excel 2007以下格式的文件
        /// </summary>
        /// <param name="filePath">Excel文件路径</param>
        /// <returns>数据集</returns>
        public DataSet GetDataSetByExcel(string filePath)
        {
            // This checks filePath, not ExcelPath. A load failure in XlsDocument becomes
            // ERROR_FORMART_EXCEL, while errors while building the table pass through unchanged.
            bool isExist = CheckFileExist(filePath);

            if (isExist == false)
            {
                throw new ExcelOperateException(ErrorCode.CANNOT_FOUND_EXCELFILE);
            }

            //使用XlsDocument读取excel表格,加载Excel文档
            XlsDocument xls = null;
            try
            {

                xls = new XlsDocument(filePath);
            }
            catch
            {
                throw new ExcelOperateException(ErrorCode.ERROR_FORMART_EXCEL);
            }

            DataSet ds = new DataSet();

            //存储excel中的有效列对应的序号.
            List<int> colNumber = new List<int>();

            try
            {
                //往dataset 增加表结构
                SetExcelColumns(ds, xls, colNumber);

                //往dataset 增加Excel的数据集
                SetExcelData(ds, xls, colNumber);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return ds;
        }

        /// <summary>
        /// 返回Excel内容的数据集.只能读取 Excel 2007以下格式的文件
        /// </summary>
        /// <param name="fileStream">Excel文件流</param>
        /// <returns>数据集</returns>
        public DataSet GetDataSetByExcel(System.IO.Stream fileStream)
        {
            //加载Excel文档

            XlsDocument xls = null;
            try
            {
                xls = new XlsDocument(fileStream);
            }
            catch
            {
                // The stream is closed both when loading fails and after the table is built, so
                // the caller cannot reuse it.
                if (fileStream != null)
                {
                    fileStream.Close();
                }

                throw new ExcelOperateException(ErrorCode.ERROR_FORMART_EXCEL);
            }

            DataSet ds = new DataSet();

            //存储excel中的有效列对应的序号.
            List<int> colNumber = new List<int>();

            try
            {
                //往dataset 增加表结构
                SetExcelColumns(ds, xls, colNumber);

                //往dataset 增加Excel的数据集
                SetExcelData(ds, xls, colNumber);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Close();
                }
            }

            return ds;
        }

        public List<string> GetExcelColunms(Stream fileStream)
        {
            //创建Excel Workbook 实例
            HSSFWorkbook workbook;

            try
            {
                // The stream is closed only when the workbook cannot be loaded; on success it
                // stays open and remains the caller's to close.
                workbook = new HSSFWorkbook(fileStream);
            }
            catch
            {
                if (fileStream != null)
                {
                    fileStream.Close();
                }

                throw new ExcelOperateException(ErrorCode.ERROR_FORMART_EXCEL);
            }

            List<string> columns = new List<string>();

            //创建Excel  sheet 实例

            HSSFSheet sheet = workbook.GetSheetAt(0) as HSSFSheet;

            //最大列
            HSSFRow row = sheet.GetRow(0) as HSSFRow;

            // NPOI rows are 0-based, so row 0 is the header of the first sheet; a missing header
            // row is reported as ERROR_FORMART_EXCEL.
            if (row == null)
            {
                throw new ExcelOperateException(ErrorCode.ERROR_FORMART_EXCEL);
            }

            // LastCellNum is one past the last cell index, so j < cellCountMax visits every header
            // position. Null and whitespace-only cells are skipped.
            int cellCountMax = row.LastCellNum;

            //写入标题
            for (int j = 0; j < cellCountMax; j++)
            {
                HSSFCell cell = row.GetCell(j) as NPOI.HSSF.UserModel.HSSFCell;

                if (cell != null)
                {
                    //将其他Excel 管理工具创建的空格去除
                    if (!string.IsNullOrWhiteSpace(row.GetCell(j).ToString()))
                    {
                        columns.Add(cell.ToString());
                    }

                }
            }

            return columns;
        }

        public DataSet GetExcelData(string filePath)
        {
            bool isExist = CheckFileExist(filePath);

            if (isExist == false)
            {
                throw new ExcelOperateException(ErrorCode.CANNOT_FOUND_EXCELFILE);
            }

            // ImportUtils supplies the stream, and it is closed on every path after this point.
            Stream fileStream = ImportUtils.GetFileStream(filePath);

            //创建Excel Workbook 实例
            HSSFWorkbook workBook;

            try
            {
                workBook = new HSSFWorkbook(fileStream);
            }
            catch
            {
                if (fileStream != null)
                {
                    fileStream.Close();
                }

                throw new ExcelOperateException(ErrorCode.ERROR_FORMART_EXCEL);
            }

            DataSet ds = new DataSet();

            //存储excel中的有效列对应的序号.
            List<int> colNumber = new List<int>();

            try
            {
                //往dataset 增加表结构
                SetExcelColumns(ds, workBook, colNumber);

                //往dataset增加数据集
                SetExcelData(ds, workBook, colNumber);
            }
            catch
            {
                // Every error from the column or data step, including a missing header row,
                // surfaces as ERROR_FORMART_EXCEL, without the original exception attached.
                throw new ExcelOperateException(ErrorCode.ERROR_FORMART_EXCEL);
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Close();
                }
            }

            return ds;
        }

        public DataSet GetExcelData(Stream stream)
        {
            HSSFWorkbook workBook;

            try
            {
                // Same flow as the path overload, but the caller's stream is closed on every path.
                workBook = new HSSFWorkbook(stream);
            }
            catch
            {
                if (stream != null)
                {
                    stream.Close();
                }

                throw new ExcelOperateException(ErrorCode.ERROR_FORMART_EXCEL);
            }

            DataSet ds = new DataSet();

            //存储excel中的有效列对应的序号.
            List<int> colNumber = new List<int>();

            try
            {
                //往dataset 增加表结构
                SetExcelColumns(ds, workBook, colNumber);

                //往dataset增加数据集
                SetExcelData(ds, workBook, colNumber);
            }
            catch
            {
                throw new ExcelOperateException(ErrorCode.ERROR_FORMART_EXCEL);
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                }
            }

            return ds;
        }

        /// <summary>
        /// 从Excel文件添加列
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="workBook"></param>
        private void SetExcelColumns(DataSet ds, HSSFWorkbook workBook, List<int> colNumber)
        {
            //创建datatable
            DataTable dt = new DataTable("ExcelData");

            //创建Excel  sheet 实例
            HSSFSheet sheet = workBook.GetSheetAt(0) as NPOI.HSSF.UserModel.HSSFSheet;

            //添加表头
            HSSFRow row = sheet.GetRow(0) as HSSFRow;

            if (row == null)
            {
                throw new ExcelOperateException(ErrorCode.ERROR_FORMART_EXCEL);
            }

            int cellCountMax = row.LastCellNum;

            for (int j = 0; j < cellCountMax; j++)
            {
                HSSFCell cell = row.GetCell(j) as HSSFCell;

                if (cell != null)
                {
                    //将其他Excel 管理工具创建的空格去除
                    if (!string.IsNullOrWhiteSpace(row.GetCell(j).ToString()))
                    {
                        //存储excel中的有效列对应的序号.
                        colNumber.Add(j);

                        // colNumber stores the 0-based index j, but a duplicate name gets j + 1
                        // appended. A second "Name" at index 4 therefore becomes "Name5", the same
                        // label the XlsLib reader gives column 5.
                        dt.Columns.Add(dt.Columns.Contains(cell.ToString()) ? cell.ToString() + (j + 1) : cell.ToString());
                    }

                }
            }

            ds.Tables.Add(dt);
        }

        /// <summary>
        /// 添加内容
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="workBook"></param>
        private void SetExcelData(DataSet ds, HSSFWorkbook workBook, List<int> colNumber)
        {
            //创建Excel  sheet 实例
            HSSFSheet sheet = workBook.GetSheetAt(0) as HSSFSheet;

            //创建datatable
            DataTable dt = ds.Tables["ExcelData"];

            //从第二行 开始写入数据
            for (int j = (sheet.FirstRowNum + 1); j <= sheet.LastRowNum; j++)
            {
                // Reading runs from the row after FirstRowNum through LastRowNum. A null row ends
                // the whole read through return, so rows after a gap are not imported.
                HSSFRow row = sheet.GetRow(j) as HSSFRow;

                if (row == null)
                {
                    return;
                }

                DataRow drNew = dt.NewRow();

                //记录非空单元格数目，如果是空行，停止读取
                int rowCounter = 0;

                // drNew[k] matches table column k because SetExcelColumns added columns in
                // colNumber order; only non-blank cells increase rowCounter.
                for (int k = 0; k < colNumber.Count; k++)
                {
                    if (row.GetCell(colNumber[k]) == null)
                    {
                        drNew[k] = string.Empty;
                    }
                    else if (String.IsNullOrWhiteSpace(row.GetCell(colNumber[k]).ToString()))
                    {
                        drNew[k] = string.Empty;
                    }
                    else
                    {
                        drNew[k] = row.GetCell(colNumber[k]).ToString();
                        rowCounter++;
                    }
                }
                // A row with no non-blank kept cell ends the import; a fully blank sheet row 10
                // means rows 11 onward are ignored.
                if (rowCounter == 0)
                    return;
                dt.Rows.Add(drNew);
            }
        }

        public static T DeserializeToObject<T>(string jsonString)
        {
            // Delegates to JSONHelper, with T chosen by the caller.
            return JSONHelper.DeserializeToObject<T>(jsonString);
        }

        public DataSet GetDataSetByCSV(string fileName)
        {
            DataSet ds = new DataSet();

            // ImportUtils supplies both stream and reader. Any parse error becomes
            // CANNOT_LOAD_FILE, and both are closed afterwards, on success too.
            FileStream stream = ImportUtils.GetFileStreamTemp(fileName);

            StreamReader reader = ImportUtils.GetStreamReader(stream);

            try
            {
                ds = CreateDataSetByStreamReader(reader);
            }
            catch
            {
                throw new ExcelOperateException(ErrorCode.CANNOT_LOAD_FILE);
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                }

                if (reader != null)
                {
                    reader.Close();
                }
            }

            return ds;
        }

        public DataSet GetDataSetByCSV(FileStream stream)
        {
            //创建ds 用于返回         
            DataSet ds = new DataSet();

            // The caller's stream is closed in finally along with the reader.
            StreamReader reader = ImportUtils.GetStreamReader(stream);

            try
            {
                ds = CreateDataSetByStreamReader(reader);
            }
            catch
            {
                throw new ExcelOperateException(ErrorCode.CANNOT_LOAD_FILE);
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                }

                if (reader != null)
                {
                    reader.Close();
                }
            }

            return ds;

        }

        private DataSet CreateDataSetByStreamReader(StreamReader reader)
        {
            DataSet ds = new DataSet();

            // The result holds exactly one table named "ExcelData", the same shape the spreadsheet
            // readers return.
            DataTable dt = GetDataTableByStreamReader(reader);

            ds.Tables.Add(dt);

            return ds;
        }

        private DataTable GetDataTableByStreamReader(StreamReader reader)
        {
            //CSV转Datatable
            DataTable dt = new DataTable("ExcelData");

            //表内容
            String strLine = "";

            //表内容依据分隔符分割后的字符串数组
            String[] fields;

            //表头列数
            int iColumnCounts = 0;

            //表头行标识
            bool isFirst = true;

            //存储表头中的有效列对应的序号.
            List<int> colNumber = new List<int>();

            // The first line read is the header, even if blank; every later line, blank ones
            // included, becomes a row.
            while ((strLine = reader.ReadLine()) != null)
            {
                //根据逗号进行内容分割（引号内的逗号不分割）
                fields = SplitCsvLine(strLine);

                if (isFirst)
                {
                    isFirst = false;
                    // iColumnCounts counts all header fields, including empty ones. Empty names
                    // get no column, and colNumber keeps each kept field's index; a duplicate name
                    // gets its 1-based position appended, so a second "Id" at index 2 becomes
                    // "Id3".
                    iColumnCounts = fields.Length;
                    for (int i = 0; i < iColumnCounts; i++)
                    {
                        if (!string.IsNullOrEmpty(fields[i]))
                        {
                            DataColumn dc = new DataColumn(dt.Columns.Contains(fields[i]) ? fields[i] + (i + 1) : fields[i]);
                            dt.Columns.Add(dc);
                            colNumber.Add(i);
                        }
                    }
                }
                else
                {
                    DataRow dr = dt.NewRow();

                    int iRealCellsCount = fields.Length;

                    // Example: header "A,,B" gives columns A and B, colNumber [0,2] and
                    // iColumnCounts 3. For line "1,2", iRealCellsCount is 2 and dr[0] is "1"; the
                    // loop then stops because colNumber[1] = 2 is not below 2 fields, leaving B
                    // unset.
                    if (iRealCellsCount > iColumnCounts)
                    {
                        iRealCellsCount = iColumnCounts;
                    }

                    if (iRealCellsCount > dt.Columns.Count)
                    {
                        iRealCellsCount = dt.Columns.Count;
                    }

                    for (int i = 0; i < iRealCellsCount && colNumber[i] < fields.Length; i++)
                    {
                        dr[i] = fields[colNumber[i]];
                    }

                    dt.Rows.Add(dr);
                }
            }

            return dt;
        }

        /// <summary>
        /// 按逗号分割CSV行；引号括起的字段可含逗号，其中的两个引号为一个引号
        /// </summary>
        private static string[] SplitCsvLine(string line)
        {
            List<string> fields = new List<string>();
            System.Text.StringBuilder field = new System.Text.StringBuilder();
            // A quote opens quoting only at the start of a field. Inside quotes, a comma is kept
            // and a doubled quote yields one quote, so a,"b,c","d""e" splits into a | b,c | d"e. A
            // quote in the middle of an unquoted field is kept as a character, and fields are not
            // trimmed.
            bool inQuotes = false;
            for (int i = 0; i < line.Length; i++)
            {
                if (line[i] == '"' && inQuotes && i + 1 < line.Length && line[i + 1] == '"')
                {
                    field.Append('"');
                    i++;
                }
                else if (line[i] == '"' && (inQuotes || field.Length == 0))
                {
                    inQuotes = !inQuotes;
                }
                else if (line[i] == ',' && !inQuotes)
                {
                    fields.Add(field.ToString());
                    field.Length = 0;
                }
                else
                {
                    field.Append(line[i]);
                }
            }
            // The last field is added after the loop, so a trailing comma yields a final empty
            // field and an empty line yields one empty field.
            fields.Add(field.ToString());
            return fields.ToArray();
        }

        /// <summary>
        /// 检查文件是否存在
        /// </summary>
        /// <returns></returns>
        private bool CheckFileExist()
        {
            // File.Exists returns false rather than throwing for null, empty or inaccessible
            // paths.
            return System.IO.File.Exists(_excelpath);
        }

        /// <summary>
        /// 检查文件是否存在
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <returns></returns>
        public bool CheckFileExist(string filePath)
        {
            return System.IO.File.Exists(filePath);
        }

        /// <summary>
        /// 转换stream为byte[]
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        public static byte[] StreamToBytes(Stream stream)
        {
            // The buffer is sized from stream.Length, so the stream must be seekable. The read
            // starts at the current position, and the seek afterwards leaves the stream at
            // position 0 for the next reader.
            byte[] bytes = new byte[stream.Length];

            stream.Read(bytes, 0, bytes.Length);

            stream.Seek(0, SeekOrigin.Begin);

            return bytes;
        }

        /// <summary>
        /// 转换memoryStream为byte[]
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        public static byte[] MemoryStreamToBytes(Stream stream)
        {
            // The as cast yields null for any stream that is not a MemoryStream. ToArray returns
            // the whole content regardless of Position.
            MemoryStream ms = stream as MemoryStream;
            byte[] bytes = ms.ToArray();

            return bytes;
        }

        /// <summary>
        /// 将byte[]转换为stream
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static Stream BytesToStream(byte[] bytes)
        {
            return new MemoryStream(bytes);
        }

        public static string SerializeToJsonString(object obj)
        {
            return JSONHelper.SerializeToJsonString(obj);
        }
    }
}
