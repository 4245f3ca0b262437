/*
 * List-page controller for base and category dictionaries. It adds an insert action that picks the
 * service from the entity's own type name. It also declares the query item "DictBaseQuery" and the
 * entity item "Dict".
 */
using System;
using System.Collections.Generic;
using VALRELIO.Runtime.WebUI.Controllers;
using VALRELIO.Runtime.WebUI.Common;
using VALRELIO.Runtime.WebUI.Direct;
using VALRELIO.Runtime.Biz.Query;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.AppFrame.DictTemplate.Entities;
using VALRELIO.AppFrame.DictTemplate.Services;
using VALRELIO.Runtime.Businesses.Bill.Criterias;
using VALRELIO.Runtime.Core.Loaders;

namespace VALRELIO.AppFrame.DictTemplate.Controllers
{
	/// <summary>
	///Controller: [基础字典/类别字典]列表页  /// </summary>
    [BusinessAttribute("VALRELIO.AppFrame.DictTemplate.DictListPage",
                MetadataRuntimeType.Design)]
    [GeneratedAttribute]
    [VersionAttribute("1.0.0.0")]
	public class DictListPageUIController : VALRELIO.AppFrame.Controllers.DictListBasePageUIController
	{
        /// <summary>
        /// Inserts the given dictionary through the service registered under its type name and
        /// returns the id that InsertDict produces.
        /// </summary>
        [UIAction()]
		public Int64 Insert(Dict entity)
		{
			// The service is chosen by entity.GetTypeName(), so each dictionary type reaches its
			// own service. If that service does not implement IDictService, the cast throws
			// InvalidCastException.
			IDictService service = (IDictService)ServiceFactory.GetService(entity.GetTypeName());
			return service.InsertDict(entity);
		}
		
	     /// <summary>
	     /// A new two-entry dictionary on every read: one query item and the Dict entity item.
	     /// </summary>
	     protected override Dictionary<string, string> DataItems
        {
            get
            {
                return new Dictionary<string, string>
                {
                    {"DictBaseQuery",  "VALRELIO.AppFrame.DictBaseQuery"},
                    {"Dict",  "VALRELIO.AppFrame.DictTemplate.Dict"}
                };
            }
        }
    }
}
