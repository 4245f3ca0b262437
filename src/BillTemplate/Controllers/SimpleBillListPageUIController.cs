/*
 * Base controller for simple bill list pages, adding a "Bill" binding to SimpleBillQuery on top of
 * the cascade delete and shared actions of BillBaseListPageUIController.
 * AttachBillListPageUIController derives from it and replaces the binding.
 */
namespace VALRELIO.AppFrame.BillTemplate.Controllers
{
    using VALRELIO.AppFrame.Controllers;
    using VALRELIO.Runtime.Core.Loaders;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    [BusinessAttribute("VALRELIO.AppFrame.BillTemplate.SimpleBillListPage", MetadataRuntimeType.UIController), GeneratedAttribute, VersionAttribute("1.0.0.0")]
    public class SimpleBillListPageUIController : BillBaseListPageUIController
    {
        /// <summary>
        /// The parent returns an empty dictionary, so this class is where list pages first get a
        /// "Bill" item.
        /// </summary>
        protected override Dictionary<string, string> DataItems
        {
            get
            {
                return new Dictionary<string, string>
                {
                    { 
                        "Bill",
                        "VALRELIO.AppFrame.BillTemplate.SimpleBillQuery"
                    }
                };
            }
        }
    }
}
