/*
 * Controller for the bill detail page. Its only code maps the page data item "BillDetail" to the
 * entity VALRELIO.AppFrame.BillDetail.
 */
using System.Collections.Generic;
using VALRELIO.Runtime.WebUI.Controllers;
using VALRELIO.Runtime.WebUI.Common;
using VALRELIO.Runtime.WebUI.Direct;
using VALRELIO.Runtime.Biz.Query;
using VALRELIO.AppFrame.DetailTemplate.Entities;
using VALRELIO.AppFrame.DetailTemplate.Services;
using VALRELIO.Runtime.Businesses.Bill.Criterias;
using VALRELIO.Runtime.Core.Loaders;

namespace VALRELIO.AppFrame.DetailTemplate.Controllers
{
	/// <summary>
	///Controller: BillDetail /// </summary>
    [BusinessAttribute("VALRELIO.AppFrame.DetailTemplate.BillDetailPage",
                MetadataRuntimeType.Design)]
    [GeneratedAttribute]
    [VersionAttribute("1.0.0.0")]
	public class BillDetailPageUIController : PageUIController
	{
	     /// <summary>
	     /// A new dictionary is built on every read. Its single key "BillDetail" is paired with the
	     /// full entity name used for that item.
	     /// </summary>
	     protected override Dictionary<string, string> DataItems
        {
            get
            {
                return new Dictionary<string, string>
                {
                    {"BillDetail",  "VALRELIO.AppFrame.BillDetail"}
                };
            }
        }
    }
}
