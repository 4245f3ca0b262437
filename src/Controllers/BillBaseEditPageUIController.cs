/*
 * Adds bill insert and save actions to the shared page actions. Each action chooses its service by
 * the runtime type name of the submitted entity, so subclass entities reach their own services,
 * and casts it to IBillBaseService.
 */
namespace VALRELIO.AppFrame.Controllers
{
    using VALRELIO.AppFrame.Entities;
    using VALRELIO.AppFrame.Services;
    using VALRELIO.Runtime.Biz.Service;
    using VALRELIO.Runtime.Core.Loaders;
    using VALRELIO.Runtime.DataObject.Entity;
    using VALRELIO.Runtime.WebUI.Direct;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    [BusinessAttribute("VALRELIO.AppFrame.BillBaseEditPage", MetadataRuntimeType.UIController), VersionAttribute("1.0.0.0"), GeneratedAttribute]
    public class BillBaseEditPageUIController : BasePageUIController
    {
        /// <summary>
        /// If the registered service does not implement IBillBaseService, the cast throws
        /// InvalidCastException; the new bill's long value from InsertBill is returned unchanged.
        /// </summary>
        [UIAction]
        public long Insert(BillBase entity)
        {
            return ((IBillBaseService) ServiceFactory.GetService(entity.GetTypeName())).InsertBill(entity);
        }

        /// <summary>
        /// Same service lookup as Insert; returns the long from SaveChanges as is.
        /// </summary>
        [UIAction]
        public long SaveChanges(BillBase entity)
        {
            return ((IBillBaseService) ServiceFactory.GetService(entity.GetTypeName())).SaveChanges(entity);
        }

        /// <summary>
        /// The attach-bill and bill edit controllers override this default binding to BillBase.
        /// </summary>
        protected override Dictionary<string, string> DataItems
        {
            get
            {
                return new Dictionary<string, string>
                {
                    { 
                        "Bill",
                        "VALRELIO.AppFrame.BillBase"
                    }
                };
            }
        }
    }
}
