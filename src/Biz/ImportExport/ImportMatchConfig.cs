/*
 * Data for matching sheet columns to entity properties: the sheet's column headers offered as
 * choices, the import config the match starts from, and one entry per property holding its target
 * and source fields, reference lookup and nullability.
 */
using System.Collections.Generic;

namespace VALRELIO.AppFrame.Biz.ImportExport
{
    /// <summary>
    /// 导入列匹配配置：sheet的列头供选择，及各属性已匹配的列
    /// </summary>
    public class ImportMatchConfig
    {
        public string EntityName { get; set; }
        public string SheetName { get; set; }
        public List<string> ComboxDataSource { get; set; }
        public ImportConfig SourceConfig { get; set; }
        public List<ImportMatchColumn> ImportMatchColumList { get; set; }

        /// <summary>
        /// Both lists start empty rather than null; SourceConfig stays null until it is set.
        /// </summary>
        public ImportMatchConfig()
        {
            ComboxDataSource = new List<string>();
            ImportMatchColumList = new List<ImportMatchColumn>();
        }
    }

    /// <summary>
    /// 导入匹配列
    /// </summary>
    public class ImportMatchColumn
    {
        public string TargetField { get; set; }
        public string SourceField { get; set; }
        public string PropertyName { get; set; }
        public string ReferenceEntityName { get; set; }
        public string ReferencePropertyName { get; set; }
        public bool IsNullable { get; set; }
    }
}
