/*
 * Bundles a file name with a list of ExportCustomColumn entries, one per user-defined column.
 */
using System;
using System.Collections.Generic;
using VALRELIO.Runtime.Serialization.Label;
using VALRELIO.Runtime.Serialization.EndecodeOperator;
using VALRELIO.AppFrame.Biz.Batch;

namespace VALRELIO.AppFrame.Biz.ImportExport
{
    public class ExportCustomData
    {
        #region 属性

        /// <summary>
        /// 文件名
        /// </summary>
        private String _fileName;

        /// <summary>
        /// 用户自定义列
        /// </summary>
        private List<ExportCustomColumn> _customColumns;

        #endregion

        #region 属性存取器

        /// <summary>
        /// 文件名
        /// </summary>
        public String FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        /// <summary>
        /// 用户自定义列
        /// </summary>
        public List<ExportCustomColumn> CustomColumns
        {
            get { return _customColumns; }
            set { _customColumns = value; }
        }

        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        public ExportCustomData()
            : base()
        {
            // The list starts empty, so it is never null after construction unless the setter is
            // given null.
            CustomColumns = new List<ExportCustomColumn>();
        }
    }
}
