/*
 * Imports converted entities one at a time through the service registered for the entity named in
 * the context. Execute reads "entityName" and "repeat" from the context and resolves the service.
 * For each entity it first checks the database for a row with the same value of the repeat
 * property, and inserts only entities that have none. Every outcome is counted in one
 * HandleResult, and the elapsed milliseconds are written to the trace log.
 */
using System;
using System.Collections.Generic;
using VALRELIO.AppFrame.Common;
using VALRELIO.Runtime.Biz.Query;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.Common.Logging;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.Metadata.Model.Entity;

namespace VALRELIO.AppFrame.Biz.ImportExport
{
    public class SimpleImportHandler:IImportHandler 
    {
        static IGTPLog logger = VALRELIOLogManager.GetLogger<SimpleImportHandler>();
        /// <summary>
        /// A missing key or null value in the context fails on ToString and is reported as
        /// ERROR_FORMAT_XMLNODE. Entities are handled in list order, and a failed insert does not
        /// stop the loop.
        /// </summary>
        public HandleResult Execute(IList<IEntity> entityList, ImportContext context)
        {
            string entityName = string.Empty;
            string repeatPropName = string.Empty;
            try
            {
                entityName = context["entityName"].ToString();
                repeatPropName = context["repeat"].ToString();
            }
            catch
            {
                throw new ExcelOperateException(ErrorCode.ERROR_FORMAT_XMLNODE);
            }

            IService service = GetServiceByEntity(entityName);

            HandleResult results = new HandleResult();
            DateTime startTime = DateTime.Now;
            long labelNo = logger.BeginWriteTraceLog(LogLevel.Error, "记录时间");
            
           
            foreach (IEntity entity in entityList)
            {
                // Each entity adds to exactly one count: CheckKeyRepeate records duplicates, and
                // InsertEntitiesToDataBase records insert outcomes.
                if (!CheckKeyRepeate(repeatPropName, entity, results, service)) InsertEntitiesToDataBase(entity,service, results); 
            }
            TimeSpan ts = DateTime.Now - startTime;
            logger.EndWriteTraceLog(labelNo, LogLevel.Error, string.Format("结束记录时间数据::{0}", ts.TotalMilliseconds.ToString()));
            

            return results;
        }

        private void InsertDataBaseByGSQL(string ID,string entityName)
        {
            long id;
            if (!long.TryParse(ID, out id))
            {
                throw new ArgumentException("ID");
            }
            string sql = string.Empty;
            sql = " INSERT INTO T_EMPLOYEE  (F_ID   ,F_NAME_en   ,F_NAME_zh_CN  ,F_NAME_zh_TW  ,F_SEX  ,F_POST  ,F_AGE ,F_BIRTHDAY   ,F_SALARY  ,F_TAX_RATE ,F_CODE ,F_AREA_ID) VALUES (" + id.ToString() + " ,'' ,'' ,'' ,'','' ,1 ,NULL ,0 ,0,'WEWWERT',1) ";
            try
            {
                Runtime.DataService.GSqlDataAccess.ExecuteNonQuery("default", sql);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// On success, adds an empty entry to both RowErrorInfos and the error codes. On failure,
        /// the exception message goes to RowErrorInfos and the inner exception's message, if any,
        /// to the error codes. A service that is not an IBaseEntityService fails inside the try, so
        /// it is counted as a row error.
        /// </summary>
        private void InsertEntitiesToDataBase(IEntity entity, IService service, HandleResult results)
        {
            try
            {

                ((IBaseEntityService)service).InsertEntity(entity);

                results.AddPassCount();
                results.RowErrorInfos.Add(string.Empty);
                results.AddErrorCodes(string.Empty);
            }
            catch(System.Exception e)
            {
                results.AddErrorCount();
                results.RowErrorInfos.Add(e.Message);
                results.AddErrorCodes(e.InnerException != null ? e.InnerException.Message : e.Message);
            }
        }

        /// <summary>
        /// A blank name or a name with no registered service raises CANNOT_FOUND_ENTITY before any
        /// row is processed.
        /// </summary>
        private IService GetServiceByEntity(string entityName)
        {
            if (string.IsNullOrEmpty(entityName))
            {
                throw new ExcelOperateException(ErrorCode.CANNOT_FOUND_ENTITY);
            }
            IService service = ServiceFactory.GetService(entityName);
            if (service == null)
            {
                throw new ExcelOperateException(ErrorCode.CANNOT_FOUND_ENTITY);
            }
            return service;
        }

        /// <summary>
        /// A value that is empty because the property is absent, null or blank skips the database
        /// lookup, so such entities always go on to insertion.
        /// </summary>
        private bool CheckKeyRepeate(string repeatProperty,IEntity entity, HandleResult results,IService service)
        {
            string keyValue = GetRepeatPropertyValue(repeatProperty, entity);

            if (!string.IsNullOrEmpty(keyValue) && CheckRepeateFromDataBase(repeatProperty, service, keyValue))
            {
                results.AddErrorCount();
                results.AddErrorCodes("数据重复");
                results.AddErrorInfos(repeatProperty + "属性值重复");
                return true;
            }

            return false;
        }

        /// <summary>
        /// The property name is matched ignoring case, but the accessor is then indexed with the
        /// repeat name exactly as given.
        /// </summary>
        private string GetRepeatPropertyValue(string repeat, IEntity entity)
        {
            foreach (string pro in entity.GetProperties())
            {
                if (pro.Equals(repeat, StringComparison.OrdinalIgnoreCase))
                {
                    return ((IAccessor)entity)[repeat] == null ? string.Empty : ((IAccessor)entity)[repeat].ToString();
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Builds one equality filter on the property and asks whether any row matches; the service
        /// must implement IQueryService, or the cast throws.
        /// </summary>
        private bool CheckRepeateFromDataBase(string code, IService service, string value)
        {
            Criteria criteria = new Criteria();
            Filter filter = Filter.New(code, OperatorType.Equals, value, null);

            criteria.SetFilter(filter);

            return ((IQueryService)service).ExistByCriteria(criteria);
        }

        private bool CheckRepeateFromDataList(IList<IEntity> entityList, string code)
        {
            return false;
        }
    }
}
