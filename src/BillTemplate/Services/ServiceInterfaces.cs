/*
 * Marker service contracts for the bill-template entities, each non-generic one built on a base
 * bill service and each generic twin constrained to AttachBill, BasicBill, CascadeBill or
 * SimpleBill. None of them adds a member.
 */
using VALRELIO.AppFrame.BillTemplate.Entities;
using VALRELIO.AppFrame.Services;
namespace VALRELIO.AppFrame.BillTemplate.Services
{
	public interface IAttachBillService : IBillBaseService { }
	public interface IAttachBillService<TEntity> : IBillBaseService<TEntity> where TEntity : AttachBill { }
	public interface IBasicBillService : IBasicBillBaseService { }
	public interface IBasicBillService<TEntity> : IBasicBillBaseService<TEntity> where TEntity : BasicBill { }
	public interface ICascadeBillService : ICascadeBillBaseService { }
	public interface ICascadeBillService<TEntity> : ICascadeBillBaseService<TEntity> where TEntity : CascadeBill { }
	/// <summary>
	/// Unlike VALRELIO.AppFrame.Services.ISimpleBillService, this one of the same name derives from
	/// IBillBaseService, so it offers InsertBill and IBaseEntityService's members only.
	/// </summary>
	public interface ISimpleBillService : IBillBaseService { }
	public interface ISimpleBillService<TEntity> : IBillBaseService<TEntity> where TEntity : SimpleBill { }
}
