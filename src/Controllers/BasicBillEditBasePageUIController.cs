/*
 * Intermediate base for basic-bill edit pages: inherits the submit and bill-code actions of
 * BillEditPageUIController and binds "Bill" to the BasicBillBase entity.
 * BasicBillEditPageUIController narrows that binding.
 */
namespace VALRELIO.AppFrame.Controllers
{
    using VALRELIO.Runtime.Core.Loaders;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    [GeneratedAttribute, BusinessAttribute("VALRELIO.AppFrame.BasicBillEditBasePage", MetadataRuntimeType.UIController), VersionAttribute("1.0.0.0")]
    public class BasicBillEditBasePageUIController : BillEditPageUIController
    {
        /// <summary>
        /// Replaces the "VALRELIO.AppFrame.Bill" binding of BillEditPageUIController.
        /// </summary>
        protected override Dictionary<string, string> DataItems
        {
            get
            {
                return new Dictionary<string, string>
                {
                    { 
                        "Bill",
                        "VALRELIO.AppFrame.BasicBillBase"
                    }
                };
            }
        }
    }
}
