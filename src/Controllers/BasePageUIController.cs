/*
 * Holds the UI actions shared by every page controller here: deleting entities by key, exporting
 * query results or client-built data to spreadsheet files, importing Excel files through a
 * "dictHandler" or "treeHandler", permission checks, and tree queries and moves. Actions that take
 * an entity name first pass its metadata to CheckIsQueryEntity; when the name belongs to a query
 * entity they swap in the underlying entity name before asking for an entity service. The import
 * actions share one pipeline: map the given path to a temp path, open a stream, load an
 * ImportConfig, convert rows with the Excel converter, then run a handler and return its result as
 * JSON. SetConfigFieldList and SetConfigFieldListForTree take the file path from the config that
 * ImportUtils.SetImportMatchConfig returns rather than from an argument.
 */
namespace VALRELIO.AppFrame.Controllers
{
    using VALRELIO.AppFrame.Biz.ImportExport;
    using VALRELIO.AppFrame.Common;
    using VALRELIO.Runtime.Biz.Query;
    using VALRELIO.Runtime.Biz.Service;
    using VALRELIO.Runtime.Biz.Service.Tree;
    using VALRELIO.Runtime.Common;
    using VALRELIO.Runtime.Common.Context;
    using VALRELIO.Runtime.Core.Loaders;
    using VALRELIO.Runtime.DataObject;
    using VALRELIO.Runtime.DataObject.Entity;
    using VALRELIO.Runtime.Metadata.Model.Entity;
    using VALRELIO.Runtime.Metadata.Model.Query;
    using VALRELIO.Runtime.WebUI.Direct;
    using VALRELIO.Runtime.WebUI.Query;
    using VALRELIO.Services.Common.Controllers;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Root of the controller chain in this document; DataItems is empty here and subclasses bind
    /// their own items.
    /// </summary>
    [BusinessAttribute("VALRELIO.AppFrame.BasePage", MetadataRuntimeType.UIController), VersionAttribute("1.0.0.0"), GeneratedAttribute]
    public class BasePageUIController : VALRELIO.Runtime.WebUI.Controllers.PageUIController
    {
        /// <summary>
        /// Returns whatever DeleteEntity returns for the single key; exceptions from the service
        /// propagate unchanged.
        /// </summary>
        [UIAction]
        public virtual int DeleteEntityByKey(long key, string entityName)
        {
            string queryEntity = entityName;
            IEntityInfo entityInfo = MetadataHelper.Instance.GetEntityInfo(entityName);
            // True only for query-entity metadata; null or unknown metadata makes
            // CheckIsQueryEntity throw before any delete runs.
            if (this.CheckIsQueryEntity(entityInfo))
            {
                queryEntity = ((QueryEntityInfo) entityInfo).EntityName;
            }
            return this.GetEntityService<IBaseEntityService>(queryEntity).DeleteEntity(key);
        }

        /// <summary>
        /// Tries every key even after a failure, so the keys that succeed are deleted whatever
        /// happens to the rest. Example: for keys {5, 6, 7} where 6 fails, 5 and 7 are deleted and
        /// the single exception for 6 is thrown afterwards. Only VALRELIOException is collected;
        /// any other exception type leaves the loop at once.
        /// </summary>
        [UIAction]
        public virtual int DeleteEntityByKeys(long[] keys, string entityName)
        {
            string queryEntity = entityName;
            IEntityInfo entityInfo = MetadataHelper.Instance.GetEntityInfo(entityName);
            if (this.CheckIsQueryEntity(entityInfo))
            {
                queryEntity = ((QueryEntityInfo) entityInfo).EntityName;
            }
            ArrayList exceptions = new ArrayList();
            foreach (long key in keys)
            {
                try
                {
                    // The entity service is looked up again for each key.
                    this.GetEntityService<IBaseEntityService>(queryEntity).DeleteEntity(key);
                }
                catch (VALRELIOException exception)
                {
                    exceptions.Add(exception);
                }
            }
            // No failures, including an empty key array, returns 1 whatever the number of keys;
            // one failure is rethrown as is; two or more are merged by GenBatchException.
            if (exceptions.Count > 0)
            {
                if (exceptions.Count > 1)
                {
                    throw this.GenBatchException((VALRELIOException[]) exceptions.ToArray(typeof(VALRELIOException)), "批量异常");
                }
                throw ((VALRELIOException) exceptions[0]);
            }
            return 1;
        }

        /// <summary>
        /// The file reaches the client through ExportUtils.Send; the returned empty string carries
        /// no data.
        /// </summary>
        [UIAction]
        public virtual string Export(string entityName, string columnCode, QueryPlan queryPlan)
        {
            ExportConfig exportConfig = ExportUtils.GetExportConfig(entityName, columnCode);
            IList<IEntity> entites = ExportUtils.GetEntites(queryPlan);
            Stream stream = ExportUtils.GetStream(entites, exportConfig);
            // The name is the entity alias followed by the local time as 14 digits, year to
            // second, then ".xls".
            string fileName = exportConfig.EntityAlias + DateTime.Now.ToString("yyyyMMddHHmmss") + ".xls";
            ExportUtils.Send(stream, fileName);
            return string.Empty;
        }

        /// <summary>
        /// dataList is a serialized list of ExportCustomData rows that ExcelOperator deserializes;
        /// export config and query are not used.
        /// </summary>
        [UIAction]
        public virtual string ExportCustom(string dataList, string fileName)
        {
            IList<ExportCustomData> list = ExcelOperator.DeserializeToObject<IList<ExportCustomData>>(dataList);
            Stream stream = ExportUtils.GetStream(list);
            if (!string.IsNullOrEmpty(fileName))
            {
                // The check is case-sensitive and Replace removes every ".xls" occurrence, so
                // "report.xls" becomes "report" plus the timestamp plus ".xls", while "report.XLS"
                // keeps its own suffix.
                if (fileName.Contains(".xls"))
                {
                    fileName = fileName.Replace(".xls", string.Empty);
                }
                fileName = fileName + ExportUtils.GetCurrentTimeToString() + ".xls";
            }
            else
            {
                // A null or empty name produces a file named only by the timestamp.
                fileName = ExportUtils.GetCurrentTimeToString() + ".xls";
            }
            ExportUtils.Send(stream, fileName);
            return string.Empty;
        }

        /// <summary>
        /// Like Export, but loads the pages from beginPage to endPage, using the page size of
        /// queryPlan, instead of the single page the plan selects.
        /// </summary>
        [UIAction]
        public virtual string ExportMulPage(string entityName, string columnCode, QueryPlan queryPlan, int beginPage, int endPage)
        {
            ExportConfig exportConfig = ExportUtils.GetExportConfig(entityName, columnCode);
            IList<IEntity> entites = ExportUtils.GetEntites(beginPage, endPage, queryPlan.Size, queryPlan);
            Stream stream = ExportUtils.GetStream(entites, exportConfig);
            string fileName = exportConfig.EntityAlias + DateTime.Now.ToString("yyyyMMddHHmmss") + ".xls";
            ExportUtils.Send(stream, fileName);
            return string.Empty;
        }

        /// <summary>
        /// Imports as a flat dictionary: the "dictHandler" gets the entity name from the loaded
        /// config, not from the argument, and "repeat" set to "Code".
        /// </summary>
        [UIAction]
        public virtual string ExcelImport(string filePath, string entityName)
        {
            string tempFilePath = ImportUtils.GetTempFilePath(filePath);
            Stream fileStream = ImportUtils.GetFileStream(tempFilePath);
            ImportConfig config = ImportUtils.GetImportConfig(entityName);
            IConverter converter = ConverterFactory.GetConverter(ConverterFactory.ConverterType.EXCEL);
            ConvertResult convertResult = converter.GetEntities(fileStream, config);
            // A null or empty conversion returns an empty string without running a handler, so the
            // client cannot tell this case from an empty result.
            if (convertResult.EntityList == null)
            {
                return string.Empty;
            }
            if (convertResult.EntityList.Count == 0)
            {
                return string.Empty;
            }
            IImportHandler handler = ImportHandlerFactory.CreateImportHandler("dictHandler");
            ImportContext context = new ImportContext();
            context.Add("entityName", config.EntityName);
            context.Add("repeat", "Code");
            HandleResult handleResult = handler.Execute(convertResult.EntityList, context);
            return ExcelOperator.SerializeToJsonString(handleResult);
        }

        /// <summary>
        /// Same pipeline as ExcelImport but through the "treeHandler"; the "repeat" entry is still
        /// "Code".
        /// </summary>
        [UIAction]
        public virtual string ExcelImportForTree(string filePath, string entityName)
        {
            string tempFilePath = ImportUtils.GetTempFilePath(filePath);
            Stream fileStream = ImportUtils.GetFileStream(tempFilePath);
            ImportConfig config = ImportUtils.GetImportConfig(entityName);
            IConverter converter = ConverterFactory.GetConverter(ConverterFactory.ConverterType.EXCEL);
            ConvertResult convertResult = converter.GetEntities(fileStream, config);
            if (convertResult.EntityList == null)
            {
                return string.Empty;
            }
            if (convertResult.EntityList.Count == 0)
            {
                return string.Empty;
            }
            IImportHandler handler = ImportHandlerFactory.CreateImportHandler("treeHandler");
            ImportContext context = new ImportContext();
            context.Add("entityName", config.EntityName);
            context.Add("repeat", "Code");
            HandleResult handleResult = handler.Execute(convertResult.EntityList, context);
            return ExcelOperator.SerializeToJsonString(handleResult);
        }

        /// <summary>
        /// Unlike the other import actions, the entity name comes first here.
        /// </summary>
        [UIAction]
        public virtual string GetConfigFieldList(string entityName, string filePath)
        {
            string tempFilePath = ImportUtils.GetTempFilePath(filePath);
            ImportConfig config = ImportUtils.GetImportConfig(entityName);
            // The config keeps the path as given, not the temp path; the stream below is opened
            // from the temp path.
            config.FilePath = filePath;
            Stream fileStream = ImportUtils.GetFileStream(tempFilePath);
            // Reads the file against the import config and returns the resulting field match setup
            // as JSON, without converting or saving any rows.
            ImportMatchConfig importMatchConfig = ImportUtils.GetImportMatchConfig(fileStream, config);
            return ExcelOperator.SerializeToJsonString(importMatchConfig);
        }

        /// <summary>
        /// Returns the converted rows as JSON without running any import handler; an empty list is
        /// still serialized, only a null list gives an empty string.
        /// </summary>
        [UIAction]
        public virtual string GetEntities(string filePath, string entityName)
        {
            string tempFilePath = ImportUtils.GetTempFilePath(filePath);
            Stream fileStream = ImportUtils.GetFileStream(tempFilePath);
            ImportConfig config = ImportUtils.GetImportConfig(entityName);
            IConverter converter = ConverterFactory.GetConverter(ConverterFactory.ConverterType.EXCEL);
            ConvertResult convertResult = converter.GetEntities(fileStream, config);
            if (convertResult.EntityList == null)
            {
                return string.Empty;
            }
            return ExcelOperator.SerializeToJsonString(convertResult.EntityList);
        }

        [UIAction]
        public virtual string[] GetFileInfoList(string folderPath)
        {
            // Passes the folder path straight to ImportUtils; no filtering happens here.
            return ImportUtils.GetFolderFiles(folderPath);
        }

        /// <summary>
        /// Uses the first exception as the primary one, giving the prefix and the total count as a
        /// string, then adds the rest. Example: three exceptions build the batch from the first
        /// with "3" and add the other two. An empty array returns null; the callers here pass at
        /// least two.
        /// </summary>
        protected virtual VALRELIOBatchException GenBatchException(VALRELIOException[] exceptions, string prefix = "批量异常")
        {
            VALRELIOBatchException exception = null;
            foreach (VALRELIOException innerException in exceptions)
            {
                if (exception == null)
                {
                    string paramStr = exceptions.Length.ToString();
                    exception = new VALRELIOBatchException(innerException, prefix, paramStr, null);
                }
                else
                {
                    exception.AddException(innerException);
                }
            }
            return exception;
        }

        /// <summary>
        /// Returns true for query-entity metadata, false for persistent-entity metadata that is not
        /// a query entity, and throws VALRELIOCommonException for null or any other kind. Callers
        /// then cast to the concrete QueryEntityInfo class.
        /// </summary>
        protected bool CheckIsQueryEntity(IEntityInfo iEntityInfo)
        {
            IQueryEntityInfo queryEntityInfo = iEntityInfo as IQueryEntityInfo;
            IPersistentEntityInfo persistentEntityInfo = iEntityInfo as IPersistentEntityInfo;
            if (iEntityInfo == null)
            {
                throw new VALRELIOCommonException("不是元数据类型");
            }
            if (queryEntityInfo == null)
            {
                if (persistentEntityInfo == null)
                {
                    throw new VALRELIOCommonException("不是元数据类型");
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns false, denying the item, whenever no biz component name is found: no session
        /// context, or an empty name on the request context. Otherwise PermissionController decides
        /// for the given entity.
        /// </summary>
        [UIAction]
        public virtual bool AuthItemDemandByEntity(string authItemName, VALRELIOEntity entity)
        {
            string bizComponentName = string.Empty;
            if (DataContextManager.SessionContext != null)
            {
                bizComponentName = DataContextManager.RequestContext.BizComponentName;
            }
            if (!string.IsNullOrEmpty(bizComponentName))
            {
                PermissionController controller = new PermissionController();
                return controller.AuthItemDemandById(bizComponentName, authItemName, entity);
            }
            return false;
        }

        /// <summary>
        /// Same check as AuthItemDemandByEntity, but PermissionController receives a raw id instead
        /// of an entity.
        /// </summary>
        [UIAction]
        public virtual bool AuthItemDemandById(string authItemName, object id)
        {
            string bizComponentName = string.Empty;
            if (DataContextManager.SessionContext != null)
            {
                bizComponentName = DataContextManager.RequestContext.BizComponentName;
            }
            if (!string.IsNullOrEmpty(bizComponentName))
            {
                PermissionController controller = new PermissionController();
                return controller.AuthItemDemandById(bizComponentName, authItemName, id);
            }
            return false;
        }

        /// <summary>
        /// Applies an edited field match from the client, then imports the file whose path the
        /// returned config holds, using the dictHandler pipeline of ExcelImport.
        /// </summary>
        [UIAction]
        public virtual string SetConfigFieldList(string newMatchField)
        {
            ImportConfig config = ImportUtils.SetImportMatchConfig(newMatchField);
            string tempFilePath = ImportUtils.GetTempFilePath(config.FilePath);
            Stream fileStream = ImportUtils.GetFileStream(tempFilePath);
            IConverter converter = ConverterFactory.GetConverter(ConverterFactory.ConverterType.EXCEL);
            ConvertResult convertResult = converter.GetEntities(fileStream, config);
            if (convertResult.EntityList == null)
            {
                return string.Empty;
            }
            if (convertResult.EntityList.Count == 0)
            {
                return string.Empty;
            }
            IImportHandler handler = ImportHandlerFactory.CreateImportHandler("dictHandler");
            ImportContext context = new ImportContext();
            context.Add("entityName", config.EntityName);
            context.Add("repeat", "Code");
            HandleResult handleResult = handler.Execute(convertResult.EntityList, context);
            return ExcelOperator.SerializeToJsonString(handleResult);
        }

        /// <summary>
        /// Tree version of SetConfigFieldList: it runs the "treeHandler" and sets "repeat" to
        /// "FullCode" instead of "Code".
        /// </summary>
        [UIAction]
        public virtual string SetConfigFieldListForTree(string newMatchField)
        {
            ImportConfig config = ImportUtils.SetImportMatchConfig(newMatchField);
            string tempFilePath = ImportUtils.GetTempFilePath(config.FilePath);
            Stream fileStream = ImportUtils.GetFileStream(tempFilePath);
            IConverter converter = ConverterFactory.GetConverter(ConverterFactory.ConverterType.EXCEL);
            ConvertResult convertResult = converter.GetEntities(fileStream, config);
            if (convertResult.EntityList == null)
            {
                return string.Empty;
            }
            if (convertResult.EntityList.Count == 0)
            {
                return string.Empty;
            }
            IImportHandler handler = ImportHandlerFactory.CreateImportHandler("treeHandler");
            ImportContext context = new ImportContext();
            context.Add("entityName", config.EntityName);
            context.Add("repeat", "FullCode");
            HandleResult handleResult = handler.Execute(convertResult.EntityList, context);
            return ExcelOperator.SerializeToJsonString(handleResult);
        }

        /// <summary>
        /// Not virtual, unlike the other actions. Only the Filter of the criteria built from the
        /// plan is passed on, together with the level, to the tree service of the resolved entity.
        /// </summary>
        [UIAction]
        public IList QueryFromRoot(int queryLevel, QueryPlan queryPlan)
        {
            string queryEntity = queryPlan.QueryEntity;
            IEntityInfo entityInfo = MetadataHelper.Instance.GetEntityInfo(queryPlan.QueryEntity);
            if (this.CheckIsQueryEntity(entityInfo))
            {
                queryEntity = ((QueryEntityInfo) entityInfo).EntityName;
            }
            ITreeService entityService = this.GetEntityService<ITreeService>(queryEntity);
            return entityService.QueryFromRoot(queryLevel, new VALRELIO.Runtime.WebUI.Controllers.CriteriaBuilder(queryPlan).ToCriteria().Filter);
        }

        /// <summary>
        /// Resolves a query entity to its entity name, then delegates to the MoveNode of the
        /// runtime PageUIController.
        /// </summary>
        [UIAction]
        public virtual bool TreeMoveNode(long id, long pid, long targetId, string entityName)
        {
            string queryEntity = entityName;
            IEntityInfo entityInfo = MetadataHelper.Instance.GetEntityInfo(entityName);
            if (this.CheckIsQueryEntity(entityInfo))
            {
                queryEntity = ((QueryEntityInfo) entityInfo).EntityName;
            }
            return base.MoveNode(id, pid, targetId, queryEntity);
        }

        /// <summary>
        /// Empty here; each page controller below overrides it with its own "Bill" binding.
        /// </summary>
        protected override Dictionary<string, string> DataItems
        {
            get
            {
                Dictionary<string, string> dictionary = new Dictionary<string, string>();
                return dictionary;
            }
        }
    }
}
