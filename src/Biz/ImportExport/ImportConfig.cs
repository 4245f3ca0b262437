/*
 * Settings for one import: the entity and sheet, the file, and how each sheet column maps to a
 * property, with reference lookups through another entity's property and key and nullability
 * flags.
 */
using System.Collections.Generic;

namespace VALRELIO.AppFrame.Biz.ImportExport
{
    /// <summary>
    /// 导入配置：实体、sheet、文件及列映射
    /// </summary>
    public class ImportConfig
    {
        public string EntityName { get; set; }
        public string SheetName { get; set; }
        public string FilePath { get; set; }
        public List<ImportColumn> ImportColumnList { get; set; }

        public ImportConfig()
        {
            // The column list starts empty rather than null, so columns can be added without a
            // check.
            ImportColumnList = new List<ImportColumn>();
        }
    }

    /// <summary>
    /// 导入列：实体属性与sheet列的对应
    /// </summary>
    public class ImportColumn
    {
        public string ColumnName { get; set; }
        public string PropertyName { get; set; }
        public string EntityAlias { get; set; }
        public string ReferenceEntityName { get; set; }
        public string ReferencePropertyName { get; set; }
        public bool IsKey { get; set; }
        public bool IsNullable { get; set; }
    }
}
