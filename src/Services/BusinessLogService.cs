/*
 * Service for BusinessLog entities built on DictBaseService. The generated abstract class adds the
 * metadata-name constant and implements IBusinessLogService. The concrete class carries the
 * BusinessAttribute binding and can be built with a fixed or a given entity name.
 */
using System;
using VALRELIO.AppFrame.Entities;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.AppFrame.Biz.Caching;
using VALRELIO.AppFrame.Services.Authorization;
using VALRELIO.AppFrame.Services.EntityStateHandle;
using VALRELIO.AppFrame.Services.Validation;

namespace VALRELIO.AppFrame.Services
{
	[Generated]
    [Version("1.0.0.0")]
    public abstract class AbstractBusinessLogService : DictBaseService<VALRELIO.AppFrame.Entities.BusinessLog>,
        IBusinessLogService
    {
    	/// <summary>
		/// 元数据全名称
		/// </summary>
		protected const string METADATA_NAME = "VALRELIO.AppFrame.BusinessLog";

        protected AbstractBusinessLogService(string entityName) : base(entityName)
        {
        }
    }

    [BusinessAttribute("VALRELIO.AppFrame.BusinessLog", MetadataRuntimeType.Entity)]
    public class BusinessLogService : AbstractBusinessLogService
    {
        /// <summary>
        /// Fixes the entity name to the BusinessLog metadata name. Both constructors are protected,
        /// so instances come only through subclasses.
        /// </summary>
        protected BusinessLogService() : base("VALRELIO.AppFrame.BusinessLog")
        {
        }

        protected BusinessLogService(string entityName) : base(entityName)
        {
        }
    }
}
