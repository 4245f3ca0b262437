/*
 * Converts between entity data and CSV text in both directions. Export builds a header line, then
 * one line per row, with a comma after every field and CRLF line ends. Entity export reads values
 * through entity metadata, formats them by basic type and encodes the text as gb2312. Custom-data
 * export writes the supplied strings as UTF-8. Import reads the CSV into a DataSet, builds one
 * entity per row of the first table, and records field errors in the shared resultInfo, sheetInfo
 * and rowInfo fields, so calls on one instance must not overlap.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using VALRELIO.Runtime.Biz.Query;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.DataObject;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.DataObject.Extensions;
using VALRELIO.Runtime.Common;
using VALRELIO.Runtime.Metadata;
using VALRELIO.Runtime.Metadata.Model;
using VALRELIO.Runtime.Metadata.Model.Entity;
using VALRELIO.Runtime.Metadata.Model.Query;
using VALRELIO.Services.Dictionary;

namespace VALRELIO.AppFrame.Biz.ImportExport
{
    partial class CSVConverter : IConverter
    {

        #region IConverter Members

        /// <summary>
        /// Replaced at the start of each GetEntities call; GetIEntityList adds its sheet summary
        /// here and GetEntities attaches the entity list afterwards.
        /// </summary>
        private ConvertResult resultInfo;
        /// <summary>
        /// Created once per GetIEntityList call; holds the pass and error counts for the sheet and
        /// its IsComplete flag, which SetFieldError sets to the string "false".
        /// </summary>
        private SheetInfo sheetInfo;
        /// <summary>
        /// The row being imported; SetFieldError and ImportEntity write into it, so it must be
        /// assigned before any field of that row is processed.
        /// </summary>
        private RowInfo rowInfo;
        /// <summary>
        /// Each recorded error gets a new instance here, which is then appended to the current
        /// row's error list.
        /// </summary>
        private FieldErrorInfo fieldInfo;

        /// <summary>
        /// The entity's metadata is looked up by config.EntityName, and its FullName is later used
        /// to resolve property types for every non-reference column.
        /// </summary>
        public Stream GetStream(IList<IEntity> entityList, ExportConfig config) { 
            IEntityInfo info = VALRELIO.Runtime.DataObject.MetadataHelper.Instance.GetEntityInfo(config.EntityName);
            byte[] bytesResult = ConvertByEntity(entityList, info, config);
            Stream resultStream = ExcelOperator.BytesToStream(bytesResult);
            return resultStream;
        }

        /// <summary>
        /// The header is written even when the list is null or empty, so such a call returns a
        /// header-only CSV. A failure in either stage is rethrown as an ExcelOperateException with
        /// a stage-specific code, and the original exception is dropped.
        /// </summary>
        private byte[] ConvertByEntity(IList<IEntity> list, IEntityInfo info, ExportConfig config)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                ConvertHeaderByEntity(config.ExportColumList, sb);
            }
            catch {
                throw new ExcelOperateException(ErrorCode.ERROR_GET_HEADER);
            }
            if (list != null && list.Count > 0)
            {
                try
                {
                    ConvertDataByEntity(list, info.FullName, config.ExportColumList, sb);
                }
                catch {
                    throw new ExcelOperateException(ErrorCode.ERROR_GET_DATA);
                }
            }
            string result = sb.ToString();
            // Entity export uses gb2312, while the custom-data export below uses UTF-8.
            byte[] bytes = System.Text.Encoding.GetEncoding("gb2312").GetBytes(result);
            return bytes;
        }

        /// <summary>
        /// Every name is followed by a comma, so columns "Code" and "Name" give "Code,Name,\r\n".
        /// Header names are written as they are, without the quoting that GetCsvField applies to
        /// data values.
        /// </summary>
        private void ConvertHeaderByEntity(List<ExportColumn> columns, StringBuilder sb)
        {
            foreach (ExportColumn column in columns)
            {
                // An empty ColumnName is replaced by the property name on the config's own column
                // object, so the change persists after the export. A null ColumnName throws here,
                // and ConvertByEntity reports that as ERROR_GET_HEADER.
                if (column.ColumnName.Length < 1)
                {
                    column.ColumnName = column.PropertyName;
                }
                sb.Append(column.ColumnName + ",");
            }
            sb.Append("\r\n");
        }

        /// <summary>
        /// Values are written in the order of the export columns, which matches the header order.
        /// </summary>
        private void ConvertDataByEntity(IList<IEntity> entities, string entityName, List<ExportColumn> columns, StringBuilder sb)
        {
            for (int i = 0; i < entities.Count; i++)
            {
                Dictionary<string, List<IEntity>> dataCache = new Dictionary<string, List<IEntity>>();
                foreach (ExportColumn column in columns)
                {
                    object fieldValue = null;
                    // A plain column reads PropertyName from the row entity itself.
                    if (string.IsNullOrEmpty(column.ReferenceEntityName))
                    {
                        fieldValue = GetDataBySimpleTypes(column.PropertyName, entityName, entities[i], "excelConfigLanguage", column.TimeFormat);
                    }
                    else
                    {
                        // A reference column first follows PropertyName to the related entity,
                        // then reads ReferencePropertyName using the reference entity's metadata.
                        // A missing related entity becomes a null value.
                        IEntity referenceEntity = entities[i].GetEntity(column.PropertyName);
                        // The language argument is a fixed literal; GetMultilingualField ignores
                        // it and uses the current culture instead.
                        fieldValue = GetDataBySimpleTypes(column.ReferencePropertyName, column.ReferenceEntityName, referenceEntity, "excelConfigLanguage", column.TimeFormat);
                    }
                    // A null value still gets its trailing comma, so the columns of later cells
                    // stay aligned with the header.
                    if (fieldValue == null)
                    {
                        sb.Append(string.Empty + ",");

                    }
                    else
                    {
                        sb.Append(this.GetCsvField(fieldValue.ToString()) + ",");
                    }

                }
                sb.Append("\r\n");
            }
        }

        /// <summary>
        /// Quotes a value only when it contains a comma, double quote, CR or LF, and doubles each
        /// inner quote. For example, a,"b" becomes "a,""b""". A null value is returned as null, and
        /// the caller's concatenation turns it into an empty cell.
        /// </summary>
        private string GetCsvField(string value)
        {
            if (value != null && value.IndexOfAny(new char[] { ',', '"', '\r', '\n' }) >= 0)
            {
                return "\"" + value.Replace("\"", "\"\"") + "\"";
            }
            return value;
        }

        /// <summary>
        /// Dictionary.Add throws on a duplicate key, so this is called only after the cache has
        /// been checked and found not to contain the name.
        /// </summary>
        private Dictionary<string, List<IEntity>> AddReferenceDataToCache(Dictionary<string, List<IEntity>> dataCache, string referenceEntityName, List<IEntity> referenceEntityList)
        {
            dataCache.Add(referenceEntityName, referenceEntityList);
            return dataCache;
        }
        private bool IsInDataCache(string referenceEntityName, Dictionary<string, List<IEntity>> dataCache)
        {
            return dataCache.ContainsKey(referenceEntityName);
        }
        /// <summary>
        /// The cache is keyed by reference entity name alone. Once an entry exists, later calls for
        /// that entity return the first query's list, whatever value they pass. On a cache miss,
        /// the reference entity's service is queried with the filter shortMainEntityName equals
        /// value, and the result is stored in the cache.
        /// </summary>
        private List<IEntity> GetReferenceDataList(Dictionary<string, List<IEntity>> dataCache, string shortMainEntityName, string referenceEntityName, bool isInDataCache, object value)
        {
            List<IEntity> referenceEntityList = new List<IEntity>();
            if (isInDataCache)
            {
                referenceEntityList = dataCache[referenceEntityName];
            }
            else
            {
                Filter filter = Filter.New(shortMainEntityName, OperatorType.Equals, value, (string)null);
                Criteria criteria = new Criteria();
                criteria.SetFilter(filter);
                IService service = ServiceFactory.GetService(referenceEntityName);
                IList list = (service as IQueryService).GetEntityList(criteria);
                referenceEntityList = list.Cast<IEntity>().ToList();
                AddReferenceDataToCache(dataCache, referenceEntityName, referenceEntityList);
            }
            return referenceEntityList;
        }
        /// <summary>
        /// Returns null when the entity is null, when the metadata lookup throws, or when the
        /// entity's own property list lacks the name. The last check uses the instance's
        /// properties, not the metadata.
        /// </summary>
        private object GetDataBySimpleTypes(string propertyName, string entityName, IEntity iEntity, string language, string timeFormat)
        {
            if (iEntity == null)
            {
                return null;
            }
            IEntityInfo iEntityInfo = VALRELIO.Runtime.DataObject.MetadataHelper.Instance.GetEntityInfo(entityName);
            IPropertyInfo proInfo = null;
            try
            {
                proInfo = iEntityInfo.GetAllProperties().FirstOrDefault(t => t.Name == propertyName);
            }
            catch
            {
                return null;
            }
            string[] entityProperties = iEntity.GetProperties();
            bool isContained = entityProperties.Any(x => x == (propertyName));
            if (!isContained)
            {
                return null;
            }
            return GetDataByTypes(proInfo.DataType.BasicType, iEntity, timeFormat, language, proInfo);
        }
        /// <summary>
        /// Date-times come back as formatted strings and multilingual strings in the current
        /// culture. Enum and data-dictionary values go through their dedicated helpers, and every
        /// other type returns the raw stored object, which the caller turns into text with
        /// ToString.
        /// </summary>
        private object GetDataByTypes(BasicDataType type, IEntity entity, string timeFormat, string language, IPropertyInfo iPropertyInfo)
        {
            object data = null;
            switch(type)
            {
                case BasicDataType.DateTime:
                    data = this.GetDateTimeField(iPropertyInfo.Name, entity, timeFormat);
                    break;
                case BasicDataType.VALRELIOString:
                    if (iPropertyInfo.IsMultilingual)
                    {
                        data = this.GetMultilingualField(iPropertyInfo.Name, entity, language);
                    }
                    else
                    {
                        data = entity.Get(iPropertyInfo.Name);
                    }
                    break;
                case BasicDataType.VALRELIOEnum:
                    data = this.GetVALRELIOEnumField(iPropertyInfo, entity, language);
                    break;
                case BasicDataType.DataDict:
                    data = this.GetDataDictField(iPropertyInfo, entity, language);
                    break;
                default:
                    data = entity.Get(iPropertyInfo.Name);
                    break;
            }
            return data;
        }
        /// <summary>
        /// The reference list only decides whether a value is returned: an empty result gives null.
        /// The value itself is read from the entity passed in, using the reference entity's
        /// metadata.
        /// </summary>
        private object GetDataByEntityType(IEntity entity, string referenceEntityName, string propertyName, string referencePropertyName, Dictionary<string, List<IEntity>> dataCache, string timeFormat)
        {
            object value = null;
            bool isInDataCache = this.IsInDataCache(referenceEntityName,dataCache);
            List<IEntity> referenceEntityList = this.GetReferenceDataList(dataCache, propertyName, referenceEntityName, isInDataCache, entity);
            if (referenceEntityList.Count > 0)
            {
                value = this.GetDataBySimpleTypes(referencePropertyName, referenceEntityName, entity, "excelConfigLanguage",timeFormat);
            }
            return value;
        }

        /// <summary>
        /// The formatting is delegated to GetCurrentTimeToString, which falls back to a 14-digit
        /// timestamp pattern when the format string is invalid.
        /// </summary>
        private string GetDateTimeField(string propertyName, IEntity iEntity, string format)
        {
            string value = string.Empty;
            DateTime time = iEntity.GetDateTime(propertyName);
            value = this.GetCurrentTimeToString(format,time);
            return value;
        }
        /// <summary>
        /// Resolves the text for CultureInfo.CurrentCulture; the language parameter plays no part.
        /// </summary>
        private string GetMultilingualField(string propertyName, IEntity iEntity, string language)
        {
            string value = string.Empty;
            MultilingualString ms = iEntity.GetMultilingualString(propertyName);
            CultureInfo culture = CultureInfo.CurrentCulture;
            value = ms.GetValue(culture);
            return value;
        }
        /// <summary>
        /// Returns the dictionary item's Value text. A missing item gives an empty string, and so
        /// does any exception, which is swallowed.
        /// </summary>
        private string GetDataDictField(IPropertyInfo iPropertyInfo, IEntity iEntity, string language)
        {
            string value = string.Empty;
            try
            {
                string entityType = iPropertyInfo.DataType.FullTypeName.Split('#')[0];
                DataDict data = iEntity.Get(iPropertyInfo.Name) as DataDict;
                if (data == null)
                {
                    return value;
                }
                value = data.Value;
            }
            catch { }
            return value;
        }
        #endregion

        #region IConverter Members

        /// <summary>
        /// A null or empty list is rejected with CANNOT_FOUND_EXCELDATA before anything is written.
        /// Each row writes its columns in its own order, so every row must list its columns in the
        /// same order as the first row, which supplies the header.
        /// </summary>
        public Stream GetStream(IList<ExportCustomData> customData)
        {
            if (customData == null)
            {
                throw new ExcelOperateException(ErrorCode.CANNOT_FOUND_EXCELDATA);
            }
            if (customData.Count < 1)
            {
                throw new ExcelOperateException(ErrorCode.CANNOT_FOUND_EXCELDATA);
            }
            StringBuilder csvText = new StringBuilder();
            this.ConvertHeaderByCustomData(csvText, customData[0]);
            this.ConvertDataByCustomData(csvText, customData);
            string strResult = csvText.ToString();
            // Encoding.GetBytes does not emit a byte-order mark, so the stream holds plain UTF-8
            // bytes.
            byte[] bytes = System.Text.Encoding.GetEncoding("utf-8").GetBytes(strResult);
            Stream strmResult = ExcelOperator.BytesToStream(bytes);
            return strmResult;
        }

        /// <summary>
        /// The header uses PropertyName without CSV quoting, and always comes from the first row.
        /// </summary>
        private void ConvertHeaderByCustomData(StringBuilder sb, ExportCustomData rowData)
        {
            foreach (var column in rowData.CustomColumns)
            {
                sb.Append(column.PropertyName + ",");
            }
            sb.Append("\r\n");
        }

        /// <summary>
        /// Values pass through GetCsvField, so embedded commas, quotes and line breaks stay inside
        /// their field.
        /// </summary>
        private void ConvertDataByCustomData(StringBuilder sb, IList<ExportCustomData> customData)
        {
            for (int i = 0; i < customData.Count; i++)
            {
                foreach (var column in customData[i].CustomColumns)
                {
                    sb.Append(this.GetCsvField(column.Value) + ",");
                }
                sb.Append("\r\n");
            }
        }
        #endregion

        #region IConverter Members

        /// <summary>
        /// resultInfo must be reset before GetIEntityList runs, because that method appends its
        /// sheet summary to it.
        /// </summary>
        public ConvertResult GetEntities(Stream fileStream, ImportConfig config)
        {
            ExcelOperator excelOper = new ExcelOperator();
            this.resultInfo = new ConvertResult();
            // Only a FileStream reaches the parser; for any other Stream type the as-cast passes
            // null.
            FileStream fs = fileStream as FileStream;
            // This read happens outside the try block, so its exceptions propagate unchanged and
            // are not followed by the stream close in the finally block.
            DataSet ds = excelOper.GetDataSetByCSV(fs);

            IList<IEntity> entityList = null;
            try
            {
                // Any exception during conversion, such as a configured property that the metadata
                // lacks, becomes ERROR_DATA_TRANSFER. The stream is closed in either case.
                entityList = GetIEntityList(ds, config);
            }
            catch {
                throw new ExcelOperateException(ErrorCode.ERROR_DATA_TRANSFER);
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Close();
                }
            }
            this.resultInfo.EntityList = entityList;
            return this.resultInfo;
        }

        /// <summary>
        /// Only the first table is read. An empty DataSet returns an empty list and adds no sheet
        /// summary. Every row yields an entity, including rows with field errors. For example,
        /// three rows with a bad integer in row 2 give three entities, a pass count of 2 and an
        /// error count of 1.
        /// </summary>
        private IList<IEntity> GetIEntityList(DataSet ds, ImportConfig excelConfig)
        {
            IList<IEntity> entityList = new List<IEntity>();
            if (ds.Tables.Count < 1)
            {
                return entityList;
            }
            int rowCount = ds.Tables[0].Rows.Count;
            this.sheetInfo = new SheetInfo();
            IEntityInfo info = VALRELIO.Runtime.DataObject.MetadataHelper.Instance.GetEntityInfo(excelConfig.EntityName);
            for (int i = 0; i < rowCount; i++)
            {
                this.rowInfo = new RowInfo();
                // Row numbers start at 1.
                rowInfo.RowNumber = i + 1;
                rowInfo.RowErrorInfo = string.Empty;
                IEntity iEntity = EntityFactory.CreateEntity(excelConfig.EntityName);
                DataRow rowData = ds.Tables[0].Rows[i];

                #region get entity

                foreach (ImportColumn columnInfo in excelConfig.ImportColumnList)
                {
                    IPropertyInfo proInfo = null;
                    // Columns that name a reference entity are skipped here; SetReferEntity picks
                    // them up when it handles the property whose type is that entity.
                    if (string.IsNullOrEmpty(columnInfo.ReferenceEntityName))
                    {
                        // First throws if the configured property does not exist, which aborts the
                        // whole import as ERROR_DATA_TRANSFER.
                        proInfo = info.GetAllProperties().First(x => x.Name == columnInfo.PropertyName);
                        if (proInfo.DataType.BasicType == BasicDataType.ReferType)
                        {
                            SetReferEntity(proInfo, iEntity, excelConfig, rowData, string.Empty);
                        }
                        else
                        {
                            SetSimpleDataFiled(ds, rowData, columnInfo.ColumnName, iEntity, proInfo, columnInfo);
                        }
                    }
                }
                #endregion
                entityList.Add(iEntity);
                // IsCounted is set by SetFieldError, so a row is counted as passed only when none
                // of its fields failed.
                if (this.rowInfo.IsCounted == false)
                {
                    sheetInfo.AddPassCount();
                }
                this.sheetInfo.RowInfoList.Add(rowInfo);
            }
            this.resultInfo.SheetInfoList.Add(sheetInfo);
            return entityList;
        }

        /// <summary>
        /// A missing column, an empty cell or a DBNull cell (which Field&lt;string&gt; returns as
        /// null) sets the property to null without recording an error.
        /// </summary>
        private void SetSimpleDataFiled(DataSet ds, DataRow dataRow, string columnName, IEntity entity, IPropertyInfo propertyInfo, ImportColumn columnInfo)
        {
            bool isContained = ds.Tables[0].Columns.Contains(columnName);
            string dataValue = string.Empty;
            if (isContained)
            {
                dataValue = dataRow.Field<string>(columnName);
            }
            if (string.IsNullOrEmpty(dataValue))
            {
                entity.Set(propertyInfo.Name, null);
                return;
            }
            else
            {
                SetDataField(dataValue, columnInfo, propertyInfo, entity, string.Empty);
            }
        }
        /// <summary>
        /// An unparsable value, or a basic type without a case here, records a field error for this
        /// column. Exceptions are caught here too, so one bad field does not stop the rest of the
        /// row.
        /// </summary>
        private void SetDataField(string dataValue, ImportColumn dataField, IPropertyInfo proInfo, IEntity iEntity, string language)
        {
            try
            {
                switch (proInfo.DataType.BasicType)
                {
                    case BasicDataType.VALRELIOString:
                        if (proInfo.IsMultilingual)
                        {
                            this.ImportMultilingualField(proInfo, dataValue, iEntity, language);
                        }
                        else
                        {
                            this.ImportStringField(proInfo, dataValue, iEntity);
                        }
                        break;
                    case BasicDataType.Double:
                        this.ImportDoubleField(proInfo, dataValue, iEntity, dataField.ColumnName);
                        break;
                    case BasicDataType.VALRELIOEnum:
                        this.ImportVALRELIOEnumField(proInfo, dataValue, iEntity, language, dataField.ColumnName);
                        break;
                    case BasicDataType.Long:
                        this.ImportLongField(proInfo, dataValue, iEntity, dataField.ColumnName);
                        break;
                    case BasicDataType.Decimal:
                        this.ImportDecimalField(proInfo, dataValue, iEntity, dataField.ColumnName);
                        break;
                    case BasicDataType.Integer:
                        this.ImportIntegerField(proInfo, dataValue, iEntity, dataField.ColumnName);
                        break;
                    case BasicDataType.DataDict:
                        this.ImportDataDictField(proInfo, dataValue, iEntity, language);
                        break;
                    case BasicDataType.DateTime:
                        this.ImportDateTimeField(proInfo, dataValue, iEntity, dataField.ColumnName);
                        break;
                    case BasicDataType.Boolean:
                        this.ImportBooleanField(proInfo, dataValue, iEntity);
                        break;
                    default:
                        this.SetFieldError(dataField.ColumnName, proInfo.Name);
                        break;
                }
            }
            catch
            {
                this.SetFieldError(dataField.ColumnName, proInfo.Name);
            }
        }
        /// <summary>
        /// Looks up the single reference entity that matches the row's values. An error is recorded
        /// when the lookup throws, or when a filter exists but does not find exactly one match. No
        /// error is recorded when no import column targets this reference type or none of those
        /// columns is in the CSV, because then the criteria get no filter.
        /// </summary>
        private void SetReferEntity(IPropertyInfo proInfo, IEntity iEntity, ImportConfig config, DataRow dataRow, string language)
        {
            //set properties's reference property's filter
            string referenceEntityName = proInfo.DataType.FullTypeName;
            List<ImportColumn> filterDataList = config.ImportColumnList.FindAll(delegate(ImportColumn t) { return t.ReferenceEntityName == referenceEntityName; });
            if (filterDataList == null || filterDataList.Count == 0)
            {
                return;
            }
            Criteria criteria = new Criteria();
            this.SetDataFieldFilter(criteria, filterDataList, dataRow, language);

            try
            {
                if (!this.SetReferEntityData(referenceEntityName, criteria, iEntity, proInfo) && criteria.Filter != null)
                {
                    this.SetFieldError(string.Empty, proInfo.Name);
                }
            }
            catch
            {
                this.SetFieldError(string.Empty, proInfo.Name);
            }
        }

        /// <summary>
        /// The reference is set only when the returned page holds exactly one entity. Zero or
        /// several matches return false and leave the property untouched.
        /// </summary>
        private bool SetReferEntityData(string referEntityName, Criteria criteria, IEntity iEntity, IPropertyInfo proInfo)
        {
            bool result = false;
            if (criteria.Filter == null)
            {
                return result;
            }
            IService service = ServiceFactory.GetService(referEntityName);
            (service as IBaseEntityService).GetEntityListCount(criteria);
            IPagedList referEntityList = (service as IBaseEntityService).GetPagedEntityList(criteria, 5, 0, false);
            if (referEntityList != null && referEntityList.Entities.Count == 1)
            {
                IEntity referEntity = referEntityList.Entities[0] as IEntity;
                iEntity.SetEntity(proInfo.Name, referEntity);
                result = true;
            }
            return result;
        }
        /// <summary>
        /// Works like SetReferEntityData but uses an unpaged query; it also requires exactly one
        /// match.
        /// </summary>
        private  bool SetReferEntity(string referEntityName, Criteria criteria, IEntity iEntity, IPropertyInfo proInfo)
        {
            bool result = false;
            if(criteria.Filter == null)
            {
                return result;
            }
            IService service = ServiceFactory.GetService(referEntityName);
            IList referEntityList = (service as IBaseEntityService).GetEntityList(criteria);
            if(referEntityList != null && referEntityList.Count == 1)
            {
                IEntity referEntity = referEntityList[0] as IEntity;
                iEntity.SetEntity(proInfo.Name, referEntity);
                result = true;
            }
            return result;
        }
        private void ImportStringField(IPropertyInfo proInfo, string value, IEntity iEntity)
        {
            iEntity.SetString(proInfo.Name, value);
        }
        /// <summary>
        /// The value is stored in the entity's existing multilingual string under the current
        /// culture name, with hyphens replaced by underscores, so "zh-CN" becomes "zh_CN". The
        /// language argument is not used.
        /// </summary>
        private void ImportMultilingualField(IPropertyInfo proInfo, string value, IEntity iEntity, string language)
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            MultilingualString ms = iEntity.GetMultilingualString(proInfo.Name);
            string fieldLanguage = culture.Name.Replace("-", "_");
            ms.SetValue(value,fieldLanguage);
            iEntity.SetMultilingualString(proInfo.Name, ms);
        }
        private void ImportDoubleField(IPropertyInfo proInfo, string value, IEntity iEntity, string columnName)
        {
            double result;
            // TryParse and Parse both use the current culture, so the second parse returns the
            // value that TryParse has just validated.
            if (double.TryParse(value, out result))
            {
                iEntity.SetDouble(proInfo.Name, double.Parse(value));
            }
            else
            {
                this.SetFieldError(columnName, proInfo.Name);
            }
        }
        private void ImportDateTimeField(IPropertyInfo proInfo, string value, IEntity iEntity, string columnName)
        {
            DateTime result = new DateTime();
            // Parsing follows the current culture's date conventions; text it cannot read records
            // a field error instead of storing a default date.
            if (DateTime.TryParse(value, out result))
            {
                iEntity.SetDateTime(proInfo.Name, result);
            }
            else
            {
                this.SetFieldError(columnName, proInfo.Name);
            }
        }

        private void ImportDecimalField(IPropertyInfo proInfo, string value, IEntity iEntity, string columnName)
        {
            decimal result;
            // Each numeric importer relies on TryParse, which also returns false on overflow. For
            // example, "2147483648" fails ImportIntegerField and records an error rather than
            // wrapping.
            if (decimal.TryParse(value, out result))
            {
                iEntity.SetDecimal(proInfo.Name, result);
            }
            else
            {
                this.SetFieldError(columnName, proInfo.Name);
            }
        }
        private void ImportFloatField(IPropertyInfo proInfo, string value, IEntity iEntity, string columnName)
        {
            float result;
            if (float.TryParse(value, out result))
            {
                iEntity.SetFloat(proInfo.Name, result);
            }
            else
            {
                this.SetFieldError(columnName, proInfo.Name);
            }
        }
        private void ImportLongField(IPropertyInfo proInfo, string value, IEntity iEntity, string columnName)
        {
            long result;
            if (long.TryParse(value, out result))
            {
                iEntity.SetLong(proInfo.Name, result);
            }
            else
            {
                this.SetFieldError(columnName, proInfo.Name);
            }
        }
        private void ImportIntegerField(IPropertyInfo proInfo, string value, IEntity iEntity, string columnName)
        {
            int result;
            if (int.TryParse(value, out result))
            {
                iEntity.SetInteger(proInfo.Name, result);
            }
            else
            {
                this.SetFieldError(columnName, proInfo.Name);
            }
        }
        private void ImportCharField(IPropertyInfo proInfo, string value, IEntity iEntity, string columnName)
        {
            char result;
            // char.TryParse succeeds only for a string of exactly one character.
            if (char.TryParse(value, out result))
            {
                iEntity.SetChar(proInfo.Name, result);
            }
            else
            {
                this.SetFieldError(columnName, proInfo.Name);
            }
        }

        /// <summary>
        /// Only "true", after trimming and ignoring case, gives true. Any other text, including "1"
        /// or "yes", stores false without an error.
        /// </summary>
        private void ImportBooleanField(IPropertyInfo proInfo, string value, IEntity iEntity)
        {
            bool result = false;
            value = value.Trim().ToLower();
            if (value == "true")
            {
                result = true;
            }
            iEntity.SetBoolean(proInfo.Name, result);
        }
        /// <summary>
        /// The dictionary type is the part of the full type name before the first '#'. The search
        /// is a linear reverse lookup for the first key whose display text equals the cell exactly.
        /// For example, if key "01" maps to "Active", then the cell "Active" stores
        /// DataDict("01","Active"), while "active" sets the property to null without an error.
        /// </summary>
        private void ImportDataDictField(IPropertyInfo iPropertyInfo, string value, IEntity entity, string language)
        {
            string key = string.Empty;
            string dictType = iPropertyInfo.DataType.FullTypeName.Split('#')[0];
            VALRELIO.Runtime.Ioc.IDictionary dictionary = DictionaryFactory.GetDictionary(dictType);
            string dicValue;
            foreach (string dicKey in dictionary.AllDictItemKeyValue.Keys)
            {
                dicValue = dictionary.AllDictItemKeyValue[dicKey];
                if (dicValue == value)
                {
                    key = dicKey;
                    break;
                }
            }
            {
                if (!string.IsNullOrEmpty(key))
                {
                    DataDict datadict = new DataDict(key, value);
                    entity.Set(iPropertyInfo.Name, datadict);

                }
                else
                {
                    entity.SetNull(iPropertyInfo.Name);
                }
            }
        }
        /// <summary>
        /// A row adds to the error count only once, however many of its fields fail: three bad
        /// fields in one row add 1. Every failure is still appended to that row's error list. This
        /// requires rowInfo and sheetInfo to be set, which GetIEntityList does.
        /// </summary>
        private void SetFieldError(string columnName, string properName)
        {
            this.fieldInfo = new FieldErrorInfo();
            this.fieldInfo.FieldName = columnName;
            this.fieldInfo.PropertyName = properName;

            if (this.rowInfo.IsCounted == false)
            {
                this.rowInfo.IsCounted = true;
                sheetInfo.AddErrorCount();
            }
            this.rowInfo.FieldErrorList.Add(this.fieldInfo);
            this.sheetInfo.IsComplete = "false";
        }
        /// <summary>
        /// The row is added to the sheet before the insert, so it is listed whether the insert
        /// succeeds or fails. On failure, the inner exception's message is kept when there is one.
        /// </summary>
        private void ImportEntity(IEntity iEntity, string entityName)
        {
            IService service = ServiceFactory.GetService(entityName);
            this.sheetInfo.RowInfoList.Add(this.rowInfo);
            try
            {
                (service as IBaseEntityService).InsertEntity(iEntity);
                this.sheetInfo.AddPassCount();
            }
            catch (Exception ex)
            {
                this.sheetInfo.AddErrorCount();
                this.rowInfo.RowErrorInfo = (ex.InnerException ?? ex).Message;
                this.sheetInfo.IsComplete = "false";
            }
        }
        /// <summary>
        /// ANDs one equality condition per listed column that exists in the CSV. filterState stays
        /// "close" until a column is found. When the first column is present, its condition is
        /// ANDed a second time in the loop, which leaves the result unchanged. Example: with column
        /// A absent, B = "x" and C = "y", the filter is B == "x" AND C == "y". When none of the
        /// columns is present, the criteria are left without a filter.
        /// </summary>
        private void SetDataFieldFilter(Criteria criteria, List<ImportColumn> dataList, DataRow dataRow, string language)
        {
            bool isContained = dataRow.Table.Columns.Contains(dataList[0].ColumnName);
            string fieldValue = string.Empty;
            string filterState = "close";
            if (isContained)
            {
                filterState = "ON";
                // ToString turns DBNull into an empty string, so an empty cell filters on the
                // empty string.
                fieldValue = dataRow[dataList[0].ColumnName].ToString();
            }
            Filter filter = Filter.New(dataList[0].ReferencePropertyName, OperatorType.Equals, fieldValue, language);

            foreach (ImportColumn dataField in dataList)
            {
                isContained = dataRow.Table.Columns.Contains(dataField.ColumnName);
                if (filterState == "close" && isContained != false)
                {
                    filter = this.GetFilter(dataField.ReferencePropertyName, dataRow[dataField.ColumnName].ToString(), language, OperatorType.Equals);
                    filterState = "ON";
                }
                else if (isContained)
                {
                    filter = filter & this.GetFilter(dataField.ReferencePropertyName, dataRow[dataField.ColumnName].ToString(), language, OperatorType.Equals);
                }
            }
            if (filterState == "close")
            {
                return;
            }
            criteria.SetFilter(filter);
        }
        /// <summary>
        /// Sets a single equality filter, which replaces any filter already on the criteria.
        /// </summary>
        private void SetParameterFilter(Criteria criteria, string proName, string value, string language)
        {
            Filter filter = this.GetFilter(proName, value, language, OperatorType.Equals);
            criteria.SetFilter(filter);
        }
        private Filter GetFilter(string proName, string value, string language, OperatorType opType)
        {
            Filter filter = Filter.New(proName, opType, value, language);
            return filter;
        }

        /// <summary>
        /// Produces a 14-digit local timestamp, year first, with no separators.
        /// </summary>
        private string GetCurrentTimeToString()
        {
            return DateTime.Now.ToString("yyyyMMddHHmmss");
        }

        /// <summary>
        /// An invalid custom format throws a FormatException, which is caught here so that the
        /// fallback 14-digit pattern is used instead.
        /// </summary>
        private string GetCurrentTimeToString(string format, DateTime time)
        {
            string result = string.Empty;
            try
            {
                result = time.ToString(format);
            }
            catch { result = time.ToString("yyyyMMddHHmmss"); }
            return result;
        }
        /// <summary>
        /// Empty text returns false, and so do signs and decimal points, so "-5" and "1.5" fail.
        /// Char.IsNumber also accepts non-ASCII numeric characters such as superscript digits.
        /// </summary>
        private bool IsNumInString(string str)
        {
            if (str.Length < 1)
            {
                return false;
            }
            for (int i = 0; i < str.Length; i++)
            {
                if (!Char.IsNumber(str, i))
                {
                    return false;
                }
            }
            return true;
        }
        #region other
        /// <summary>
        /// A null info throws CANNOT_FOUND_ENTITY. Query entity info returns false, persistent
        /// entity info that is not query info returns true, and info of neither kind throws.
        /// </summary>
        private bool CheckIsEntity(IEntityInfo iEntityInfo)
        {
            var iQueryEntityInfo = iEntityInfo as IQueryEntityInfo;
            var iPersistentEntityInfo = iEntityInfo as IPersistentEntityInfo;
            if (iEntityInfo == null)
            {
                throw new ExcelOperateException(ErrorCode.CANNOT_FOUND_ENTITY);
            }
            if (iQueryEntityInfo == null)
            {
                if (iPersistentEntityInfo == null)
                {
                    throw new ExcelOperateException(ErrorCode.CANNOT_FOUND_ENTITY);
                }
                return true;
            }
            return false;
        }
        #endregion
        #endregion
    }
}
