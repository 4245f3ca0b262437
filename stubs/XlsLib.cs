// Stand-in for XlsLib, the outside .xls library that no registry serves, written from its callers in
// src/: it hands on to NPOI's HSSF classes. Rows and columns are 1-based, as the callers use them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace XlsLib
{
    public class Color
    {
        internal Color(short index) { Index = index; }
        internal short Index { get; private set; }
    }

    public static class Colors
    {
        public static readonly Color Black = new Color(NPOI.HSSF.Util.HSSFColor.Black.Index);
    }

    public enum HorizontalAlignments : byte { Default = 0, General = 0, Left = 1, Centered = 2, Right = 3 }

    public class Bytes
    {
        internal Bytes(byte[] data) { ByteArray = data; }
        public byte[] ByteArray { get; private set; }
    }

    public class Font
    {
        internal Font(IFont font) { Inner = font; }
        internal IFont Inner { get; private set; }
        public bool Bold { get { return Inner.IsBold; } set { Inner.IsBold = value; } }
        public ushort Height { get { return (ushort)Inner.FontHeight; } set { Inner.FontHeight = value; } }
    }

    public class XF
    {
        internal XF(HSSFWorkbook book)
        {
            Style = (HSSFCellStyle)book.CreateCellStyle();
            Font = new Font(book.CreateFont());
            Style.SetFont(Font.Inner);
        }
        internal HSSFCellStyle Style { get; private set; }
        public Font Font { get; private set; }
        public HorizontalAlignments HorizontalAlignment
        {
            set { Style.Alignment = value == HorizontalAlignments.Left ? NPOI.SS.UserModel.HorizontalAlignment.Left : value == HorizontalAlignments.Centered ? NPOI.SS.UserModel.HorizontalAlignment.Center : value == HorizontalAlignments.Right ? NPOI.SS.UserModel.HorizontalAlignment.Right : NPOI.SS.UserModel.HorizontalAlignment.General; }
        }
        public ushort TopLineStyle { set { Style.BorderTop = (BorderStyle)value; } }
        public ushort BottomLineStyle { set { Style.BorderBottom = (BorderStyle)value; } }
        public ushort LeftLineStyle { set { Style.BorderLeft = (BorderStyle)value; } }
        public ushort RightLineStyle { set { Style.BorderRight = (BorderStyle)value; } }
        public Color TopLineColor { set { Style.TopBorderColor = value.Index; } }
        public Color BottomLineColor { set { Style.BottomBorderColor = value.Index; } }
        public Color LeftLineColor { set { Style.LeftBorderColor = value.Index; } }
        public Color RightLineColor { set { Style.RightBorderColor = value.Index; } }
    }

    public class Cell
    {
        private readonly ICell cell;
        private readonly HSSFWorkbook book;
        internal Cell(ICell cell, HSSFWorkbook book) { this.cell = cell; this.book = book; }

        public object Value
        {
            get
            {
                switch (cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType)
                {
                    case CellType.Numeric: return DateUtil.IsCellDateFormatted(cell) ? (object)cell.DateCellValue : cell.NumericCellValue;
                    case CellType.Boolean: return cell.BooleanCellValue;
                    case CellType.Blank: return string.Empty;
                    default: return cell.StringCellValue;
                }
            }
        }

        public Font Font
        {
            get
            {
                var style = (HSSFCellStyle)cell.CellStyle;
                if (style.Index == 0) { style = (HSSFCellStyle)book.CreateCellStyle(); style.SetFont(book.CreateFont()); cell.CellStyle = style; }
                return new Font(style.GetFont(book));
            }
        }
    }

    public class Cells
    {
        private readonly Worksheet sheet;
        internal Cells(Worksheet sheet) { this.sheet = sheet; }

        public Cell Add(int row, int column, object value, XF xf)
        {
            IRow r = sheet.Sheet.GetRow(row - 1) ?? sheet.Sheet.CreateRow(row - 1);
            ICell c = r.GetCell(column - 1) ?? r.CreateCell(column - 1);
            if (value is double || value is int || value is long || value is decimal || value is float) c.SetCellValue(Convert.ToDouble(value));
            else if (value is bool) c.SetCellValue((bool)value);
            else c.SetCellValue(value == null ? string.Empty : value.ToString());
            if (xf != null) c.CellStyle = xf.Style;
            return new Cell(c, sheet.Book);
        }
    }

    public class Row
    {
        private readonly IRow row;
        private readonly HSSFWorkbook book;
        internal Row(IRow row, HSSFWorkbook book) { this.row = row; this.book = book; }

        public ushort CellCount { get { return (ushort)row.Cells.Count; } }
        public ushort MaxCellCol { get { return (ushort)Math.Max((int)row.LastCellNum, 0); } }
        public bool CellExists(ushort col) { return col >= 1 && row.GetCell(col - 1) != null; }
        public Cell CellAtCol(ushort col) { return new Cell(row.GetCell(col - 1), book); }
        public Cell GetCell(ushort col) { return CellAtCol(col); }
    }

    public class Rows : IEnumerable<Row>
    {
        private readonly Worksheet sheet;
        internal Rows(Worksheet sheet) { this.sheet = sheet; }

        public int Count { get { return sheet.Sheet.PhysicalNumberOfRows; } }
        public bool RowExists(ushort rowIndex) { return rowIndex >= 1 && sheet.Sheet.GetRow(rowIndex - 1) != null; }
        public Row this[ushort rowIndex] { get { return new Row(sheet.Sheet.GetRow(rowIndex - 1), sheet.Book); } }
        public IEnumerator<Row> GetEnumerator() { return sheet.Sheet.Cast<IRow>().Select(r => new Row(r, sheet.Book)).GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class ColumnInfo
    {
        public ColumnInfo(XlsDocument doc, Worksheet sheet) { }
        public ushort ColumnIndexStart { get; set; }
        public ushort ColumnIndexEnd { get; set; }
        public ushort Width { get; set; }
    }

    public class Worksheet
    {
        internal Worksheet(ISheet sheet, HSSFWorkbook book) { Sheet = sheet; Book = book; }
        internal ISheet Sheet { get; private set; }
        internal HSSFWorkbook Book { get; private set; }
        public string Name { get { return Sheet.SheetName; } }
        public Cells Cells { get { return new Cells(this); } }
        public Rows Rows { get { return new Rows(this); } }

        public void AddColumnInfo(ColumnInfo info)
        {
            for (int c = info.ColumnIndexStart; c <= info.ColumnIndexEnd; c++) Sheet.SetColumnWidth(c, info.Width);
        }
    }

    public class Worksheets : IEnumerable<Worksheet>
    {
        private readonly HSSFWorkbook book;
        internal Worksheets(HSSFWorkbook book) { this.book = book; }

        public int Count { get { return book.NumberOfSheets; } }
        public Worksheet this[int index] { get { return new Worksheet(book.GetSheetAt(index), book); } }
        public Worksheet Add(string name) { return new Worksheet(book.CreateSheet(name), book); }
        public IEnumerator<Worksheet> GetEnumerator() { for (int i = 0; i < Count; i++) yield return this[i]; }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class Workbook
    {
        internal Workbook(HSSFWorkbook book) { Worksheets = new Worksheets(book); }
        public Worksheets Worksheets { get; private set; }
    }

    public class XlsDocument
    {
        private readonly HSSFWorkbook book;

        public XlsDocument() : this(new HSSFWorkbook()) { }
        public XlsDocument(string fileName) { using (var file = File.OpenRead(fileName)) book = new HSSFWorkbook(file); Workbook = new Workbook(book); FileName = fileName; }
        public XlsDocument(Stream stream) : this(new HSSFWorkbook(stream)) { }
        private XlsDocument(HSSFWorkbook book) { this.book = book; Workbook = new Workbook(book); }

        public string FileName { get; set; }
        public Workbook Workbook { get; private set; }
        public XF NewXF() { return new XF(book); }

        public Bytes Bytes
        {
            get { using (var stream = new MemoryStream()) { book.Write(stream); return new Bytes(stream.ToArray()); } }
        }
    }
}
