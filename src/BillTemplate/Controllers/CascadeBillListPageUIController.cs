/*
 * Gives the cascade bill list page its data binding: DataItems maps "BillQuery" to
 * "VALRELIO.AppFrame.BillQuery", the same entry its parent returns. Cascade node deletion comes
 * from CascadeBillListBasePageUIController. Submit and default-scheme querying come from
 * BillListPageUIController further up.
 */
using System.Collections.Generic;
using VALRELIO.Runtime.Core.Template.UIController;
using VALRELIO.Runtime.Biz.Query;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.Core.Security;
using VALRELIO.Runtime.DataObject.Attributes;

using VALRELIO.Runtime.WebUI.Direct;
using VALRELIO.Runtime.Biz.Context;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.Core.Security.Authorization;
using VALRELIO.Runtime.Serialization.Json;
using VALRELIO.Runtime.WebUI.Services;
using VALRELIO.Runtime.WebUI.Controllers;

using VALRELIO.AppFrame.Services;
using VALRELIO.AppFrame.Entities;


namespace VALRELIO.AppFrame.BillTemplate.Controllers
{
    [GeneratedAttribute()]
    [VersionAttribute("1.0.0.0")]
    [BusinessAttribute("VALRELIO.AppFrame.BillTemplate.CascadeBillListPage", MetadataRuntimeType.ListPage)]
    public partial class CascadeBillListPageUIController : VALRELIO.AppFrame.Controllers.CascadeBillListBasePageUIController
    {
        #region 属性
        protected override Dictionary<string, string> DataItems
        {
            get
            {
                // A fresh single-entry map is built on each read, and nothing from the parent's
                // map is merged in. Here that changes nothing, since the two entries are
                // identical.
                var dataitems = new Dictionary<string, string>();
					 dataitems.Add("BillQuery", "VALRELIO.AppFrame.BillQuery"); 

                return dataitems;
            }
        }
        #endregion
    }
}
