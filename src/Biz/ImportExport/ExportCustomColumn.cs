/*
 * Pairs an entity property name with a literal Value and the same styling fields as ExportColumn:
 * bold, border, font height, width and alignment. Compared with ExportColumn it has no header
 * name, reference fields, time format or Ignore flag.
 */
using System;
using VALRELIO.Runtime.Serialization.Label;
using VALRELIO.Runtime.Serialization.EndecodeOperator;
using VALRELIO.AppFrame.Biz.Batch;

namespace VALRELIO.AppFrame.Biz.ImportExport
{
    public class ExportCustomColumn
    {
        #region 成员变量

        /// <summary>
        /// 实体属性名
        /// </summary>
        private string _propertyname;

        /// <summary>
        /// 属性值
        /// </summary>
        private String _value;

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

        #endregion

        #region 属性

        public String PropertyName
        {
            set { _propertyname = value; }
            get { return _propertyname; }
        }

        public String Value
        {
            set { _value = value; }
            get { return _value; }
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

        #endregion

        public ExportCustomColumn()
            : base()
        {
            IsBold = false;
            IsBorder = false;
            // Defaults match ExportColumn except font height, which is 11 instead of 10.
            // PropertyName and Value start null.
            ColumnWidth = 15;
            FontHeight = 11;
            Position = HorizontalAlignment.Centered;
        }
    }
}
