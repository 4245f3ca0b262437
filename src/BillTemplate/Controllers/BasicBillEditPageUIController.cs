/*
 * Serves the basic-bill edit page through BasicBillEditBasePageUIController, so it gets the
 * submit, bill-code, insert and save actions from the bill edit controllers. It only rebinds the
 * "Bill" data item to BasicBill.
 */
namespace VALRELIO.AppFrame.BillTemplate.Controllers
{
    using VALRELIO.AppFrame.Controllers;
    using VALRELIO.Runtime.Core.Loaders;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    [GeneratedAttribute, VersionAttribute("1.0.0.0"), BusinessAttribute("VALRELIO.AppFrame.BillTemplate.BasicBillEditPage", MetadataRuntimeType.UIController)]
    public class BasicBillEditPageUIController : BasicBillEditBasePageUIController
    {
        /// <summary>
        /// Overrides the "VALRELIO.AppFrame.BasicBillBase" binding of the parent with the concrete
        /// BasicBill entity; a new dictionary is returned on each read.
        /// </summary>
        protected override Dictionary<string, string> DataItems
        {
            get
            {
                return new Dictionary<string, string>
                {
                    { 
                        "Bill",
                        "VALRELIO.AppFrame.BillTemplate.BasicBill"
                    }
                };
            }
        }
    }
}
