/*
 * Handles VALRELIOEnum properties in Excel sheets the same way the CSV converter does. An empty
 * cell is written when the property holds no VALRELIOEnum, and otherwise the item's name. Imported
 * text is resolved to an enum item, or else reported as a field error.
 */
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.DataObject.Enums;
using VALRELIO.Runtime.Metadata.Model.Entity;

namespace VALRELIO.AppFrame.Biz.ImportExport
{
    internal partial class ExcelConverter
    {
        /// <summary>
        /// 取得GTP枚举型的显示值
        /// </summary>
        private string GetVALRELIOEnumField(IPropertyInfo iPropertyInfo, IEntity iEntity, string language)
        {
            VALRELIOEnum enumValue = iEntity.Get(iPropertyInfo.Name) as VALRELIOEnum;
            return enumValue == null ? string.Empty : enumValue.Name;
        }

        /// <summary>
        /// 导入值到GTP枚举型：按枚举项名，其次按枚举值
        /// </summary>
        private void ImportVALRELIOEnumField(IPropertyInfo proInfo, string value, IEntity iEntity, string language, string columnName)
        {
            string enumName = proInfo.DataType.FullTypeName;
            // Name lookup comes before value lookup; a null result from Parse falls through to
            // ValueOf on the same trimmed text.
            VALRELIOEnum enumValue = EnumFactory.Parse(enumName, value.Trim()) ?? EnumFactory.ValueOf(enumName, value.Trim());
            if (enumValue == null)
            {
                // Returning here leaves the entity untouched for this property, and the failure is
                // recorded under the column.
                this.SetFieldError(columnName, proInfo.Name);
                return;
            }
            iEntity.Set(proInfo.Name, enumValue);
        }
    }
}
