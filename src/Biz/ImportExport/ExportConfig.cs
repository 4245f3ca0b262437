/*
 * Groups the settings for exporting one entity to one sheet: the entity name and alias, the sheet
 * name and the ordered list of ExportColumn entries.
 */
using System.Collections.Generic;
using VALRELIO.Runtime.Serialization.Label;
using VALRELIO.Runtime.Serialization.EndecodeOperator;
using VALRELIO.AppFrame.Biz.Batch;

namespace VALRELIO.AppFrame.Biz.ImportExport
{
    public class ExportConfig
    {
        private string _entityname;
        private string _sheetname;
        private List<ExportColumn> _exportColumList;

        private string _entityAlias;

        /// <summary>
        /// 实体名
        /// </summary>
        public string EntityName
        {
            set { _entityname = value; }
            get { return _entityname; }
        }
        /// <summary>
        /// sheet名
        /// </summary>
        public string SheetName
        {
            set { _sheetname = value; }
            get { return _sheetname; }
        }
        /// <summary>
        /// 列集合
        /// </summary>

        public List<ExportColumn> ExportColumList
        {
            set { _exportColumList = value; }
            get { return _exportColumList; }
        }

        public string EntityAlias
        {
            set { _entityAlias = value; }
            get { return _entityAlias; }
        }

        public ExportConfig()
        {
            // The list starts empty so columns can be added at once. The setter accepts any list,
            // including null, which replaces it.
            ExportColumList = new List<ExportColumn>();
        }
    }
}
