/*
 * Describes one column of an export: the header text, the entity property that supplies it,
 * optional reference entity and property names, cell styling and an Ignore switch. Styling covers
 * bold, border, font height, column width, horizontal alignment and a time format. The class only
 * holds settings. Its constructor gives every styling field a default, so a column with just
 * ColumnName and PropertyName set already has usable styling values.
 */
using System;
using VALRELIO.Runtime.Serialization.Label;
using VALRELIO.Runtime.Serialization.EndecodeOperator;
using VALRELIO.AppFrame.Biz.Batch;

namespace VALRELIO.AppFrame.Biz.ImportExport
{
    public class ExportColumn
    {
        #region 成员变量
        /// <summary>
        /// 列名
        /// </summary>
        private string _columnname;
        /// <summary>
        /// 实体属性名
        /// </summary>
        private string _propertyname;
        /// <summary>
        /// 引用实体名
        /// </summary>
        private string _referenceentityname;
        /// <summary>
        /// 引用实体属性名
        /// </summary>
        private string _referencepropertyname;
        /// <summary>
        /// 行是否加粗
        /// </summary>
        private bool _isBold;
        /// <summary>
        /// 行是否添加边框
        /// </summary>
        private bool _isBorder;
        /// <summary>
        /// 字体大小
        /// </summary>
        private int _fontHeight;
        /// <summary>
        /// 列宽
        /// </summary>
        private int _columnWidth;
        /// <summary>
        /// 对齐方式
        /// </summary>
        private HorizontalAlignment _position;
        /// <summary>
        /// 时间格式化
        /// </summary>
        private string _timeFormat;
        /// <summary>
        /// 忽略此列
        /// </summary>
        private bool _ignore;
        #endregion
        #region 属性
        public String ColumnName
        {
            set { _columnname = value; }
            get { return _columnname; }
        }
        public String PropertyName
        {
            set { _propertyname = value; }
            get { return _propertyname; }
        }
        /// <summary>
        /// Only the two reference properties carry SerializerIgnoreAttribute; every other property
        /// of this class has no such marker.
        /// </summary>
        [SerializerIgnoreAttribute]
        public String ReferenceEntityName
        {
            set { _referenceentityname = value; }
            get { return _referenceentityname; }
        }
        [SerializerIgnoreAttribute]
        public String ReferencePropertyName
        {
            set { _referencepropertyname = value; }
            get { return _referencepropertyname; }
        }
        public Boolean IsBold
        {
            set { _isBold = value; }
            get { return _isBold; }
        }
        public Boolean IsBorder
        {
            set { _isBorder = value; }
            get { return _isBorder; }
        }
        public Int32 FontHeight
        {
            set { _fontHeight = value; }
            get { return _fontHeight; }
        }
        public Int32 ColumnWidth
        {
            set { _columnWidth = value; }
            get { return _columnWidth; }
        }
        public HorizontalAlignment Position
        {
            set { _position = value; }
            get { return _position; }
        }
        public String TimeFormat
        {
            set { _timeFormat = value; }
            get { return _timeFormat; }
        }
        public Boolean Ignore
        {
            set { _ignore = value; }
            get { return _ignore; }
        }
        #endregion
        public ExportColumn()
            : base()
        {
            IsBold = false;
            IsBorder = false;
            // Defaults are width 15 and font height 10 (ExportCustomColumn uses 11), centered
            // alignment, not bold, no border and not ignored. Names and reference fields start
            // null.
            ColumnWidth = 15;
            FontHeight = 10;
            Ignore = false;
            Position = HorizontalAlignment.Centered;
            // A .NET custom date format: four-digit year, two-digit month and two-digit day
            // separated by slashes.
            TimeFormat = "yyyy/MM/dd";
        }
    }
}
