/*
 * Service contracts of AppFrame's entity families: query schemes, dictionaries, tree dictionaries,
 * bills, cascade bills and simple bills. Most families come as a pair, a non-generic interface
 * built on the platform's IBaseEntityService or ITreeService and a generic twin constrained to the
 * entity type. The generic twin derives from neither the platform interfaces nor its partner, so
 * code holding only IDictBaseService<TEntity> gets InsertDict and nothing else.
 */
using System;
using VALRELIO.AppFrame.Entities;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.Biz.Service.Tree;
namespace VALRELIO.AppFrame.Services
{
	/// <summary>查询方案服务。</summary>
	public interface IQuerySchemeService : IBaseEntityService<long, QueryScheme>
	{
		void UpdateQuerySchemePlan(QueryScheme scheme);
		void ShareQueryScheme(QueryScheme scheme);
		void UpdateQuerySchemeName(QueryScheme scheme);
		void DeleteQueryScheme(long schemeID);
		long InsertQueryScheme(QueryScheme scheme);
		/// <summary>
		/// Takes the same lookup keys as GetFullQuerySchemes, but returns QuerySchemeInfo objects
		/// rather than full QueryScheme entities.
		/// </summary>
		QuerySchemeInfo[] GetQuerySchemes(string entityName, string controlTypeName);
		QueryScheme[] GetFullQuerySchemes(string entityName, string controlTypeName);
		long DefaultQueryScheme(QueryScheme scheme);
		QueryScheme GetDefaultQueryScheme(long UserID, string EntityName, string ControlTypeName);
	}

	/// <summary>字典主实体服务。</summary>
	public interface IDictBaseService : IBaseEntityService
	{
		Int64 InsertDict(DictBase entity);
	}
	public interface IDictBaseService<TEntity> where TEntity : DictBase
	{
		Int64 InsertDict(TEntity entity);
	}
	/// <summary>
	/// The category and cat-dict contracts add nothing to IDictBaseService; their generic forms
	/// only narrow TEntity.
	/// </summary>
	public interface ICatDictBaseService : IDictBaseService { }
	public interface ICatDictBaseService<TEntity> : IDictBaseService<TEntity> where TEntity : CatDictBase { }
	public interface ICategoryDictBaseService : IDictBaseService { }
	public interface ICategoryDictBaseService<TEntity> : IDictBaseService<TEntity> where TEntity : CategoryDictBase { }
	/// <summary>
	/// Business logs are served as a dictionary service with no generic twin and no members of
	/// their own.
	/// </summary>
	public interface IBusinessLogService : IDictBaseService { }

	/// <summary>树形字典服务。</summary>
	public interface ITreeDictBaseService : ITreeService { }
	/// <summary>
	/// This generic contract is empty and has no base, so the generic tree contracts below carry
	/// only their type constraints, while the non-generic ones bring ITreeService.
	/// </summary>
	public interface ITreeDictBaseService<TEntity> where TEntity : TreeDictBase { }
	public interface ICategoryTreeBaseService : ITreeDictBaseService { }
	public interface ICategoryTreeBaseService<TEntity> : ITreeDictBaseService<TEntity> where TEntity : CategoryTreeBase { }
	public interface ICatDictCategoryBaseService : ITreeDictBaseService { }
	public interface ICatDictCategoryBaseService<TEntity> : ITreeDictBaseService<TEntity> where TEntity : CatDictCategoryBase { }

	/// <summary>单据服务。</summary>
	public interface IBillBaseService : IBaseEntityService
	{
		long InsertBill(BillBase entity);
	}
	public interface IBillBaseService<TEntity> where TEntity : BillBase
	{
		long InsertBill(TEntity entity);
	}
	/// <summary>
	/// Adds the bill workflow to IBillBaseService. Its generic twin repeats the same signatures
	/// instead of inheriting them and has no InsertBill.
	/// </summary>
	public interface IBillService : IBillBaseService
	{
		void Submit(long id);
		void BeginApprove(long id);
		void EndApprove(long id, bool pass);
		void EndApprovePass(long id);
		void EndApproveNoPass(long id);
		string GetBillCode(string bizComponent, string inputData, bool bSave, int index);
	}
	public interface IBillService<TEntity> where TEntity : Bill
	{
		void Submit(long id);
		void BeginApprove(long id);
		void EndApprove(long id, bool pass);
		void EndApprovePass(long id);
		void EndApproveNoPass(long id);
		string GetBillCode(string bizComponent, string inputData, bool bSave, int index);
	}
	/// <summary>
	/// Cascade bills get the whole IBillService workflow plus node deletion by key, which returns
	/// an int, and GetChildID, which returns CascadeBillBase entities for a PID rather than ids.
	/// </summary>
	public interface ICascadeBillBaseService : IBillService
	{
		int DeleteBillNodeByKey(long key);
		CascadeBillBase[] GetChildID(long PID);
	}
	public interface ICascadeBillBaseService<TEntity> where TEntity : CascadeBillBase
	{
		int DeleteBillNodeByKey(long key);
		TEntity[] GetChildID(long PID);
	}
	/// <summary>
	/// Adds nothing beyond IBillService; its generic twin is empty.
	/// </summary>
	public interface IBasicBillBaseService : IBillService { }
	public interface IBasicBillBaseService<TEntity> where TEntity : BasicBillBase { }

	/// <summary>简单单据服务。</summary>
	public interface ISimpleBillService : IBaseEntityService
	{
		void Submit(long id);
		void BeginApprove(long id);
		void EndApprove(long id, bool pass);
		string GetBillCode(string bizComponent, string inputData, bool bSave, int index);
		/// <summary>
		/// ISimpleBillService derives straight from IBaseEntityService, outside the bill chain, so
		/// it lacks EndApprovePass and EndApproveNoPass, and its insert and save calls take a
		/// business component name besides the entity.
		/// </summary>
		long InsertBill(SimpleBill entity, string bizCompName);
		int SaveBillChanges(SimpleBill entity, string bizCompName);
	}
	public interface ISimpleBillService<TEntity> where TEntity : SimpleBill
	{
		void Submit(long id);
		void BeginApprove(long id);
		void EndApprove(long id, bool pass);
		string GetBillCode(string bizComponent, string inputData, bool bSave, int index);
		long InsertBill(TEntity entity, string bizCompName);
		int SaveBillChanges(TEntity entity, string bizCompName);
	}

	/// <summary>
	/// Unlike the pairs above, these four generic contracts inherit the platform base interfaces
	/// directly and have no non-generic partner.
	/// </summary>
	public interface IAppFrameBaseEntityService<TEntity> : IBaseEntityService where TEntity : AppFrameBaseEntity { }
	public interface IAppFrameBaseTreeService<TEntity> : ITreeService where TEntity : AppFrameBaseTree { }
	public interface IAttachService<TEntity> : IBaseEntityService where TEntity : Attach { }
	public interface IBillDetailService<TEntity> : IBaseEntityService where TEntity : BillDetail { }
}
