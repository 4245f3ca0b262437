/*
 * Turns exported entity lists or caller-built rows into an in-memory .xls workbook, and turns an
 * uploaded Excel stream into unsaved entities while recording errors per row and per field. Export
 * goes through the NPOI writers. They write a header row from the column configuration, then one
 * data row per entity or per custom row, and fetch each cell value through metadata-driven typed
 * readers. A parallel set of XlsLib overloads writes the same layout with one-based rows and
 * columns. Import reads a DataSet through ExcelOperator and creates one entity per data row. It
 * sends each configured column either to a typed parser or to a reference lookup through a query
 * service. The import path keeps its progress in the resultInfo, sheetInfo and rowInfo fields, so
 * GetEntities must create resultInfo before GetIEntityList creates the sheet and row objects that
 * SetFieldError writes into.
 */
namespace VALRELIO.AppFrame.Biz.ImportExport
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Web.UI.WebControls;
    using VALRELIO.AppFrame.Common;
    using VALRELIO.Runtime.Biz.Query;
    using VALRELIO.Runtime.Biz.Service;
    using VALRELIO.Runtime.Common;
    using VALRELIO.Runtime.DataObject;
    using VALRELIO.Runtime.DataObject.Entity;
    using VALRELIO.Runtime.DataObject.Extensions;
    using VALRELIO.Runtime.Metadata.Model;
    using VALRELIO.Runtime.Metadata.Model.Entity;
    using VALRELIO.Runtime.Metadata.Model.Query;
    using HSSFColor = NPOI.HSSF.Util.HSSFColor;


    internal partial class ExcelConverter : IConverter
    {

        /// <summary>
        /// Result of the current import. GetEntities creates it fresh on every call, and it
        /// receives the single SheetInfo that GetIEntityList appends plus the final entity list.
        /// </summary>
        private ConvertResult resultInfo;

        /// <summary>
        /// Counters and row records for the sheet being imported. GetIEntityList creates it, and
        /// both the per-row pass count and SetFieldError update it, so SetFieldError relies on it
        /// already existing.
        /// </summary>
        private SheetInfo sheetInfo;

        /// <summary>
        /// Row currently being parsed. It is replaced at the start of each data row so that
        /// SetFieldError attaches errors to the right row, and its IsCounted flag tells whether the
        /// row has already been counted as an error.
        /// </summary>
        private RowInfo rowInfo;

        /// <summary>
        /// Most recent field error. SetFieldError creates a new instance on every call before
        /// adding it to the current row's list, so earlier errors stay in that list.
        /// </summary>
        private FieldErrorInfo fieldInfo;


        /// <summary>
        /// Entry point for entity export: it resolves the entity metadata from the configured
        /// entity name and hands off to the NPOI writer. The returned MemoryStream is positioned at
        /// zero and belongs to the caller.
        /// </summary>
        public Stream GetStream(IList<IEntity> entityList, ExportConfig config)
        {
            IEntityInfo entityInfo = MetadataHelper.Instance.GetEntityInfo(config.EntityName);
            return this.ConvertByEntity(entityList, entityInfo, config);
        }


        /// <summary>
        /// Builds the same header-plus-data layout with XlsLib and returns the raw bytes instead of
        /// a stream. The document's file name is the entity alias followed by the 14-digit
        /// timestamp from GetCurrentTimeToString.
        /// </summary>
        private byte[] ConvertByEntityTemp(IList<IEntity> list,
            IEntityInfo info, ExportConfig config)
        {
            global::XlsLib.XlsDocument xls = new global::XlsLib.XlsDocument();
            xls.FileName = info.Alias + this.GetCurrentTimeToString();

            // Only this one worksheet is added, and both helpers below write to Worksheets[0], so
            // config.SheetName names the sheet that holds everything.
            xls.Workbook.Worksheets.Add(config.SheetName);
            this.ConvertHeaderByEntity(config.ExportColumList, xls);
            // A null or empty list still produces a workbook that holds only the header row.
            if (list != null && list.Count > 0)
            {
                this.ConvertDataByEntity(list, info.FullName, config.ExportColumList, xls);
            }

            return xls.Bytes.ByteArray;
        }

        #region 使用XlsLib组件导出Excel


        /// <summary>
        /// Writes the header into row 1 using XlsLib's one-based indexes, with one styled, bold
        /// cell per configured column. The column index starts at 1, and SetColumnWidth subtracts
        /// one when it fills the zero-based column info.
        /// </summary>
        private void ConvertHeaderByEntity(List<ExportColumn> columns,
            global::XlsLib.XlsDocument xls)
        {
            global::XlsLib.Worksheet workSheet = xls.Workbook.Worksheets[0];
            global::XlsLib.Cells cells = workSheet.Cells;
            int index = 1;
            foreach (ExportColumn columnInfo in columns)
            {
                // Each column gets its own new XF, so width, font height, border and alignment
                // settings do not carry over from one header cell to the next.
                global::XlsLib.XF cellStyle = xls.NewXF();
                this.SetColumnWidth(xls, workSheet, index, columnInfo.ColumnWidth);
                this.SetCellHeight(cellStyle, columnInfo.FontHeight);
                this.SetCellBorder(cellStyle, columnInfo.IsBorder);
                this.SetCellPosition(cellStyle, columnInfo.Position);

                // An empty column title falls back to the property name. The fallback is written
                // back into the ExportColumn object itself, so later passes over the same
                // configuration see the property name as the title.
                if (columnInfo.ColumnName.Length < 1)
                {
                    columnInfo.ColumnName = columnInfo.PropertyName;
                }
                global::XlsLib.Cell cell = cells.Add(1, index, columnInfo.ColumnName,
                    cellStyle);
                this.SetCellBold(cell, true);
                index++;
            }
        }


        /// <summary>
        /// Writes entity i into sheet row i + 2 because row 1 holds the header, so the first entity
        /// lands on row 2. Reference columns read ReferencePropertyName from the entity that
        /// GetEntity returns for PropertyName.
        /// </summary>
        private void ConvertDataByEntity(IList<IEntity> entities,
            string entityName, List<ExportColumn> columns,
            global::XlsLib.XlsDocument xls)
        {
            global::XlsLib.Worksheet workSheet = xls.Workbook.Worksheets[0];
            global::XlsLib.Cells cells = workSheet.Cells;

            for (int i = 0; i < entities.Count; i++)
            {
                Dictionary<string, List<IEntity>> dataCache = new Dictionary<string,
                    List<IEntity>>();
                int index = 1;
                foreach (ExportColumn columnInfo in columns)
                {
                    object data = null;
                    // A column without ReferenceEntityName reads its own property from the row
                    // entity. Otherwise the value comes from the related entity, and a null
                    // related entity gives null through GetDataBySimpleTypes.
                    if (string.IsNullOrEmpty(columnInfo.ReferenceEntityName))
                    {
                        // The literal language string is passed on to the typed readers. The
                        // multilingual reader in this class picks the value by the thread's
                        // current culture instead of using it.
                        data = this.GetDataBySimpleTypes(columnInfo.PropertyName, entityName, entities[i],
                            "excelConfigLanguage", columnInfo.TimeFormat);
                    }
                    else
                    {
                        IEntity entityValue = entities[i].GetEntity(columnInfo.PropertyName);

                        data = this.GetDataBySimpleTypes(columnInfo.ReferencePropertyName,
                            columnInfo.ReferenceEntityName, entityValue,
                            "excelConfigLanguage", columnInfo.TimeFormat);
                    }
                    // A fresh XF is created for every data cell, so the XlsLib output holds one
                    // format record per written cell.
                    global::XlsLib.XF cellStyle = xls.NewXF();
                    this.SetColumnWidth(xls, workSheet, index, columnInfo.ColumnWidth);
                    this.SetCellHeight(cellStyle, columnInfo.FontHeight);
                    this.SetCellBorder(cellStyle, columnInfo.IsBorder);
                    this.SetCellPosition(cellStyle, columnInfo.Position);
                    // The value object is handed to XlsLib as it is, with no null-to-empty
                    // conversion like the NPOI writer does.
                    global::XlsLib.Cell cell = cells.Add(i + 2, index, data,
                        cellStyle);
                    this.SetCellBold(cell, columnInfo.IsBold);

                    index++;
                }
            }
        }


        /// <summary>
        /// 往缓存中添加数据
        /// </summary>
        /// <param name="dataCache">缓存数据列表</param>
        /// <param name="referenceEntityName">关联实体名称</param>
        /// <param name="referenceEntityList">关联实体值列表</param>
        /// <returns>缓存数据</returns>
        private Dictionary<string, List<IEntity>> AddReferenceDataToCache(
            Dictionary<string, List<IEntity>> dataCache, string referenceEntityName,
            List<IEntity> referenceEntityList)
        {
            // Dictionary.Add throws ArgumentException when the key already exists, so callers
            // check IsInDataCache first, as GetReferenceDataList does.
            dataCache.Add(referenceEntityName, referenceEntityList);
            return dataCache;
        }

        /// <summary>
        /// 判断关联实体数据是否已存在在数据缓存中
        /// </summary>
        /// <param name="referenceEntityName">关联实体名称</param>
        /// <param name="dataCache">数据缓存</param>
        /// <returns>是否已存在</returns>
        private bool IsInDataCache(string referenceEntityName,
            Dictionary<string, List<IEntity>> dataCache)
        {
            return dataCache.ContainsKey(referenceEntityName);
        }

        /// <summary>
        /// Returns the cached list for referenceEntityName. Otherwise it queries that entity's
        /// service for entities whose shortMainEntityName property equals value and caches the
        /// result. The cache key is only the entity name, so a later call with the same entity name
        /// but a different value gets the first list back.
        /// </summary>
        private List<IEntity> GetReferenceDataList(Dictionary<string, List<IEntity>> dataCache,
            string shortMainEntityName, string referenceEntityName, bool isInDataCache, object value)
        {
            List<IEntity> referenceEntityList = new List<IEntity>();
            if (isInDataCache)
            {
                referenceEntityList = dataCache[referenceEntityName];
            }
            else
            {
                // Single equality filter built with a null language argument.
                Filter filter = Filter.New(shortMainEntityName, OperatorType.Equal, value, null);
                Criteria filterCriteria = new Criteria();
                filterCriteria.SetFilter(filter);
                IService service = ServiceFactory.GetService(referenceEntityName);
                // The service is cast to IQueryService, so a service that does not implement it
                // raises InvalidCastException here.
                var list = ((IQueryService)service).GetEntityList(filterCriteria);
                // Cast<IEntity> throws InvalidCastException if any returned item is not an
                // IEntity.
                referenceEntityList = list.Cast<IEntity>().ToList();
                this.AddReferenceDataToCache(dataCache, referenceEntityName,
                    referenceEntityList);
            }
            return referenceEntityList;
        }


        /// <summary>
        /// 转书换Entity列表为EXCEL流
        /// </summary>
        /// <param name="list">Entity对象列表</param>
        /// <param name="info">Entity实体对象</param>
        /// <param name="config">导出配置</param>
        /// <returns>输出流</returns>
        private Stream ConvertByEntity(IList<IEntity> list,
            IEntityInfo info, ExportConfig config)
        {
            // The NPOI workbook always gets one sheet named sheet1, unlike the XlsLib path, which
            // uses config.SheetName. Both NPOI helpers read the sheet back with GetSheetAt(0).
            global::NPOI.HSSF.UserModel.HSSFWorkbook wk = new global::NPOI.HSSF.UserModel.HSSFWorkbook();
            wk.CreateSheet("sheet1");
            this.ConvertHeaderByEntity(config.ExportColumList, wk);
            if (list != null && list.Count > 0)
            {
                this.ConvertDataByEntity(list, info.FullName, config.ExportColumList, wk);
            }
            // Write fills the MemoryStream, then Position is reset to 0 so the caller reads from
            // the start without seeking.
            Stream stream = new MemoryStream();
            wk.Write(stream);
            stream.Flush();
            stream.Position = 0;
            wk.Close();
            return stream;
        }

        #region NPOI导出EXCEL


        /// <summary>
        /// Writes the header into zero-based row 0 with a new style and font per column. The text
        /// is fixed at 11-point bold and the row height at 15 points, because SetRowHeight adds 2
        /// to 13. Width, border and alignment come from each column's configuration.
        /// </summary>
        private void ConvertHeaderByEntity(List<ExportColumn> columns,
            global::NPOI.HSSF.UserModel.HSSFWorkbook workBook)
        {
            global::NPOI.HSSF.UserModel.HSSFSheet sheet =
                workBook.GetSheetAt(0) as global::NPOI.HSSF.UserModel.HSSFSheet;
            global::NPOI.HSSF.UserModel.HSSFRow row = sheet.CreateRow(0) as global::NPOI.HSSF.UserModel.HSSFRow;
            int index = 0;
            foreach (ExportColumn columnInfo in columns)
            {
                global::NPOI.HSSF.UserModel.HSSFCellStyle columnStyle =
                    workBook.CreateCellStyle() as global::NPOI.HSSF.UserModel.HSSFCellStyle;
                global::NPOI.HSSF.UserModel.HSSFFont font =
                    workBook.CreateFont() as global::NPOI.HSSF.UserModel.HSSFFont;
                this.SetRowHeight(row, 13);
                this.SetCellHeight(font, 11);
                this.SetColumnWidth(sheet, index, columnInfo.ColumnWidth);
                this.SetCellBold(font, true);
                this.SetCellBorder(columnStyle, columnInfo.IsBorder);
                this.SetCellPosition(columnStyle, columnInfo.Position);
                columnStyle.SetFont(font);

                // Same fallback as the XlsLib header: an empty title is replaced by PropertyName,
                // and the ExportColumn object itself is changed.
                if (columnInfo.ColumnName.Length < 1)
                {
                    columnInfo.ColumnName = columnInfo.PropertyName;
                }
                // CreateCell sets the text, and GetCell on the same index fetches that new cell
                // again so the style can be attached.
                row.CreateCell(index).SetCellValue(columnInfo.ColumnName);
                row.GetCell(index).CellStyle = columnStyle;

                index++;
            }
        }

        /// <summary>
        /// Writes entities into rows 1, 2 and so on, directly below the header. It keeps one cell
        /// style and one font per column position in the two arrays, so the workbook does not gain
        /// a new style for every cell.
        /// </summary>
        private void ConvertDataByEntity(IList<IEntity> entities, string entityName,
            List<ExportColumn> columns,
            global::NPOI.HSSF.UserModel.HSSFWorkbook workBook)
        {
            global::NPOI.HSSF.UserModel.HSSFSheet sheet =
                workBook.GetSheetAt(0) as global::NPOI.HSSF.UserModel.HSSFSheet;

            int count = 1;
            global::NPOI.HSSF.UserModel.HSSFCellStyle[] styles = new global::NPOI.HSSF.UserModel.HSSFCellStyle[columns.Count];
            global::NPOI.HSSF.UserModel.HSSFFont[] fonts = new global::NPOI.HSSF.UserModel.HSSFFont[columns.Count];
            foreach (IEntity entity in entities)
            {
                global::NPOI.HSSF.UserModel.HSSFRow row = sheet.CreateRow(count) as
                    global::NPOI.HSSF.UserModel.HSSFRow;
                // Recreated for every entity, so nothing cached in it carries over from one row to
                // the next.
                Dictionary<string, List<IEntity>> dataCache = new Dictionary<string,
                    List<IEntity>>();
                int index = 0;
                foreach (ExportColumn columnInfo in columns)
                {
                    object data = null;
                    if (string.IsNullOrEmpty(columnInfo.ReferenceEntityName))
                    {
                        data = this.GetDataBySimpleTypes(columnInfo.PropertyName,
                            entityName, entity,
                            "excelConfigLanguage", columnInfo.TimeFormat);
                    }
                    else
                    {
                        IEntity entityValue = entity.GetEntity(columnInfo.PropertyName);
                        data = this.GetDataBySimpleTypes(
                            columnInfo.ReferencePropertyName,
                            columnInfo.ReferenceEntityName,
                            entityValue,
                            "excelConfigLanguage", columnInfo.TimeFormat);
                    }
                    // The ?? reuses the style built for this column index on an earlier row.
                    // Because the same ExportColumn drives that index on every row, the settings
                    // applied below are identical each time.
                    global::NPOI.HSSF.UserModel.HSSFCellStyle dataStyle = styles[index] = styles[index] ??
                        workBook.CreateCellStyle() as global::NPOI.HSSF.UserModel.HSSFCellStyle;
                    global::NPOI.HSSF.UserModel.HSSFFont font = fonts[index] = fonts[index] ??
                        workBook.CreateFont() as global::NPOI.HSSF.UserModel.HSSFFont;
                    // Row height is set from each column in turn, so the last column's FontHeight
                    // wins. With font heights 12 then 9 the row ends at 10 points, because
                    // SetRowHeight raises anything below 10 to 10.
                    this.SetRowHeight(row, columnInfo.FontHeight);
                    this.SetCellHeight(font, columnInfo.FontHeight);
                    this.SetCellBold(font, columnInfo.IsBold);
                    this.SetCellBorder(dataStyle, columnInfo.IsBorder);
                    this.SetCellPosition(dataStyle, columnInfo.Position);
                    dataStyle.SetFont(font);

                    global::NPOI.HSSF.UserModel.HSSFCell cell = row.CreateCell(index) as
                        global::NPOI.HSSF.UserModel.HSSFCell;
                    //这里需要判断数据是否为NULL否则会出异常
                    if (data == null)
                    {
                        cell.SetCellValue(string.Empty);
                    }
                    else
                    {
                        // Every value is written as text via ToString, so numbers become string
                        // cells. Dates arrive already formatted by GetDateTimeField.
                        cell.SetCellValue(data.ToString());
                    }
                    row.GetCell(index).CellStyle = dataStyle;
                    index++;
                }
                count++;
            }
        }

        #endregion

        #region 导出数据实现

        /// <summary>
        /// 通过ReferenceEntityName来获取数据
        /// </summary>
        /// <param name="entity">实体引用的含有数据的实体</param>
        /// <param name="referenceEntityName">被应用实体名称</param>
        /// <param name="propertyName">属性名称</param>
        /// <param name="referencePropertyName">被应用实体属性名称</param>
        /// <param name="dataCache">所拥有的数据缓存</param>
        /// <param name="timeFormat">时间数据格式</param>
        /// <returns>属性值</returns>
        private object GetDataByEntityType(IEntity entity, string referenceEntityName,
            string propertyName, string referencePropertyName,
            Dictionary<string, List<IEntity>> dataCache, string timeFormat)
        {
            // Looks up or loads the reference list through the cache. Whether that list is empty
            // decides between returning null and reading referencePropertyName through
            // GetDataBySimpleTypes on the passed entity.
            object data = null;
            bool isInDataCache = this.IsInDataCache(referenceEntityName, dataCache);
            List<IEntity> referenceDatalist = this.GetReferenceDataList(dataCache,
                propertyName,
                referenceEntityName,
                isInDataCache, entity);
            if (referenceDatalist.Count > 0)
            {
                data = this.GetDataBySimpleTypes(referencePropertyName, referenceEntityName,
                    entity, "excelConfigLanguage", timeFormat);

            }
            return data;
        }

        /// <summary>
        /// 通过实体属性来获取基本类型的数据
        /// </summary>
        /// <param name="propertyName">实体属性名称</param>
        /// <param name="entityName">实体名称</param>
        /// <param name="iEntity">实体对象</param>
        /// <param name="language">当前语言</param>
        /// <param name="timeFormat">时间格式</param>
        /// <returns>属性所对应的值</returns>
        private object GetDataBySimpleTypes(string propertyName, string entityName,
            IEntity iEntity, string language, string timeFormat)
        {
            // A null entity, for example a missing related entity in a reference column, gives
            // null, and the NPOI writer turns that into an empty cell.
            if (iEntity == null)
            {
                return null;
            }
            //获取实体元数据
            IEntityInfo info = MetadataHelper.Instance.GetEntityInfo(entityName);
            //通过实体元数据获取属性元数据
            IPropertyInfo iPropertyInfo = null;
            try
            {
                // An unknown entity name that makes info null, or a failure inside
                // GetAllProperties, is caught here and turns into a null cell value instead of an
                // exception.
                iPropertyInfo = info.GetAllProperties().FirstOrDefault(x => x.Name == propertyName);
            }
            catch
            {
                return null;
            }
            //获取实体的属性列表
            string[] entityProperties = iEntity.GetProperties();
            // The property must also be present on the entity instance itself. If the name is
            // absent, the method returns null without consulting the type.
            bool containsProperty = entityProperties.Any(x => x == propertyName);
            if (!containsProperty)
            {
                return null;
            }
            // The metadata basic type, not the runtime value, decides which reader formats the
            // value.
            return this.GetDataByTypes(iPropertyInfo.DataType.BasicType, iEntity,
                timeFormat, language, iPropertyInfo);
        }

        /// <summary>
        /// 通过类型判断方法如何取值
        /// </summary>
        /// <param name="type">数据类型</param>
        /// <param name="entity">实体对象</param>
        /// <param name="timeFormat">时间格式</param>
        /// <param name="language">语言类型</param>
        /// <param name="iPropertyInfo">实体属性元数据对象</param>
        /// <returns>属性值</returns>
        private object GetDataByTypes(BasicDataType type, IEntity entity,
            string timeFormat, string language, IPropertyInfo iPropertyInfo)
        {
            object proValue = null; ;
            // Date-times become formatted strings and multilingual strings resolve by culture.
            // Enum and dictionary values go through their own readers, and every other type is
            // returned as the raw value from entity.Get.
            switch (type)
            {
                case BasicDataType.DateTime:
                    proValue = this.GetDateTimeField(iPropertyInfo.Name,
                        entity, timeFormat);
                    break;
                case BasicDataType.VALRELIOString:
                    if (iPropertyInfo.IsMultilingual)
                    {
                        proValue = this.GetMultilingualField(iPropertyInfo.Name,
                            entity, language);
                    }
                    else
                    {
                        proValue = entity.Get(iPropertyInfo.Name);
                    }
                    break;
                case BasicDataType.VALRELIOEnum:
                    proValue = this.GetVALRELIOEnumField(iPropertyInfo, entity, language);
                    break;
                case BasicDataType.DataDict:
                    proValue = this.GetDataDictField(iPropertyInfo, entity, language);
                    break;
                default:
                    proValue = entity.Get(iPropertyInfo.Name);
                    break;
            }
            return proValue;
        }

        /// <summary>
        /// 取得时间类型
        /// </summary>
        /// <param name="propertyName">属性名</param>
        /// <param name="iEntity">枚举对象</param>
        /// <param name="format">时间格式</param>
        /// <returns>时间数据</returns>
        private string GetDateTimeField(string propertyName, IEntity iEntity, string format)
        {
            string dataField = string.Empty;
            // GetDateTime returns a DateTime value, and the formatting below falls back to a
            // 14-digit stamp when the requested format string is rejected.
            DateTime time = iEntity.GetDateTime(propertyName);
            dataField = this.GetCurrentTimeToString(format, time);
            return dataField;
        }

        /// <summary>
        /// 取得双语类型
        /// </summary>
        /// <param name="propertyName">属性名</param>
        /// <param name="iEntity">枚举对象</param>
        /// <param name="language">语言</param>
        /// <returns>当前语言属性值</returns>
        private string GetMultilingualField(string propertyName, IEntity iEntity, string language)
        {
            string dataField = string.Empty;
            MultilingualString mstr = iEntity.GetMultilingualString(propertyName);
            // The language argument is not consulted. The stored value for the thread's current
            // culture is returned.
            System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
            dataField = mstr.GetValue(culture);
            return dataField;
        }

        /// <summary>
        /// 取得数据字典类型
        /// </summary>
        /// <param name="iPropertyInfo">枚举对象</param>
        /// <param name="iEntity">实体对象</param>
        /// <param name="language">语言</param>
        /// <returns>当前语言属性值</returns>
        private string GetDataDictField(IPropertyInfo iPropertyInfo, IEntity iEntity, string language)
        {
            string dataField = string.Empty;
            try
            {
                //取得当前实体属性的数据类型
                string dictType = iPropertyInfo.DataType.FullTypeName.Split('#')[0];
                DataDict dictValue = iEntity.Get(iPropertyInfo.Name) as DataDict;
                if (dictValue == null)
                {
                    return dataField;
                }
                dataField = dictValue.Value;//取得当前字典数据的值
            }
            catch
            {
                ;
            }
            return dataField;
        }
        #endregion

        /// <summary>
        /// Exports caller-built rows, and null or empty input throws ExcelOperateException with
        /// CANNOT_FOUND_EXCELDATA. Header titles come from the PropertyName of the first row's
        /// columns, and every row, the first included, is then written as data beneath them.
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

            global::NPOI.HSSF.UserModel.HSSFWorkbook wk = new global::NPOI.HSSF.UserModel.HSSFWorkbook();
            wk.CreateSheet("sheet1");
            this.ConvertHeaderByCustomData(wk, customData[0]);
            this.ConvertDataByCustomData(wk, customData);
            Stream stream = new MemoryStream();
            wk.Write(stream);
            stream.Flush();
            stream.Position = 0;
            wk.Close();
            return stream;
        }

        /// <summary>
        /// XlsLib variant of the custom header. It writes to row 1 with one-based columns and takes
        /// titles from PropertyName, with no fallback for empty names.
        /// </summary>
        private void ConvertHeaderByCustomData(global::XlsLib.XlsDocument xls, ExportCustomData rowData)
        {
            global::XlsLib.Worksheet workSheet = xls.Workbook.Worksheets[0];
            global::XlsLib.Cells cells = workSheet.Cells;
            int index = 1;
            foreach (ExportCustomColumn columnInfo in rowData.CustomColumns)
            {
                global::XlsLib.XF cellStyle = xls.NewXF();
                this.SetColumnWidth(xls, workSheet, index, columnInfo.ColumnWidth);
                this.SetCellHeight(cellStyle, columnInfo.FontHeight);
                this.SetCellBorder(cellStyle, columnInfo.IsBorder);
                this.SetCellPosition(cellStyle, columnInfo.Position);
                global::XlsLib.Cell cell = cells.Add(1, index, columnInfo.PropertyName,
                    cellStyle);
                this.SetCellBold(cell, true);
                index++;
            }
        }

        /// <summary>
        /// NPOI custom header, laid out like the entity header: 11-point bold text, 15-point row,
        /// and width, border and alignment from the column. Titles are taken from PropertyName as
        /// given, so an empty name gives an empty header cell.
        /// </summary>
        private void ConvertHeaderByCustomData(global::NPOI.HSSF.UserModel.HSSFWorkbook workBook,
            ExportCustomData rowData)
        {
            global::NPOI.HSSF.UserModel.HSSFSheet sheet =
                workBook.GetSheetAt(0) as global::NPOI.HSSF.UserModel.HSSFSheet;
            global::NPOI.HSSF.UserModel.HSSFRow row = sheet.CreateRow(0) as global::NPOI.HSSF.UserModel.HSSFRow;
            int index = 0;
            foreach (ExportCustomColumn columnInfo in rowData.CustomColumns)
            {
                global::NPOI.HSSF.UserModel.HSSFCellStyle columnStyle =
                    workBook.CreateCellStyle() as global::NPOI.HSSF.UserModel.HSSFCellStyle;
                global::NPOI.HSSF.UserModel.HSSFFont font =
                    workBook.CreateFont() as global::NPOI.HSSF.UserModel.HSSFFont;
                this.SetRowHeight(row, 13);
                this.SetCellHeight(font, 11);
                this.SetColumnWidth(sheet, index, columnInfo.ColumnWidth);
                this.SetCellBold(font, true);
                this.SetCellBorder(columnStyle, columnInfo.IsBorder);
                this.SetCellPosition(columnStyle, columnInfo.Position);
                columnStyle.SetFont(font);

                row.CreateCell(index).SetCellValue(columnInfo.PropertyName);
                row.GetCell(index).CellStyle = columnStyle;

                index++;
            }
        }


        /// <summary>
        /// XlsLib custom writer: row i goes to sheet row i + 2, and each row walks its own
        /// CustomColumns, so rows may differ in length.
        /// </summary>
        private void ConvertDataByCustomData(global::XlsLib.XlsDocument xls,
            IList<ExportCustomData> customData)
        {
            global::XlsLib.Worksheet workSheet = xls.Workbook.Worksheets[0];
            global::XlsLib.Cells cells = workSheet.Cells;

            for (int i = 0; i < customData.Count; i++)
            {
                int index = 1;
                foreach (ExportCustomColumn columnInfo in customData[i].CustomColumns)
                {
                    object data = columnInfo.Value;

                    global::XlsLib.XF cellStyle = xls.NewXF();
                    this.SetColumnWidth(xls, workSheet, index, columnInfo.ColumnWidth);
                    this.SetCellHeight(cellStyle, columnInfo.FontHeight);
                    this.SetCellBorder(cellStyle, columnInfo.IsBorder);
                    this.SetCellPosition(cellStyle, columnInfo.Position);
                    global::XlsLib.Cell cell = cells.Add(i + 2, index, data,
                        cellStyle);
                    this.SetCellBold(cell, columnInfo.IsBold);

                    index++;
                }

            }
        }

        /// <summary>
        /// NPOI custom writer. Data starts at row 1, and each row walks its own CustomColumns, so
        /// rows need not share one column layout. Cell styles are shared by formatting rather than
        /// by column position.
        /// </summary>
        private void ConvertDataByCustomData(global::NPOI.HSSF.UserModel.HSSFWorkbook workBook,
            IList<ExportCustomData> customData)
        {
            global::NPOI.HSSF.UserModel.HSSFSheet sheet =
                workBook.GetSheetAt(0) as global::NPOI.HSSF.UserModel.HSSFSheet;

            int count = 1;
            Dictionary<string, global::NPOI.HSSF.UserModel.HSSFCellStyle> styles = new Dictionary<string, global::NPOI.HSSF.UserModel.HSSFCellStyle>();
            Dictionary<string, global::NPOI.HSSF.UserModel.HSSFFont> fonts = new Dictionary<string, global::NPOI.HSSF.UserModel.HSSFFont>();
            foreach (ExportCustomData row in customData)
            {
                global::NPOI.HSSF.UserModel.HSSFRow hssfRow = sheet.CreateRow(count) as
                    global::NPOI.HSSF.UserModel.HSSFRow;
                int index = 0;
                foreach (ExportCustomColumn columnInfo in row.CustomColumns)
                {
                    //同样格式的单元格共用一个样式，xls的样式数有上限
                    string styleKey = columnInfo.FontHeight + "," + columnInfo.IsBold + "," + columnInfo.IsBorder + "," + columnInfo.Position;
                    // The key is built from font height, bold, border and alignment, for example
                    // FontHeight 11, bold, no border and Left gives 11,True,False,Left. Column
                    // width is not part of the key because it is set per sheet column. A style and
                    // its font are always added together, so fonts[styleKey] exists whenever
                    // styles holds the key.
                    if (!styles.ContainsKey(styleKey))
                    {
                        styles.Add(styleKey, workBook.CreateCellStyle() as global::NPOI.HSSF.UserModel.HSSFCellStyle);
                        fonts.Add(styleKey, workBook.CreateFont() as global::NPOI.HSSF.UserModel.HSSFFont);
                    }
                    global::NPOI.HSSF.UserModel.HSSFCellStyle dataStyle = styles[styleKey];
                    global::NPOI.HSSF.UserModel.HSSFFont font = fonts[styleKey];
                    // As in the entity writer, the row ends up with the height derived from its
                    // last column.
                    this.SetRowHeight(hssfRow, columnInfo.FontHeight);
                    this.SetCellHeight(font, columnInfo.FontHeight);
                    this.SetCellBold(font, columnInfo.IsBold);
                    this.SetCellBorder(dataStyle, columnInfo.IsBorder);
                    this.SetCellPosition(dataStyle, columnInfo.Position);
                    dataStyle.SetFont(font);

                    hssfRow.CreateCell(index).SetCellValue(columnInfo.Value);
                    hssfRow.GetCell(index).CellStyle = dataStyle;
                    index++;
                }
                count++;
            }
        }

        /// <summary>
        /// 转书换为实体对象列表
        /// </summary>
        /// <param name="fileStream">文件流</param>
        /// <param name="config">导入配置</param>
        /// <returns>转换结果</returns>
        public ConvertResult GetEntities(Stream fileStream, ImportConfig config)
        {
            ExcelOperator excelOperator = new ExcelOperator();
            // A fresh result object is created on every call. It must exist before GetIEntityList
            // runs, because that method appends its SheetInfo to it.
            this.resultInfo = new ConvertResult();
            // Reading happens outside the try, so an exception from GetExcelData propagates
            // unchanged and the finally block below does not close the stream.
            DataSet ds = excelOperator.GetExcelData(fileStream);
            IList<IEntity> entityList = null;
            try
            {
                entityList = this.GetIEntityList(ds, config);
            }
            catch
            {
                // Any failure while mapping rows is replaced by ERROR_DATA_TRANSFER and the
                // original exception is dropped. Field-level parse failures normally do not reach
                // this point, because the typed setters record them as field errors.
                throw new ExcelOperateException(ErrorCode.ERROR_DATA_TRANSFER);
            }
            finally
            {
                if (fileStream != null)
                {
                    // The input stream is closed whether mapping succeeds or fails, so callers
                    // cannot reuse it afterwards.
                    fileStream.Close();
                }
            }
            this.resultInfo.EntityList = entityList;
            return this.resultInfo;
        }

        /// <summary>
        /// 在数据集中取得实体列表，此方法只返回可导入到数据库中的数据列表，
        /// 除数据库表以外的列将不返回
        /// </summary>
        /// <param name="ds">数据集</param>
        /// <param name="excelConfig">导入配置</param>
        /// <returns>实体列表</returns>
        private IList<IEntity> GetIEntityList(DataSet ds, ImportConfig excelConfig)
        {
            // Only the first table of the DataSet is read. A DataSet with no tables throws here,
            // and GetEntities converts that into ERROR_DATA_TRANSFER.
            int rows = ds.Tables[0].Rows.Count;//行数（导入的记录数）
            this.sheetInfo = new SheetInfo();//存储工作表信息

            IList<IEntity> entityList = new List<IEntity>();
            IEntityInfo iEntityInfo = MetadataHelper.Instance.GetEntityInfo(excelConfig.EntityName);//获取实体属性信息
            for (int i = 0; i < rows; i++)//循环每行
            {
                this.rowInfo = new RowInfo();//存储行的信息
                // RowNumber counts data rows from 1 in DataTable order.
                this.rowInfo.RowNumber = i + 1;
                this.rowInfo.RowErrorInfo = string.Empty;
                IEntity iEntity = VALRELIO.Runtime.DataObject.Entity.EntityFactory.CreateEntity(
                    excelConfig.EntityName);//创建实体

                DataRow dataRow = ds.Tables[0].Rows[i];//一行

                // Holds only property names. Several import columns can point at one reference
                // property, and SetReferEntity already combines all of them into one filter, so
                // this cache makes it run once per property per row.
                Dictionary<string, string> cache = new Dictionary<string, string>();//加载引用实体的缓存
                foreach (ImportColumn columnInfo in excelConfig.ImportColumnList)//循环实体属性对应的EXCEL列
                {
                    // First throws InvalidOperationException when a configured PropertyName is not
                    // in the metadata. That is not caught per field, so it aborts the whole import
                    // through GetEntities.
                    IPropertyInfo iPropertyInfo = iEntityInfo.GetAllProperties().First(x => x.Name == columnInfo.PropertyName);
                    if (iPropertyInfo.DataType.BasicType == BasicDataType.ReferType)//若该字段为引用类型
                    {
                        string key = columnInfo.PropertyName;
                        if (!cache.ContainsKey(key))
                        {
                            cache.Add(key, "");
                            this.SetReferEntity(iPropertyInfo, iEntity, excelConfig, dataRow, string.Empty);//设置引用的实体对象
                        }
                    }
                    else//简单数据类型
                    {
                        this.SetSimpleDataFiled(ds, dataRow, columnInfo.ColumnName, iEntity,
                            iPropertyInfo, columnInfo);
                    }
                }

                // The entity is added even when some of its fields failed, so callers must check
                // the row records to know which entities are complete.
                entityList.Add(iEntity);

                // A row counts as passed only if SetFieldError never marked it. Together with the
                // once-per-row error count, this adds exactly one to either the pass count or the
                // error count for each row.
                if (!this.rowInfo.IsCounted)
                {
                    this.sheetInfo.AddPassCount();
                }
                this.sheetInfo.RowInfoList.Add(this.rowInfo);
            }
            this.resultInfo.SheetInfoList.Add(this.sheetInfo);
            return entityList;
        }


        /// <summary>
        /// 设置属性的取当前语言的值
        /// </summary>
        /// <param name="ds">数据集</param>
        /// <param name="dataRow">数据行</param>
        /// <param name="columnName">数据行列名</param>
        /// <param name="entity">实体对象</param>
        /// <param name="propertyInfo">实体属性对象</param>
        /// <param name="columnInfo">导入列配置信息</param>
        private void SetSimpleDataFiled(DataSet ds, DataRow dataRow, string columnName,
            IEntity entity, IPropertyInfo propertyInfo, ImportColumn columnInfo)
        {
            // A configured column that is missing from the sheet is treated like an empty cell.
            // The property is left null and no error is recorded.
            bool containsColumn = ds.Tables[0].Columns.Contains(columnName);
            string dataValue = string.Empty;
            if (containsColumn)
            {
                // Field<string> returns null for DBNull and throws InvalidCastException if the
                // column holds a non-string type. That exception is only caught in GetEntities.
                dataValue = dataRow.Field<string>(columnName);
            }
            if (string.IsNullOrEmpty(dataValue))//判断单元格数据是否为空
            {
                // Empty cells set null instead of calling the typed setters, so blank cells never
                // count as field errors.
                entity.Set(propertyInfo.Name, null);
                return;
            }
            this.SetDataField(dataValue, columnInfo, propertyInfo, entity, string.Empty);
        }


        /// <summary>
        /// 设置数据值到数据对象
        /// </summary>
        /// <param name="dataValue">数据值</param>
        /// <param name="dataField">列信息</param>
        /// <param name="proInfo">实体属性信息</param>
        /// <param name="iEntity">实体</param>
        /// <param name="language">语言</param>
        private void SetDataField(string dataValue, ImportColumn dataField,
            IPropertyInfo proInfo, IEntity iEntity, string language)
        {
            // Each typed importer records its own parse failure, and the catch covers exceptions
            // thrown by the entity setters themselves. Basic types without a case here go to
            // default and are recorded as a field error without setting anything.
            try
            {
                switch (proInfo.DataType.BasicType)
                {
                    case BasicDataType.VALRELIOString:
                        if (proInfo.IsMultilingual)
                        {
                            this.ImportMultilingualField(proInfo,
                                dataValue, iEntity, language);//双语属性
                        }
                        else
                        {
                            this.ImportStringField(proInfo, dataValue, iEntity);//字符型
                        }
                        break;
                    case BasicDataType.Double: this.ImportDoubleField(proInfo, dataValue,
                        iEntity, dataField.ColumnName);//双精度型
                        break;
                    case BasicDataType.VALRELIOEnum: this.ImportVALRELIOEnumField(proInfo, dataValue,
                        iEntity, language, dataField.ColumnName);//GTP枚举型
                        break;
                    case BasicDataType.Long: this.ImportLongField(proInfo, dataValue,
                        iEntity, dataField.ColumnName);//长整型
                        break;
                    case BasicDataType.Decimal: this.ImportDecimalField(proInfo, dataValue,
                        iEntity, dataField.ColumnName);//十进制型
                        break;
                    case BasicDataType.Integer: this.ImportIntegerField(proInfo, dataValue,
                        iEntity, dataField.ColumnName);//整数型
                        break;
                    case BasicDataType.DataDict: this.ImportDataDictField(proInfo, dataValue,
                        iEntity, language);//数据字典类型
                        break;
                    case BasicDataType.DateTime: this.ImportDateTimeField(proInfo, dataValue,
                        iEntity, dataField.ColumnName);//时间类型
                        break;
                    case BasicDataType.Boolean: this.ImportBooleanField(proInfo, dataValue,
                        iEntity);//布尔型
                        break;
                    default: this.SetFieldError(dataField.ColumnName, proInfo.Name);
                        break;
                }
            }
            catch
            {
                this.SetFieldError(dataField.ColumnName, proInfo.Name);
            }
        }

        /// <summary>
        /// 取得实体列表
        /// </summary>
        /// <param name="proInfo">属性信息</param>
        /// <param name="iEntity">实体</param>
        /// <param name="config">导入配置信息</param>
        /// <param name="dataRow">数据行</param>
        /// <param name="language">语言类型</param>
        private void SetReferEntity(IPropertyInfo proInfo, IEntity iEntity,
            ImportConfig config, DataRow dataRow, string language)
        {
            //通过实体元数据获取实体属性引用的实体名称
            string referenceEntityName = proInfo.DataType.FullTypeName;
            //通过引用实体名称从导入配置中找到与引用实体相关的列
            List<ImportColumn> dataList = config.ImportColumnList.FindAll(
                delegate(ImportColumn t)
                {
                    // Matches on both the reference entity name from metadata and the property
                    // name, so two properties that refer to the same entity type keep separate
                    // column sets.
                    return t.ReferenceEntityName == referenceEntityName && t.PropertyName == proInfo.Name;
                });
            if (dataList == null)//若导入配置中没有相关的数据列的引用实体的配置
            {
                return;
            }
            // With no matching columns the property is left unset and no error is recorded.
            if (dataList.Count == 0)//若导入配置中没有相关的数据列的引用实体的配置
            {
                return;
            }

            Criteria criteria = new Criteria();
            // SetDataFieldFilter leaves criteria.Filter null when none of the matched columns
            // exists in the sheet. SetReferEntityData then returns false and the filter check
            // below suppresses the error, so absent columns stay silent, while a present value
            // with no unique match becomes a field error.
            this.SetDataFieldFilter(criteria, dataList, dataRow, language);
            try
            {
                // Zero matches and more than one match are both failures here, and the property is
                // left unset.
                if (!this.SetReferEntityData(referenceEntityName, criteria,
                    iEntity, proInfo) && criteria.Filter != null)
                {
                    this.SetFieldError(string.Empty, proInfo.Name);
                }
            }
            catch
            {
                // Query or cast failures from the service become a field error on this property
                // instead of aborting the row. The column name is left empty because the filter
                // may span several columns.
                this.SetFieldError(string.Empty, proInfo.Name);
            }
        }


        /// <summary>
        /// 设置引用实体的引擎列表(不建议使用这个方法所有的操作在一个pm)
        /// </summary>
        /// <param name="referEntityName">引用实体名称</param>
        /// <param name="criteria">筛选条件</param>
        /// <param name="iEntity">实体对象</param>
        /// <param name="proInfo">属性元数据对象</param>
        private bool SetReferEntityData(string referEntityName, Criteria criteria,
            IEntity iEntity, IPropertyInfo proInfo)
        {
            // Requests a paged list with the arguments 5, 0 and false, and accepts it only when
            // the returned page holds exactly one entity, which is then stored through SetEntity.
            // The count query result is not used to decide anything. A null filter returns false
            // before any service is resolved.
            bool result = false;
            if (criteria.Filter == null)
            {
                return result;
            }

            IService iService = ServiceFactory.GetService(referEntityName);
            ((IQueryService)iService).GetEntityListCount(criteria);
            IPagedList pageList = ((IQueryService)iService).GetPagedEntityList(criteria, 5, 0, false);
            if (pageList != null && pageList.Entities.Count == 1)
            {
                IEntity refIEntity = pageList.Entities[0] as IEntity;
                iEntity.SetEntity(proInfo.Name, refIEntity);
                result = true;
            }
            return result;
        }

        /// <summary>
        /// 设置引用实体的引擎列表(建议使用这个重载方法)
        /// </summary>
        /// <param name="referEntityName">引用实体名称</param>
        /// <param name="criteria">筛选条件</param>
        /// <param name="iEntity">实体对象</param>
        /// <param name="proInfo">属性元数据对象</param>
        /// <returns>是否成功</returns>
        private bool SetReferEntity(string referEntityName, Criteria criteria,
            IEntity iEntity, IPropertyInfo proInfo)
        {
            // Same acceptance rule as SetReferEntityData, but it fetches the unpaged list. Exactly
            // one match is stored via SetEntity, while zero or several matches return false.
            bool result = false;
            if (criteria.Filter == null)
            {
                return result;
            }

            IService iService = ServiceFactory.GetService(referEntityName);
            System.Collections.IList ilist = ((IQueryService)iService).GetEntityList(criteria);
            if (ilist != null && ilist.Count == 1)
            {
                IEntity refIEntity = ilist[0] as IEntity;
                iEntity.SetEntity(proInfo.Name, refIEntity);
                result = true;
            }
            return result;
        }

        #region 导入字段设值

        /// <summary>
        /// 导入值到字符型属性
        /// </summary>
        /// <param name="proInfo">属性对象</param>
        /// <param name="value">值</param>
        /// <param name="iEntity">实体</param>
        private void ImportStringField(IPropertyInfo proInfo, string value, IEntity iEntity)
        {
            iEntity.SetString(proInfo.Name, value);
        }

        /// <summary>
        /// 导入值到多语属性
        /// </summary>
        /// <param name="proInfo">属性对象</param>
        /// <param name="value">值</param>
        /// <param name="iEntity">实体</param>
        /// <param name="language">语言</param>
        private void ImportMultilingualField(IPropertyInfo proInfo, string value,
            IEntity iEntity, string language)
        {
            // The language parameter is ignored. The value is stored under the thread culture name
            // with hyphens turned into underscores, so zh-CN becomes zh_CN, updating the
            // multilingual value read from the entity before writing it back.
            System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
            MultilingualString mstr = iEntity.GetMultilingualString(proInfo.Name);
            string specCulture = culture.Name.Replace("-", "_");//针对中文语言级别
            mstr.SetValue(value, specCulture);
            iEntity.SetMultilingualString(proInfo.Name, mstr);
        }

        /// <summary>
        /// 导入值到双精度型
        /// </summary>
        /// <param name="proInfo">属性对象</param>
        /// <param name="value">值</param>
        /// <param name="iEntity">实体</param>
        /// <param name="columnName">列名</param>
        private void ImportDoubleField(IPropertyInfo proInfo, string value,
            IEntity iEntity, string columnName)
        {
            double dummy;
            // Parsing uses the current culture's number format, so the same cell text can import
            // differently under different cultures. Text that fails to parse leaves the property
            // untouched and records a field error.
            if (double.TryParse(value, out dummy))
            {
                iEntity.SetDouble(proInfo.Name, double.Parse(value));
            }
            else
            {
                this.SetFieldError(columnName, proInfo.Name);
            }
        }

        /// <summary>
        /// 导入值到日期型
        /// </summary>
        /// <param name="proInfo">属性对象</param>
        /// <param name="value">值</param>
        /// <param name="iEntity">实体</param>
        /// <param name="columnName">列名</param>
        private void ImportDateTimeField(IPropertyInfo proInfo, string value,
            IEntity iEntity, string columnName)
        {
            DateTime datetime = new DateTime();
            // DateTime.TryParse follows the current culture. A failed parse leaves the property
            // untouched and records a field error under this column.
            if (DateTime.TryParse(value, out datetime))
            {
                iEntity.SetDateTime(proInfo.Name, datetime);
            }
            else
            {
                this.SetFieldError(columnName, proInfo.Name);
            }
        }

        /// <summary>
        /// 导入值到十进制型
        /// </summary>
        /// <param name="proInfo">属性对象</param>
        /// <param name="value">值</param>
        /// <param name="iEntity">实体</param>
        /// <param name="columnName">列名</param>
        private void ImportDecimalField(IPropertyInfo proInfo, string value,
            IEntity iEntity, string columnName)
        {
            decimal dummy;
            // A failed decimal parse, whether from non-numeric text or an out-of-range value,
            // leaves the property unset and records an error.
            if (decimal.TryParse(value, out dummy))
            {
                iEntity.SetDecimal(proInfo.Name, dummy);
            }
            else
            {
                this.SetFieldError(columnName, proInfo.Name);
            }
        }

        /// <summary>
        /// 导入值到浮点数值型
        /// </summary>
        /// <param name="proInfo">属性对象</param>
        /// <param name="value">值</param>
        /// <param name="iEntity">实体</param>
        /// <param name="columnName">列名</param>
        private void ImportFloatField(IPropertyInfo proInfo, string value,
            IEntity iEntity, string columnName)
        {
            float dummy;
            if (float.TryParse(value, out dummy))
            {
                iEntity.SetFloat(proInfo.Name, dummy);
            }
            else
            {
                this.SetFieldError(columnName, proInfo.Name);
            }
        }

        /// <summary>
        /// 导入值到长整型
        /// </summary>
        /// <param name="proInfo">属性对象</param>
        /// <param name="value">值</param>
        /// <param name="iEntity">实体</param>
        /// <param name="columnName">列名</param>
        private void ImportLongField(IPropertyInfo proInfo, string value,
            IEntity iEntity, string columnName)
        {
            long dummy;
            // long.TryParse uses integer number styles, so text with a decimal point, such as
            // 12.5, fails and becomes a field error instead of being truncated.
            if (long.TryParse(value, out dummy))
            {
                iEntity.SetLong(proInfo.Name, dummy);
            }
            else
            {
                this.SetFieldError(columnName, proInfo.Name);
            }
        }

        /// <summary>
        /// 导入值到整型
        /// </summary>
        /// <param name="proInfo">属性对象</param>
        /// <param name="value">值</param>
        /// <param name="iEntity">实体</param>
        /// <param name="columnName">列名</param>
        private void ImportIntegerField(IPropertyInfo proInfo, string value,
            IEntity iEntity, string columnName)
        {
            int dummy;
            // Out-of-range values fail TryParse and are reported like non-numeric text; for
            // example, 3000000000 exceeds the int maximum of 2147483647.
            if (int.TryParse(value, out dummy))
            {
                iEntity.SetInteger(proInfo.Name, dummy);
            }
            else
            {
                this.SetFieldError(columnName, proInfo.Name);
            }
        }


        /// <summary>
        /// 导入值到字符型
        /// </summary>
        /// <param name="proInfo">属性对象</param>
        /// <param name="value">值</param>
        /// <param name="iEntity">实体</param>
        /// <param name="columnName">列名</param>
        private void ImportCharField(IPropertyInfo proInfo, string value,
            IEntity iEntity, string columnName)
        {
            char dummy;
            // char.TryParse succeeds only for text of exactly one character, so AB or an empty
            // string fails.
            if (char.TryParse(value, out dummy))
            {
                iEntity.SetChar(proInfo.Name, dummy);
            }
            else
            {
                this.SetFieldError(columnName, proInfo.Name);
            }
        }

        /// <summary>
        /// 导入值到布尔型
        /// </summary>
        /// <param name="proInfo">属性对象</param>
        /// <param name="value">值</param>
        /// <param name="iEntity">实体</param>
        private void ImportBooleanField(IPropertyInfo proInfo, string value, IEntity iEntity)
        {
            bool resul = false;
            // Only the text true, in any letter case and with surrounding spaces trimmed, gives
            // true. Anything else, including 1, yes or arbitrary text, sets false without
            // recording a field error.
            value = value.Trim().ToLower();
            if (value == "true")
            {
                resul = true;
            }
            iEntity.SetBoolean(proInfo.Name, resul);
        }

        /// <summary>
        /// 导入值到数据字典型
        /// </summary>
        /// <param name="iPropertyInfo">属性对象</param>
        /// <param name="value">值</param>
        /// <param name="entity">实体</param>
        /// <param name="language">语言</param> 
        private void ImportDataDictField(IPropertyInfo iPropertyInfo,
            string value, IEntity entity, string language)
        {
            string dataField = string.Empty;
            // The text before the first # in the type name selects the dictionary, and a name
            // without # is used whole.
            string dictType = iPropertyInfo.DataType.FullTypeName.Split('#')[0];//取得当前实体属性的数据类型

            VALRELIO.Runtime.Ioc.IDictionary dict = VALRELIO.Services.Dictionary.DictionaryFactory.GetDictionary(dictType);
            string tempValue;
            // Reverse lookup over the dictionary's key-to-text map: the first entry whose text
            // equals the cell exactly supplies the key. Duplicate texts therefore resolve to
            // whichever key the enumeration reaches first.
            foreach (string key in dict.AllDictItemKeyValue.Keys)//比较各语言的数据
            {
                tempValue = dict.AllDictItemKeyValue[key];
                if (tempValue == value)
                {
                    dataField = key;//取得当前字典数据的值
                    break;
                }
            }
            // A matching key is stored together with the original cell text. No match is not
            // reported as a field error.
            if (!string.IsNullOrEmpty(dataField))
            {
                DataDict dictValue = new DataDict(dataField, value);
                entity.Set(iPropertyInfo.Name, dictValue);
            }
            else//为NULL时必须设置为NULL否则功能不能正常使用
            {
                entity.SetNull(iPropertyInfo.Name);
            }
        }

        #endregion

        /// <summary>
        /// 设置字段值的属性错误
        /// </summary>
        /// <param name="columnName">列名</param>
        /// <param name="properName">属性名</param>
        private void SetFieldError(string columnName, string properName)
        {
            this.fieldInfo = new FieldErrorInfo();
            this.fieldInfo.FieldName = columnName;
            this.fieldInfo.PropertyName = properName;
            // IsCounted makes the sheet error count rise only once per row, even when several
            // fields in that row fail. Every failure still adds its own entry to the row's list.
            if (!this.rowInfo.IsCounted)
            {
                this.rowInfo.IsCounted = true;
                this.sheetInfo.AddErrorCount();
            }
            this.rowInfo.FieldErrorList.Add(this.fieldInfo);
            // IsComplete is a string flag. Any error sets it to false, and nothing here sets it
            // back to true.
            this.sheetInfo.IsComplete = "false";
        }


        /// <summary>
        /// 导入实体对象(无界面相关逻辑)
        /// </summary>
        /// <param name="iEntity">实体对象</param>
        /// <param name="entityName">实体名称</param>
        private void ImportEntity(IEntity iEntity, string entityName)
        {
            // Inserts one entity and counts it as passed or failed. It adds rowInfo to the sheet's
            // list itself, so rowInfo and sheetInfo must already be set for the current row. On
            // failure, the row's error text is taken from the message of the exception's
            // InnerException.
            var service = ServiceFactory.GetService(entityName);

            this.sheetInfo.RowInfoList.Add(this.rowInfo);
            try
            {
                ((IBaseEntityService)service).InsertEntity(iEntity);
                this.sheetInfo.AddPassCount();
            }
            catch (Exception e)
            {
                this.sheetInfo.AddErrorCount();
                this.rowInfo.RowErrorInfo = e.InnerException.Message;
                this.sheetInfo.IsComplete = "false";
            }
        }

        /// <summary>
        /// 通过数据列取得筛选实体的查询条件
        /// </summary>
        /// <param name="criteria">查询条件对象</param>
        /// <param name="dataList">数据列列表</param>
        /// <param name="dataRow">每行数据</param>
        /// <param name="language">语言</param>
        private void SetDataFieldFilter(Criteria criteria, List<ImportColumn> dataList,
            DataRow dataRow, string language)
        {
            // Builds an AND of equality filters that compare ReferencePropertyName with the cell
            // text, one for each matched column present in the row. filterState stays close until
            // some column is found. For example, if the first column is missing and the second
            // present, the loop replaces the placeholder filter with the second column's test, and
            // later present columns are ANDed on.
            bool containsColumn = dataRow.Table.Columns.Contains(dataList[0].ColumnName);
            string dataValue = string.Empty;
            string filterState = "close";

            if (containsColumn)
            {
                filterState = "ON";
                // The indexer's ToString turns DBNull into an empty string, so a blank cell
                // filters for an empty value instead of skipping the column.
                dataValue = dataRow[dataList[0].ColumnName].ToString();

            }
            Filter filter = Filter.New(dataList[0].ReferencePropertyName, OperatorType.Equal, 
                dataValue, language);
            
            foreach (ImportColumn columnInfo in dataList)
            {
                containsColumn = dataRow.Table.Columns.Contains(columnInfo.ColumnName);
                if (filterState == "close" && containsColumn != false)
                {
                    filter = this.GetFilter(columnInfo.ReferencePropertyName,
                        dataRow[columnInfo.ColumnName].ToString(), 
                        language, OperatorType.Equal);
                    filterState = "ON";
                }
                else if (containsColumn)
                {
                    filter = filter & this.GetFilter(columnInfo.ReferencePropertyName,
                        dataRow[columnInfo.ColumnName].ToString(), language, OperatorType.Equal);
                }
            }
            // If no matched column exists, criteria keeps no filter, which SetReferEntity treats
            // as nothing to look up.
            if (filterState == "close")
            {
                return;
            }
            criteria.SetFilter(filter);
        }

        /// <summary>
        /// 设置查询条件
        /// </summary>
        /// <param name="criteria">查询条件</param>
        /// <param name="proName">属性名称</param>
        /// <param name="value">属性值</param>
        /// <param name="language">语言环境</param>
        private void SetParameterFilter(Criteria criteria, string proName,
            string value, string language)
        {
            Filter filter = this.GetFilter(proName, value, language, OperatorType.Equal);
            criteria.SetFilter(filter);
        }


        /// <summary>
        /// 获取条件查询对象
        /// </summary>
        /// <param name="proName">属性名称</param>
        /// <param name="value">属性值</param>
        /// <param name="language">语言环境</param>
        /// <param name="opType">操作类型</param>
        /// <returns>过滤器</returns>
        private Filter GetFilter(string proName, string value, string language, OperatorType opType)
        {
            Filter filter = Filter.New(proName, opType, value, language);
            return filter;
        }

        private string GetCurrentTimeToString()
        {
            // 14-digit local timestamp, used as the suffix of the XlsLib document's file name.
            return DateTime.Now.ToString("yyyyMMddHHmmss");
        }

        private string GetCurrentTimeToString(string format, DateTime time)
        {
            string sTime = string.Empty;
            try
            {
                // An invalid custom format makes ToString throw FormatException, which the catch
                // replaces with the fixed 14-digit pattern. A null or empty format is not rejected
                // and produces the general date-time format.
                sTime = time.ToString(format);
            }
            catch
            {
                sTime = time.ToString("yyyyMMddHHmmss");
            }
            return sTime;
        }

        /// <summary>
        /// 检查字符串里的字符是否为数字
        /// </summary>
        /// <param name="str">被检测的字符串</param>
        /// <returns>成功或失败</returns>
        private bool IsNumInString(string str)
        {
            // Empty text counts as not numeric. char.IsNumber also accepts Unicode numeric
            // characters beyond 0 to 9, so passing this check does not guarantee that int parsing
            // succeeds.
            if (str.Length < 1)
            {
                return false;
            }

            for (int i = 0; i < str.Length; i++)
            {
                if (!char.IsNumber(str, i))
                {
                    return false;
                }
            }
            return true;
        }

        private bool CheckIsEntity(IEntityInfo iEntityInfo)
        {
            // Returns true only for metadata that is persistent but not a query entity, and false
            // for any query entity. It throws CANNOT_FOUND_ENTITY for null metadata or for
            // metadata that is neither kind.
            IQueryEntityInfo iQueryEntityInfo = iEntityInfo as IQueryEntityInfo;
            IPersistentEntityInfo iPersistentEntityInfo = iEntityInfo as IPersistentEntityInfo;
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
                else
                {
                    return true;
                }
            }
            return false;
        }

        private void SetColumnWidth(global::XlsLib.XlsDocument xls,
            global::XlsLib.Worksheet workSheet, int index, int width)
        {
            global::XlsLib.ColumnInfo columnInfo = new global::XlsLib.ColumnInfo(xls, workSheet);
            // index arrives one-based from the XlsLib writers and is stored zero-based, so both
            // start and end name a single column.
            columnInfo.ColumnIndexStart = (ushort)(index - 1);
            columnInfo.ColumnIndexEnd = (ushort)(index - 1);
            // Width is in 1/256 of a character, so 15 becomes 3840, which is also the default for
            // zero or negative widths. Values must stay below 256 characters to fit the ushort
            // field.
            if (width > 0)
            {
                columnInfo.Width = (ushort)(width * 256);
            }
            else
            {
                columnInfo.Width = (ushort)(3840);
            }
            workSheet.AddColumnInfo(columnInfo);
        }

        private void SetCellHeight(global::XlsLib.XF cellStyle, int height)
        {
            if (height > 0)
            {
                // Font height is stored in twentieths of a point, so 11 becomes 220. Zero or
                // negative heights fall back to 11 points.
                cellStyle.Font.Height = (ushort)(height * 20);
            }
            else
            {
                cellStyle.Font.Height = (ushort)(11 * 20);
            }
        }


        private void SetCellPosition(global::XlsLib.XF cellStyle, HorizontalAlignment position)
        {
            // Matches on the enum value's name. Left and Right map directly, and any other value
            // takes the centred default.
            string alignment = position.ToString();
            switch (alignment)
            {
                case "Centered":
                    cellStyle.HorizontalAlignment = global::XlsLib.HorizontalAlignments.Centered;
                    break;
                case "Left":
                    cellStyle.HorizontalAlignment = global::XlsLib.HorizontalAlignments.Left;
                    break;
                case "Right":
                    cellStyle.HorizontalAlignment = global::XlsLib.HorizontalAlignments.Right;
                    break;
                default:
                    cellStyle.HorizontalAlignment = global::XlsLib.HorizontalAlignments.Centered;
                    break;
            }
        }

        private void SetCellBorder(global::XlsLib.XF cellStyle, bool isOpen)
        {
            if (!isOpen)
            {
                return;
            }
            // Line style 1 in black on all four edges. Passing false leaves the XF without any
            // borders set.
            cellStyle.TopLineStyle = 1;
            cellStyle.TopLineColor = global::XlsLib.Colors.Black;
            cellStyle.LeftLineStyle = 1;
            cellStyle.LeftLineColor = global::XlsLib.Colors.Black;
            cellStyle.RightLineStyle = 1;
            cellStyle.RightLineColor = global::XlsLib.Colors.Black;
            cellStyle.BottomLineStyle = 1;
            cellStyle.BottomLineColor = global::XlsLib.Colors.Black;
        }

        private void SetCellBold(global::XlsLib.Cell cell, bool isOpen)
        {
            cell.Font.Bold = isOpen;
        }

        private global::XlsLib.XF GetCellColor(global::XlsLib.XlsDocument xls)
        {
            global::XlsLib.XF cellStyle = xls.NewXF();
            return cellStyle;
        }

        private void SetCellBorder(global::NPOI.HSSF.UserModel.HSSFCellStyle cellStyle, bool isOpen)
        {
            if (!isOpen)
            {
                return;
            }
            // Thin borders on all four sides. Border colours are left at the style's defaults.
            cellStyle.BorderBottom = global::NPOI.SS.UserModel.BorderStyle.Thin;
            cellStyle.BorderTop = global::NPOI.SS.UserModel.BorderStyle.Thin;
            cellStyle.BorderLeft = global::NPOI.SS.UserModel.BorderStyle.Thin;
            cellStyle.BorderRight = global::NPOI.SS.UserModel.BorderStyle.Thin;

        }


        private void SetCellBold(global::NPOI.HSSF.UserModel.HSSFFont font, bool isOpen)
        {
            if (isOpen)
            {
                // In the xls format 700 is the bold weight and 400 is normal, so non-bold cells
                // are written with the lighter weight of 300.
                font.Boldweight = 700;
            }
            else
            {
                font.Boldweight = 300;
            }
        }

        private void SetRowHeight(global::NPOI.HSSF.UserModel.HSSFRow row, int heightPoint)
        {
            // Row height is the font size plus 2 points with a 10-point floor: 11 gives 13, while
            // 9 or 0 give 10.
            if (heightPoint < 10)
            {
                row.HeightInPoints = 10;
            }
            else
            {
                row.HeightInPoints = (float)(heightPoint + 2);
            }
        }


        private void SetColumnWidth(global::NPOI.HSSF.UserModel.HSSFSheet sheet,
            int index, int width)
        {
            // NPOI widths are in 1/256 of a character, so 12 becomes 3072. Zero or negative widths
            // default to 20 characters, which is 5120.
            if (width > 0)
            {
                sheet.SetColumnWidth(index, width * 256);
            }
            else
            {
                sheet.SetColumnWidth(index, 256 * 20);
            }
        }

        private void SetCellHeight(global::NPOI.HSSF.UserModel.HSSFFont font, int height)
        {
            // There is no default here, unlike the XlsLib version: the height is cast to short and
            // set as given, including 0.
            font.FontHeightInPoints = (short)height;
        }

        private void SetCellPosition(global::NPOI.HSSF.UserModel.HSSFCellStyle cellStyle, HorizontalAlignment position)
        {
            // Same name-based mapping as the XlsLib overload: Left and Right map directly, and
            // everything else is centred.
            string alignment = position.ToString();
            switch (alignment)
            {
                case "Centered":
                    cellStyle.Alignment = global::NPOI.SS.UserModel.HorizontalAlignment.Center;
                    break;
                case "Left":
                    cellStyle.Alignment = global::NPOI.SS.UserModel.HorizontalAlignment.Left;
                    break;
                case "Right":
                    cellStyle.Alignment = global::NPOI.SS.UserModel.HorizontalAlignment.Right;
                    break;
                default:
                    cellStyle.Alignment = global::NPOI.SS.UserModel.HorizontalAlignment.Center;
                    break;
            }
        }
        #endregion
    }
}
