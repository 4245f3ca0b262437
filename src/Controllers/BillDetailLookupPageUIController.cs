/*
 * Registers the bill detail lookup page and maps its three data item keys to query metadata names.
 */
using System;
using System.Collections.Generic;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.WebUI.Controllers;
using VALRELIO.Runtime.WebUI.Direct;

namespace VALRELIO.AppFrame.Controllers
{
    [Version("1.0.0.0")]
    [Generated]
    [Business("VALRELIO.AppFrame.BillDetailLookupPage", MetadataRuntimeType.UI)]
    public class BillDetailLookupPageUIController : ListLookupBasePageUIController
    {
        protected override Dictionary<String, String> DataItems
        {
            get
            {
                // SourceDataSource and SelectedDataSource point to the same BillDetailQuery, so
                // both sides of the lookup show rows of one shape. BillBaseQuery reads from
                // BillQuery.
                return new Dictionary<String, String>{
                {"SourceDataSource", "VALRELIO.AppFrame.BillDetailQuery"},
                {"SelectedDataSource", "VALRELIO.AppFrame.BillDetailQuery"},
                {"BillBaseQuery", "VALRELIO.AppFrame.BillQuery"},
                };
            }
        }
    }
}
