/*
 * Derives the SimpleBillEX edit page from the simple bill edit page and keeps its data binding:
 * DataItems again maps "Bill" to "VALRELIO.AppFrame.BillTemplate.SimpleBill". The business name in
 * the class attribute is what sets the two pages apart here. Every action is inherited.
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
    [VersionAttribute("1.0.0.0")]
    [GeneratedAttribute()]
    [BusinessAttribute("VALRELIO.AppFrame.BillTemplate.SimpleBillEXEditPage", MetadataRuntimeType.ListPage)]
    public partial class SimpleBillEXEditPageUIController : VALRELIO.AppFrame.BillTemplate.Controllers.SimpleBillEditPageUIController
    {
        #region 属性
        protected override Dictionary<string, string> DataItems
        {
            get
            {
                // Identical to the parent's entry and rebuilt on each read, so this override
                // returns the same content the parent would.
                var dataitems = new Dictionary<string, string>();
					 dataitems.Add("Bill", "VALRELIO.AppFrame.BillTemplate.SimpleBill"); 

                return dataitems;
            }
        }
        #endregion
    }
}
