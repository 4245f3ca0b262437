/*
 * Adds bill workflow actions to the bill edit pages: single and batch submit, and bill code
 * generation. Single-bill actions pick the service by a client-sent type name through
 * ServiceFactory. Batch submit resolves the entity name through CheckIsQueryEntity the way
 * BasePageUIController deletes do.
 */
namespace VALRELIO.AppFrame.Controllers
{
    using VALRELIO.AppFrame.Services;
    using VALRELIO.Runtime.Biz.Service;
    using VALRELIO.Runtime.Common;
    using VALRELIO.Runtime.Core.Loaders;
    using VALRELIO.Runtime.DataObject;
    using VALRELIO.Runtime.Metadata.Model.Entity;
    using VALRELIO.Runtime.Metadata.Model.Query;
    using VALRELIO.Runtime.WebUI.Direct;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    [BusinessAttribute("VALRELIO.AppFrame.BillEditPage", MetadataRuntimeType.UIController), VersionAttribute("1.0.0.0"), GeneratedAttribute]
    public class BillEditPageUIController : BillBaseEditPageUIController
    {
        /// <summary>
        /// Does nothing when entityType is null or empty or no service is found; no result or error
        /// is reported for those cases.
        /// </summary>
        [UIAction]
        public void SubmitByentityType(long id, string entityType)
        {
            if (!string.IsNullOrEmpty(entityType))
            {
                IBillService service = (IBillService) ServiceFactory.GetService(entityType);
                if (service != null)
                {
                    service.Submit(id);
                }
            }
        }

        /// <summary>
        /// Submits every key even after a failure and collects the errors, like DeleteEntityByKeys.
        /// Unlike that method, it catches every exception type, so no key is skipped.
        /// </summary>
        [UIAction]
        public virtual void SubmitBills(long[] keys, string entityName)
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
                    this.GetEntityService<IBillService>(queryEntity).Submit(key);
                }
                catch (Exception exception)
                {
                    // Non-VALRELIO exceptions are wrapped, keeping their message and the original
                    // as the inner exception, so the array cast below holds only
                    // VALRELIOException.
                    exceptions.Add(exception as VALRELIOException ?? new VALRELIOException(exception.Message, exception));
                }
            }
            // One failure is rethrown alone; two or more become one batch exception. Example: keys
            // {1, 2, 3} with 2 and 3 failing throw one batch exception holding both.
            if (exceptions.Count > 0)
            {
                if (exceptions.Count > 1)
                {
                    throw this.GenBatchException((VALRELIOException[]) exceptions.ToArray(typeof(VALRELIOException)), "批量异常");
                }
                throw ((VALRELIOException) exceptions[0]);
            }
        }

        /// <summary>
        /// Returns "" when entityType is empty or no service is registered. Otherwise it asks the
        /// service for a code with an empty second argument and 0, passing bSave through.
        /// </summary>
        [UIAction]
        public string GetBillCode(string bizComponent, string entityType, bool bSave)
        {
            if (!string.IsNullOrEmpty(entityType))
            {
                IBillService service = (IBillService) ServiceFactory.GetService(entityType);
                if (service != null)
                {
                    return service.GetBillCode(bizComponent, "", bSave, 0);
                }
                return "";
            }
            return "";
        }

        /// <summary>
        /// BasicBillEditBasePageUIController replaces this Bill binding with BasicBillBase.
        /// </summary>
        protected override Dictionary<string, string> DataItems
        {
            get
            {
                return new Dictionary<string, string>
                {
                    { 
                        "Bill",
                        "VALRELIO.AppFrame.Bill"
                    }
                };
            }
        }
    }
}
