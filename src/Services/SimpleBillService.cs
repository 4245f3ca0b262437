/*
 * Abstract layer over AbstractSimpleBillService that registers the SimpleBill business metadata
 * name through its Business attribute. It adds no members and only passes the entity name to the
 * base constructor.
 */
using VALRELIO.AppFrame.Entities;
using VALRELIO.Runtime.Biz.Event.Entity;
using VALRELIO.Runtime.Biz.Event.Engine;
using VALRELIO.Runtime.Core.Loaders;


namespace VALRELIO.AppFrame.Services
{
    /// <summary>
    /// 单据服务的基类
    /// </summary>
    /// <typeparam name="TEntity">单据类型</typeparam>
    [Business("VALRELIO.AppFrame.SimpleBill", MetadataRuntimeType.Business)]
    public abstract class SimpleBillService<TEntity> : AbstractSimpleBillService<TEntity> where TEntity : SimpleBill
    {
        #region construct
        protected SimpleBillService(string entityName) : base(entityName) { }
        #endregion
    }

}
