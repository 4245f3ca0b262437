/*
 * Serves the attach-bill list page, inheriting cascade delete and every shared list action through
 * SimpleBillListPageUIController. It only binds the page's "Bill" data item to the AttachBillQuery
 * query entity.
 */
namespace VALRELIO.AppFrame.BillTemplate.Controllers
{
    using VALRELIO.Runtime.Core.Loaders;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    [BusinessAttribute("VALRELIO.AppFrame.BillTemplate.AttachBillListPage", MetadataRuntimeType.UIController), GeneratedAttribute, VersionAttribute("1.0.0.0")]
    public class AttachBillListPageUIController : SimpleBillListPageUIController
    {
        /// <summary>
        /// Replaces the SimpleBillQuery binding of the parent; a fresh dictionary is created on
        /// each read.
        /// </summary>
        protected override Dictionary<string, string> DataItems
        {
            get
            {
                return new Dictionary<string, string>
                {
                    { 
                        "Bill",
                        "VALRELIO.AppFrame.BillTemplate.AttachBillQuery"
                    }
                };
            }
        }
    }
}
