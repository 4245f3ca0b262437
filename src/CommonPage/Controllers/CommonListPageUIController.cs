/*
 * Registers the common list page UI controller and maps its single data item key, BaseQuery, to
 * the framework's base query metadata name.
 */
using System;
using System.Collections.Generic;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.WebUI.Controllers;
using VALRELIO.Runtime.WebUI.Direct;

namespace VALRELIO.AppFrame.CommonPage.Controllers
{
    [Generated]
    [Version("1.0.0.0")]
    [Business("VALRELIO.AppFrame.CommonPage.CommonListPage", MetadataRuntimeType.UI)]
    public class CommonListPageUIController : PageUIController
    {
        protected override Dictionary<string, String> DataItems
        {
            get
            {
                // The getter builds a new dictionary on each read, so a caller that changes one
                // result does not affect later reads.
                return new Dictionary<string, String>{
                {"BaseQuery", "VALRELIO.AppFrame.BaseQuery"},
                };
            }
        }
    }
}
