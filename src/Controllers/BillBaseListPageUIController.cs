/*
 * Base for bill list pages, adding a cascade delete that picks its service from the entity type
 * the client sends. Its data items are empty; SimpleBillListPageUIController supplies a "Bill"
 * binding.
 */
namespace VALRELIO.AppFrame.Controllers
{
    using VALRELIO.AppFrame.Services;
    using VALRELIO.Runtime.Biz.Query;
    using VALRELIO.Runtime.Biz.Service;
    using VALRELIO.Runtime.Core.Loaders;
    using VALRELIO.Runtime.WebUI.Direct;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    [BusinessAttribute("VALRELIO.AppFrame.BillBaseListPage", MetadataRuntimeType.UIController), VersionAttribute("1.0.0.0"), GeneratedAttribute]
    public class BillBaseListPageUIController : BasePageUIController
    {
        /// <summary>
        /// A null or empty entityType does nothing; otherwise the service registered for that type
        /// is cast to IBillBaseService and deletes the id.
        /// </summary>
        [UIAction]
        public void CascadeDelete(long id, string entityType)
        {
            if (!string.IsNullOrEmpty(entityType))
            {
                IBillBaseService service = (IBillBaseService) ServiceFactory.GetService(entityType);
                service.DeleteEntity(id);
            }
        }

        /// <summary>
        /// Left empty so each list page declares its own query binding.
        /// </summary>
        protected override Dictionary<string, string> DataItems
        {
            get
            {
                Dictionary<string, string> dictionary = new Dictionary<string, string>();
                return dictionary;
            }
        }
    }
}
