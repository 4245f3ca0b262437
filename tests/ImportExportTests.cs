/*
 * Drives the example pages' import and export actions end to end through the host. Exports are
 * checked by reading the written .xls or CSV back. Imports are checked by uploading a sheet into
 * the temp folder and then querying the stored units, regions or expenses. Column matching is a
 * two-step exchange: GetConfigFieldList returns a JSON proposal, the test edits its SourceField
 * bindings, and the text goes back to SetConfigFieldList. Other tests call the converters,
 * ExcelOperator and ImportUtils directly.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using Example;
using Newtonsoft.Json.Linq;
using VALRELIO.AppFrame;
using VALRELIO.AppFrame.Biz.ImportExport;
using VALRELIO.Runtime.Common.Download;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.WebUI.Controllers;
using Xunit;

namespace AppFrame.Tests
{
    public class ImportExportTests : HostTest
    {
        /// <summary>
        /// Stores one unit through Insert, which takes a JSON array holding one object, with Kind
        /// given as the enum name.
        /// </summary>
        private static void Unit(string code, string name, string kind)
        {
            Call("Example.UnitListPage", "Insert", "[{\"Code\":\"" + code + "\",\"Name\":\"" + name + "\",\"Kind\":\"" + kind + "\"}]");
        }

        /// <summary>
        /// Reads the stored units through the QueryByCriteria pager; the assertions expect them in
        /// insertion order.
        /// </summary>
        private static UnitQuery[] Units()
        {
            return ((IWebUIPager)Call("Example.UnitListPage", "QueryByCriteria", "[{\"QueryEntity\":\"Example.UnitQuery\"}]")).Data.Cast<UnitQuery>().ToArray();
        }

        [Fact]
        public void ExportWritesTheSelectedRowsWithEnumsAndReferencesAsText()
        {
            Unit("kg", "Kilogram", "Mass");
            Unit("m", "Metre", "Length");
            // InsertEntity returns the new row's ID, which the product then carries as its
            // CategoryTreeBase value.
            long fruit = (long)Call("Example.ProductCategory", "InsertEntity", "[{\"Code\":\"F\",\"Name\":\"Fruit\"}]");
            Call("Example.ProductEditPage", "Insert", "[{\"Code\":\"AP\",\"Name\":\"Apple\",\"CategoryTreeBase\":" + fruit + "}]");

            // Export takes the entity name, a comma-separated column list and a query plan.
            // Filtered to Code = m, it returns an empty string and writes only that unit, with
            // Kind as the text Length.
            Assert.Equal("", Call("Example.UnitListPage", "Export", "[\"Example.UnitQuery\",\"Code,Kind\",{\"QueryEntity\":\"Example.UnitQuery\",\"Filters\":[{\"Name\":\"Code\",\"Op\":\"Equal\",\"Value\":\"m\"}]}]"));
            // The file name is the entity's short name followed by the current time, and only the
            // prefix down to the hour is compared.
            Assert.StartsWith("UnitQuery" + DateTime.Now.ToString("yyyyMMddHH"), Path.GetFileName(DownloadManager.LastFile));
            Assert.Equal(new[] { new[] { "Code", "Kind" }, new[] { "m", "Length" } }, Cells(DownloadManager.LastFile));

            // An empty column list gives Unit's full export configuration; setting its first
            // column to right alignment has to show on the data cells in row 1.
            ExportConfig config = ExportUtils.GetExportConfig("Example.Unit", "");
            config.ExportColumList[0].Position = HorizontalAlignment.Right;
            var many = Enumerable.Range(0, 600).Select(i => (IEntity)new Unit { Code = "u" + i, Name = "Unit " + i }).ToList();
            var sheet = new NPOI.HSSF.UserModel.HSSFWorkbook(ExportUtils.GetStream(many, config)).GetSheetAt(0);
            // Row 0 holds the headers, so the 600th entity, u599, lies on row 600; the Code column
            // is found by property name because the configuration sets the order.
            Assert.Equal("u599", sheet.GetRow(600).GetCell(config.ExportColumList.FindIndex(c => c.PropertyName == "Code")).StringCellValue);
            Assert.Equal(NPOI.SS.UserModel.HorizontalAlignment.Right, sheet.GetRow(1).GetCell(0).CellStyle.Alignment);
            ExportConfig timed = ExportUtils.GetExportConfig("Example.Unit", "Code,LastUpdateTime");
            // With its column name blanked, the Code header still reads Code, and time format q
            // turns 2026-01-02 15:30:00 into 20260102153000.
            timed.ExportColumList[0].ColumnName = "";
            timed.ExportColumList[1].TimeFormat = "q";
            var afternoon = new NPOI.HSSF.UserModel.HSSFWorkbook(ExportUtils.GetStream(new List<IEntity> { new Unit { Code = "u", LastUpdateTime = new DateTime(2026, 1, 2, 15, 30, 0) } }, timed)).GetSheetAt(0);
            Assert.Equal(new[] { "Code", "20260102153000" }, new[] { afternoon.GetRow(0).GetCell(0).StringCellValue, afternoon.GetRow(1).GetCell(1).StringCellValue });

            // A reference column is written as the referenced row's name, so the product's
            // category shows as Fruit.
            Call("Example.ProductEditPage", "Export", "[\"Example.Product\",\"Code,CategoryTreeBase\",{\"QueryEntity\":\"Example.Product\"}]");
            Assert.Equal(new[] { "AP", "Fruit" }, Cells(DownloadManager.LastFile)[1]);
        }

        [Fact]
        public void ExportOfPagesTakesEveryPageFromBeginToEnd()
        {
            foreach (string code in new[] { "a", "b", "c", "d", "e" }) Unit(code, code, "Mass");

            // Size 2 sets the page length and the last two arguments pick pages 2 to 3. Over the
            // five units that gives c and d from page 2 and e from page 3, below the header row.
            Call("Example.UnitListPage", "ExportMulPage", "[\"Example.Unit\",\"Code\",{\"QueryEntity\":\"Example.Unit\",\"Size\":2},2,3]");

            Assert.Equal(new[] { "Code", "c", "d", "e" }, Cells(DownloadManager.LastFile).Select(r => r[0]));
        }

        [Fact]
        public void ExportCustomWritesTheRowsAndRefusesNone()
        {
            // The rows go in as a JSON string nested in the argument array, which is why they are
            // encoded a second time with JsonConvert.ToString.
            string rows = "[{\"CustomColumns\":[{\"PropertyName\":\"Code\",\"Value\":\"g\"},{\"PropertyName\":\"Name\",\"Value\":\"Gram\"}]}]";

            Call("Example.UnitListPage", "ExportCustom", "[" + Newtonsoft.Json.JsonConvert.ToString(rows) + ",\"units.xls\"]");

            // The given name units.xls supplies the prefix units, which is followed directly by
            // the timestamp.
            Assert.StartsWith("units" + DateTime.Now.ToString("yyyyMMddHH"), Path.GetFileName(DownloadManager.LastFile));
            Assert.Equal(new[] { new[] { "Code", "Name" }, new[] { "g", "Gram" } }, Cells(DownloadManager.LastFile));
            // There are 400 rows of 12 custom columns; with the header on row 0, the last cell of
            // the last row is 399.11 on row 400.
            var many = Enumerable.Range(0, 400).Select(r => new ExportCustomData { CustomColumns = Enumerable.Range(0, 12).Select(c => new ExportCustomColumn { PropertyName = "C" + c, Value = r + "." + c }).ToList() }).ToList();
            Assert.Equal("399.11", new NPOI.HSSF.UserModel.HSSFWorkbook(ExportUtils.GetStream(many)).GetSheetAt(0).GetRow(400).GetCell(11).StringCellValue);
            // An empty row list is refused with an error code rather than producing an empty file.
            var e = Assert.Throws<ExcelOperateException>(() => Call("Example.UnitListPage", "ExportCustom", "[\"[]\",\"\"]"));
            Assert.Equal("000006$CANNOT_FOUND_EXCELDATA", e.ErrorCode);
        }

        [Fact]
        public void ColumnMatchingOffersTheHeadersAndPresetsTheMatchingColumns()
        {
            string file = Upload("match.xls", new[] { "Code", "Title" }, new[] { "kg", "Kilogram" });

            // The answer is JSON text: the sheet's headers as ComboxDataSource, one match entry
            // per target property, and the source file under SourceConfig.
            var match = JObject.Parse((string)Call("Example.UnitListPage", "GetConfigFieldList", "[\"Example.Unit\",\"" + file + "\"]"));

            Assert.Equal(new[] { "Code", "Title" }, match["ComboxDataSource"].Values<string>());
            var columns = match["ImportMatchColumList"].ToDictionary(c => (string)c["PropertyName"]);
            // Only properties whose name equals a header get a preset SourceField, so Name stays
            // unbound even though Title holds the names.
            Assert.Equal("Code", (string)columns["Code"]["SourceField"]);
            Assert.Equal("", (string)columns["Name"]["SourceField"]);
            Assert.Equal("NoData", (string)columns["Name"]["ReferenceEntityName"]);
            Assert.Equal(file, (string)match["SourceConfig"]["FilePath"]);
        }

        [Fact]
        public void ImportStoresTheRowsAndCountsADuplicateAsABadRow()
        {
            Unit("kg", "Kilogram", "Mass");
            // The second row repeats the stored code kg, so only the m row passes.
            string file = Upload("units.xls", new[] { "Code", "Name", "Kind" }, new[] { "m", "Metre", "Length" }, new[] { "kg", "Again", "Mass" });

            var result = JObject.Parse((string)Call("Example.UnitListPage", "ExcelImport", "[\"" + file + "\",\"Example.Unit\"]"));

            Assert.Equal(1, (int)result["PassCount"]);
            Assert.Equal(1, (int)result["ErrorCount"]);
            // RowErrorInfos has one entry per data row, empty for the row that passed; the second
            // entry is about the repeated Code.
            Assert.Equal(new[] { "", "Code属性值重复" }, result["RowErrorInfos"].Values<string>());
            Assert.Equal(new[] { "kg", "m" }, Units().Select(u => u.Code));
            // Kind came in as the text Length and is stored as the enum value.
            Assert.Equal(UnitKind.Length, Units()[1].Kind);
        }

        [Fact]
        public void ImportThroughTheColumnMatchingUsesTheChosenColumns()
        {
            string file = Upload("titled.xls", new[] { "Code", "Title" }, new[] { "kg", "Kilogram" });
            var match = JObject.Parse((string)Call("Example.UnitListPage", "GetConfigFieldList", "[\"Example.Unit\",\"" + file + "\"]"));
            match["ImportMatchColumList"].First(c => (string)c["PropertyName"] == "Name")["SourceField"] = "Title";

            // The edited proposal goes back as a JSON string inside the argument array, and the
            // call imports with those bindings.
            Call("Example.UnitListPage", "SetConfigFieldList", "[" + Newtonsoft.Json.JsonConvert.ToString(match.ToString()) + "]");

            Assert.Equal("Kilogram", Units().Single().Name);
        }

        [Fact]
        public void BillImportFindsTheReferencedDepartmentAndUsersByTheChosenColumns()
        {
            string file = Upload("bills.xls", new[] { "Code", "Remark", "Dept", "Handler", "Creator" }, new[] { "E1", "Taxi", "Sales", "u2", "u20" }, new[] { "E2", "Bus", "Nowhere", "u2", "u2" });
            var match = JObject.Parse((string)Call("Example.ExpenseListPage", "GetConfigFieldList", "[\"Example.Expense\",\"" + file + "\"]"));
            // The department is matched by name instead of code. Handler and Creator each have
            // several match entries, and only the one that looks users up by UserCode is bound.
            match["ImportMatchColumList"].First(c => (string)c["TargetField"] == "Dept-Code")["SourceField"] = "";
            match["ImportMatchColumList"].First(c => (string)c["TargetField"] == "Dept-Name")["SourceField"] = "Dept";
            foreach (string user in new[] { "Handler", "Creator" })
                match["ImportMatchColumList"].First(c => (string)c["PropertyName"] == user && (string)c["ReferencePropertyName"] == "UserCode")["SourceField"] = user;

            Call("Example.ExpenseListPage", "SetConfigFieldList", "[" + Newtonsoft.Json.JsonConvert.ToString(match.ToString()) + "]");

            var bill = ((IWebUIPager)Call("Example.ExpenseListPage", "QueryByCriteria", "[{\"QueryEntity\":\"Example.Expense\"}]")).Data.Cast<Expense>().First();
            // The department named Sales is expected to resolve to DeptId 10, and both users are
            // found by their codes.
            Assert.Equal("E1 Taxi 10 u2 u20", bill.Code + " " + bill.Remark + " " + bill.Dept.DeptId + " " + bill.Handler.UserCode + " " + bill.Creator.UserCode);
            // Running the converter directly on the same file and bindings gives a Dept field
            // error only for the second row, whose department Nowhere has no match.
            SheetInfo sheet = ConverterFactory.GetConverter(ConverterFactory.ConverterType.EXCEL).GetEntities(File.OpenRead(Path.Combine(TempDir, file)), ImportUtils.SetImportMatchConfig(match.ToString())).SheetInfoList.Single();
            Assert.Equal(new[] { false, true }, sheet.RowInfoList.Select(r => r.FieldErrorList.Any(f => f.PropertyName == "Dept")));
        }

        [Fact]
        public void ImportOfAMissingFileOrOfAFileOutsideTheTempFolderIsRefused()
        {
            // A name with no file under the temp folder is refused with the not-found code.
            var e = Assert.Throws<ExcelOperateException>(() => Call("Example.UnitListPage", "ExcelImport", "[\"none.xls\",\"Example.Unit\"]"));
            Assert.Equal("000001$CANNOT_FOUND_EXCEL", e.ErrorCode);

            // The ../ prefix puts this sheet in the parent of the temp folder, so it exists but
            // lies outside that folder.
            Upload("../outside.xls", new[] { "Code", "Name", "FullCode" }, new[] { "kg", "Kilogram", "kg" });
            // A headers-only sheet inside the temp folder supplies a valid proposal, whose
            // FilePath is then pointed at the outside file.
            var match = JObject.Parse((string)Call("Example.UnitListPage", "GetConfigFieldList", "[\"Example.Unit\",\"" + Upload("inside.xls", new[] { "Code" }) + "\"]"));
            match["SourceConfig"]["FilePath"] = "../outside.xls";
            // Every action taking a file name, including SetConfigFieldList through the proposal's
            // FilePath, must give the same code as a missing file, and no unit is stored.
            foreach (var call in new[] { new[] { "ExcelImport", "[\"../outside.xls\",\"Example.Unit\"]" }, new[] { "ExcelImportForTree", "[\"../outside.xls\",\"Example.Region\"]" },
                new[] { "GetConfigFieldList", "[\"Example.Unit\",\"../outside.xls\"]" }, new[] { "GetEntities", "[\"../outside.xls\",\"Example.Unit\"]" },
                new[] { "SetConfigFieldList", "[" + Newtonsoft.Json.JsonConvert.ToString(match.ToString()) + "]" } })
                Assert.Equal("000001$CANNOT_FOUND_EXCEL", Assert.Throws<ExcelOperateException>(() => Call("Example.UnitListPage", call[0], call[1])).ErrorCode);
            Assert.Empty(Units());
        }

        [Fact]
        public void EnumColumnsRoundTripThroughExportAndImport()
        {
            Unit("kg", "Kilogram", "Mass");
            Unit("l", "Litre", "Volume");
            Call("Example.UnitListPage", "Export", "[\"Example.Unit\",\"Code,Name,Kind\",{\"QueryEntity\":\"Example.Unit\"}]");
            // Keys 1 and 2 are taken to be the IDs the two units get on the fresh in-memory
            // database.
            Call("Example.UnitListPage", "DeleteEntityByKeys", "[[1,2],\"Example.Unit\"]");
            Directory.CreateDirectory(TempDir);
            // The download is written outside the temp folder, so it is copied in, replacing any
            // earlier copy, before the import can read it.
            File.Copy(DownloadManager.LastFile, Path.Combine(TempDir, "back.xls"), true);

            Call("Example.UnitListPage", "ExcelImport", "[\"back.xls\",\"Example.Unit\"]");

            Assert.Equal(new[] { UnitKind.Mass, UnitKind.Volume }, Units().Select(u => u.Kind));
        }

        private static Region[] Regions()
        {
            // Level 0 makes QueryFromRoot return every level of the tree.
            return ((System.Collections.IList)Call("Example.RegionListPage", "QueryFromRoot", "[0,{\"QueryEntity\":\"Example.Region\"}]")).Cast<Region>().ToArray();
        }

        [Fact]
        public void TreeImportPlacesThreeLevelsUnderTheirParents()
        {
            string file = Upload("regions.xls", new[] { "Code", "Name", "FullCode" },
                new[] { "N", "North", "N" }, new[] { "N", "North again", "N" }, new[] { "NE1", "NE one", "N.NE.NE1" }, new[] { "NE", "North-East", "N.NE" }, new[] { "NW", "North-West", "N.NW" }, new[] { "S", "South", "S" });

            var result = JObject.Parse((string)Call("Example.RegionListPage", "ExcelImportForTree", "[\"" + file + "\",\"Example.Region\"]"));

            // Five of the six rows pass; the repeated N is not stored, or the FullCode dictionary
            // below could not be built.
            Assert.Equal(5, (int)result["PassCount"]);
            var nodes = Regions().ToDictionary(n => n.FullCode);
            // Parents are found through the dotted FullCode, so NE1 ends up under NE on level 3
            // even though it comes first in the file.
            Assert.Equal(nodes["N"].ID, nodes["N.NE"].PID);
            Assert.Equal(nodes["N.NE"].ID, nodes["N.NE.NE1"].PID);
            Assert.Equal(3, nodes["N.NE.NE1"].Level);
            Assert.Equal(new[] { 1, 2 }, new[] { nodes["N.NE"].OrderNo, nodes["N.NW"].OrderNo });
        }

        [Fact]
        public void TreeImportThroughTheColumnMatchingUsesTheFullCodes()
        {
            string file = Upload("tree.xls", new[] { "Code", "Name", "FullCode" }, new[] { "N", "North", "N" }, new[] { "NE", "North-East", "N.NE" });
            // The proposal goes back unchanged, because the headers already match Code, Name and
            // FullCode.
            string match = (string)Call("Example.RegionListPage", "GetConfigFieldList", "[\"Example.Region\",\"" + file + "\"]");

            Call("Example.RegionListPage", "SetConfigFieldListForTree", "[" + Newtonsoft.Json.JsonConvert.ToString(match) + "]");

            Assert.Equal(new[] { "N", "N.NE" }, Regions().Select(n => n.FullCode));
        }

        [Fact]
        public void PreviewConvertsTheRowsWithoutStoringThem()
        {
            string file = Upload("preview.xls", new[] { "Code", "Name" }, new[] { "kg", "Kilogram" });

            // The converted rows come back as JSON text, and nothing is stored.
            var rows = JArray.Parse((string)Call("Example.UnitListPage", "GetEntities", "[\"" + file + "\",\"Example.Unit\"]"));

            Assert.Equal("Kilogram", (string)rows.Single()["Name"]);
            Assert.Empty(Units());
        }

        [Fact]
        public void UploadedFilesAreListedOnlyInsideTheTempRoot()
        {
            // The listing root is FileStorage/DataFiles/Temp under WebHost.Root. The folder listed
            // holds one .xls and one .txt file, and noxls is an empty folder beside it.
            string folder = Path.Combine(WebHost.Root, "FileStorage", "DataFiles", "Temp", "listed");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "a.xls"), "");
            File.WriteAllText(Path.Combine(folder, "b.txt"), "");
            Directory.CreateDirectory(Path.Combine(folder, "..", "noxls"));
            var web = WebHost.Create();

            // Only .xls names are listed. A path climbing out of the root, a missing folder and a
            // folder without .xls files each give an empty JSON array.
            Assert.Equal("[\"a.xls\"]", web.Call("Example.UnitListPage", "GetFileInfoList", "[\"listed\"]"));
            Assert.Equal("[]", web.Call("Example.UnitListPage", "GetFileInfoList", "[\"../..\"]"));
            Assert.Equal("[]", web.Call("Example.UnitListPage", "GetFileInfoList", "[\"missing\"]"));
            Assert.Equal("[]", web.Call("Example.UnitListPage", "GetFileInfoList", "[\"noxls\"]"));
        }

        [Fact]
        public void CsvConverterWritesEntitiesAndCustomRowsAndReadsThemBack()
        {
            Unit("kg", "Kilogram, kilo", "Mass");
            IConverter csv = ConverterFactory.GetConverter(ConverterFactory.ConverterType.CSV);
            IList<IEntity> units = ExportUtils.GetEntites(new VALRELIO.Runtime.WebUI.Query.QueryPlan { QueryEntity = "Example.Unit" });

            // Each CSV line ends with a comma before CRLF, and a value containing a comma is
            // quoted.
            string text = new StreamReader(csv.GetStream(units, ExportUtils.GetExportConfig("Example.Unit", "Code,Name,Kind"))).ReadToEnd();
            Assert.Equal("Code,Name,Kind,\r\nkg,\"Kilogram, kilo\",Mass,\r\n", text);
            var custom = new List<ExportCustomData> { new ExportCustomData { CustomColumns = new List<ExportCustomColumn> { new ExportCustomColumn { PropertyName = "Code", Value = "g \"x\"" } } } };
            // Quotes inside a value are doubled and the whole value is quoted.
            Assert.Equal("Code,\r\n\"g \"\"x\"\"\",\r\n", new StreamReader(csv.GetStream(custom)).ReadToEnd());

            string path = Path.Combine(TempDir, "units.csv");
            Directory.CreateDirectory(TempDir);
            File.WriteAllText(path, "Code,Name,Kind\r\nm,Metre,Length\r\nl,Litre,Volume\r\n", Encoding.UTF8);
            // Reading back uses Unit's import configuration: both rows pass, and Kind's text
            // becomes the enum value.
            ConvertResult result = csv.GetEntities(File.OpenRead(path), ImportUtils.GetImportConfig("Example.Unit"));
            Assert.Equal(2, result.SheetInfoList.Single().PassRowCount);
            var unit = (Unit)result.EntityList.First();
            Assert.Equal(new object[] { "m", "Metre", UnitKind.Length }, new object[] { unit.Code, unit.Name, unit.Kind });
        }

        [Fact]
        public void ExcelOperatorReadsSheetsThroughNpoiXlsLibAndCsv()
        {
            string path = Path.Combine(TempDir, Upload("read.xls", new[] { "Code", "Name" }, new[] { "kg", "Kilogram" }, new[] { "m", "Metre" }));
            // GetWorkSheetListForXLS takes no argument, so it reads the path given here.
            var excel = new ExcelOperator(path);

            Assert.Equal(new[] { "Code", "Name" }, excel.GetExcelColunms(File.OpenRead(path)));
            Assert.Equal(new[] { "Code", "Name" }, excel.GetExcelColunmsForXLS(File.OpenRead(path)));
            Assert.Equal(new object[] { "sheet1" }, excel.GetWorkSheetListForXLS().ToArray());
            // Both readers take the first row as column names and return the data rows after it.
            foreach (DataSet data in new[] { excel.GetExcelData(File.OpenRead(path)), excel.GetDataSetByExcel(path) })
                Assert.Equal(new[] { "kg|Kilogram", "m|Metre" }, data.Tables[0].Rows.Cast<DataRow>().Select(r => r[0] + "|" + r[1]));
            string csv = Path.Combine(TempDir, "read.csv");
            File.WriteAllText(csv, "Code,Name\r\ng,Gram\r\n");
            Assert.Equal("Gram", excel.GetDataSetByCSV(csv).Tables[0].Rows[0]["Name"]);
            // The column under an empty header, holding x, is dropped; the quoted value keeps its
            // comma, with its doubled quotes read back as single ones.
            File.WriteAllText(csv, "Code,,Name,Name\r\ng,x,\"Gram, \"\"small\"\"\",Again\r\n");
            Assert.Equal(new object[] { "g", "Gram, \"small\"", "Again" }, excel.GetDataSetByCSV(csv).Tables[0].Rows[0].ItemArray);
            string twice = Path.Combine(TempDir, Upload("twice.xls", new[] { "Code", "Name", "Name" }, new[] { "kg", "Kilogram", "Kilo" }));
            // In an .xls, the repeated header comes back renamed Name3.
            foreach (DataSet data in new[] { excel.GetExcelData(File.OpenRead(twice)), excel.GetDataSetByExcel(twice) })
                Assert.Equal(new[] { "Code", "Name", "Name3" }, data.Tables[0].Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            // The stream's capacity is 16 but only 3 bytes are written, and the result holds just
            // those 3 bytes.
            var memory = new MemoryStream(16);
            memory.Write(new byte[] { 1, 2, 3 }, 0, 3);
            Assert.Equal(new byte[] { 1, 2, 3 }, ExcelOperator.MemoryStreamToBytes(memory));
        }

        [Fact]
        public void ImportConfigIsReadFromXmlOrBuiltFromThePersistentColumns()
        {
            string xml = "<ImportConfig><EntityName>Example.Unit</EntityName><SheetName>s</SheetName><ImportColumnList><ImportColumn><ColumnName>Code</ColumnName><PropertyName>Code</PropertyName></ImportColumn></ImportColumnList></ImportConfig>";

            ImportConfig config = ImportUtils.GetImportConfig(new MemoryStream(Encoding.UTF8.GetBytes(xml)));
            Assert.Equal("Code", config.ImportColumnList.Single().PropertyName);
            // An unclosed root element is refused with an error code.
            var e = Assert.Throws<ExcelOperateException>(() => ImportUtils.GetImportConfig(new MemoryStream(Encoding.UTF8.GetBytes("<ImportConfig>"))));
            Assert.Equal("000004$ERROR_FORMAT_XMLNODE", e.ErrorCode);

            // For UnitQuery the configuration targets Example.Unit, marks ID as the key and
            // includes a Kind column.
            ImportConfig gsql = ImportUtils.GetImportConfigForGSQL("Example.UnitQuery");
            Assert.Equal("Example.Unit", gsql.EntityName);
            Assert.True(gsql.ImportColumnList.Single(c => c.PropertyName == "ID").IsKey);
            Assert.Contains(gsql.ImportColumnList, c => c.ColumnName == "Kind");
        }
    }
}
