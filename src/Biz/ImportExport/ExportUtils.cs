/*
 * Builds export column settings from entity metadata and loads the entities a query plan selects,
 * either in one call or page by page. These two results are what GetStream needs to produce an
 * Excel stream, and Send passes that stream to the platform's download manager. The methods keep
 * no state between calls, and each GetStream call fetches its converter anew from the factory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using VALRELIO.Runtime.Biz.Query;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.Common.Download;
using VALRELIO.Runtime.DataObject;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.Metadata.Model;
using VALRELIO.Runtime.Metadata.Model.Entity;
using VALRELIO.Runtime.WebUI.Controllers;
using VALRELIO.Runtime.WebUI.Query;

namespace VALRELIO.AppFrame.Biz.ImportExport
{
    /// <summary>
    /// 导出工具：导出配置、查询实体、生成Excel并下载
    /// </summary>
    public static class ExportUtils
    {
        /// <summary>
        /// 由元数据生成导出配置；columnCode为逗号分隔的属性名时，按其选择并排列列
        /// </summary>
        public static ExportConfig GetExportConfig(string entityName, string columnCode)
        {
            // An entity name that metadata does not know ends here with ExcelOperateException
            // CANNOT_FOUND_ENTITY.
            IEntityInfo entityInfo = MetadataHelper.Instance.GetEntityInfo(entityName);
            if (entityInfo == null)
            {
                throw new ExcelOperateException(ErrorCode.CANNOT_FOUND_ENTITY);
            }
            ExportConfig config = new ExportConfig();
            config.EntityName = entityName;
            // The sheet name is fixed; only the entity name, alias and columns depend on the
            // arguments.
            config.SheetName = "sheet1";
            config.EntityAlias = ((IMetadataObject)entityInfo).Alias.ToString();
            // Key properties never become columns; without columnCode every other property is
            // exported in metadata order.
            List<IPropertyInfo> properties = entityInfo.GetAllProperties().Where(p => !p.IsKey).ToList();
            if (!string.IsNullOrEmpty(columnCode))
            {
                // columnCode picks and orders the columns, each code trimmed: "Code, Name,Foo"
                // gives Code then Name, while a name matching no non-key property (Foo, or a key)
                // is dropped and a repeated name gives a repeated column.
                properties = columnCode.Split(',').Select(code => properties.FirstOrDefault(p => p.Name == code.Trim())).Where(p => p != null).ToList();
            }
            foreach (IPropertyInfo property in properties)
            {
                ExportColumn column = new ExportColumn();
                column.ColumnName = ((IMetadataObject)property).Alias.ToString();
                column.PropertyName = property.Name;
                if (property.DataType.BasicType == BasicDataType.ReferType)
                {
                    //引用类型导出被引用实体的名称（无名称时为第一个字符型属性）
                    IPropertyInfo[] referProperties = MetadataHelper.Instance.GetEntityInfo(property.DataType.FullTypeName).GetAllProperties();
                    // Reference columns show one property of the referenced entity, chosen in this
                    // order: one called Name, else the first VALRELIOString property, else the
                    // first key property; First throws when none exists.
                    IPropertyInfo text = referProperties.FirstOrDefault(p => p.Name == "Name")
                        ?? referProperties.FirstOrDefault(p => p.DataType.BasicType == BasicDataType.VALRELIOString) ?? referProperties.First(p => p.IsKey);
                    column.ReferenceEntityName = property.DataType.FullTypeName;
                    column.ReferencePropertyName = text.Name;
                }
                config.ExportColumList.Add(column);
            }
            return config;
        }

        /// <summary>
        /// 查询方案选中的全部实体
        /// </summary>
        public static IList<IEntity> GetEntites(QueryPlan queryPlan)
        {
            // The service is looked up by the plan's query entity and must implement
            // IQueryService, or the cast throws.
            IQueryService service = (IQueryService)ServiceFactory.GetService(queryPlan.QueryEntity);
            Criteria criteria = new CriteriaBuilder(queryPlan).ToCriteria();
            // Loads every match in a single call without paging and returns it as a new list.
            return service.GetEntityList(criteria).Cast<IEntity>().ToList();
        }

        /// <summary>
        /// 查询方案从第beginPage页到第endPage页的实体（页码从1开始）
        /// </summary>
        public static IList<IEntity> GetEntites(int beginPage, int endPage, int pageSize, QueryPlan queryPlan)
        {
            IQueryService service = (IQueryService)ServiceFactory.GetService(queryPlan.QueryEntity);
            Criteria criteria = new CriteriaBuilder(queryPlan).ToCriteria();
            List<IEntity> entities = new List<IEntity>();
            // Pages are counted from 1 here, but GetPagedEntityList takes a 0-based index, hence
            // page - 1; a beginPage below 1 is raised to 1, and an endPage below the start gives
            // an empty list. For example, pages 2 to 3 with a pageSize of 50 request indexes 1 and
            // 2, up to 100 entities.
            for (int page = Math.Max(beginPage, 1); page <= endPage; page++)
            {
                entities.AddRange(service.GetPagedEntityList(criteria, pageSize, page - 1, false).Entities.Cast<IEntity>());
            }
            return entities;
        }

        public static Stream GetStream(IList<IEntity> entities, ExportConfig config)
        {
            // Both GetStream overloads always take the Excel converter and never CSV.
            return ConverterFactory.GetConverter(ConverterFactory.ConverterType.EXCEL).GetStream(entities, config);
        }

        public static Stream GetStream(IList<ExportCustomData> customData)
        {
            return ConverterFactory.GetConverter(ConverterFactory.ConverterType.EXCEL).GetStream(customData);
        }

        /// <summary>
        /// 把文件交给平台下载
        /// </summary>
        public static void Send(Stream stream, string fileName)
        {
            DownloadManager.Send(stream, fileName);
        }

        public static string GetCurrentTimeToString()
        {
            // Local time to the second as 14 digits: a four-digit year, then two digits each for
            // month, day, 24-hour hour, minute and second, with no separators.
            return DateTime.Now.ToString("yyyyMMddHHmmss");
        }
    }
}
