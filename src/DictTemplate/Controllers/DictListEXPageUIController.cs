/*
 * List-page controller for base and category dictionaries. Its only code declares one query data
 * item, "DictBaseQuery", for VALRELIO.AppFrame.DictBaseQuery.
 */
using System.Collections.Generic;
using VALRELIO.Runtime.WebUI.Controllers;
using VALRELIO.Runtime.WebUI.Common;
using VALRELIO.Runtime.WebUI.Direct;
using VALRELIO.Runtime.Biz.Query;
using VALRELIO.AppFrame.DictTemplate.Entities;
using VALRELIO.AppFrame.DictTemplate.Services;
using VALRELIO.Runtime.Businesses.Bill.Criterias;
using VALRELIO.Runtime.Core.Loaders;

namespace VALRELIO.AppFrame.DictTemplate.Controllers
{
	/// <summary>
	///Controller: [基础字典/类别字典]列表页  /// </summary>
    [BusinessAttribute("VALRELIO.AppFrame.DictTemplate.DictListEXPage",
                MetadataRuntimeType.Design)]
    [GeneratedAttribute]
    [VersionAttribute("1.0.0.0")]
	public class DictListEXPageUIController : VALRELIO.AppFrame.Controllers.DictListBasePageUIController
	{
        /// <summary>
        /// A fresh one-entry dictionary is built on each read; it lacks the "Dict" entry that
        /// DictListPageUIController adds.
        /// </summary>
        protected override Dictionary<string, string> DataItems
        {
            get
            {
                return new Dictionary<string, string>
                {
                    {"DictBaseQuery",  "VALRELIO.AppFrame.DictBaseQuery"}
                };
            }
        }
	}
}
