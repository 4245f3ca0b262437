/*
 * Two-level generic base for services over BillDetail types keyed by Int64. The generated class
 * implements IBillDetailService, and the outer class adds the BusinessAttribute binding to the
 * BillDetail metadata name. Both are abstract and forward the entity name.
 */
using System;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.AppFrame.Biz.Caching;
using VALRELIO.AppFrame.Services.Authorization;
using VALRELIO.AppFrame.Services.EntityStateHandle;
using VALRELIO.AppFrame.Services.Validation;
using VALRELIO.AppFrame.Entities;

namespace VALRELIO.AppFrame.Services
{
	/// <summary>
	/// Derives from VALRELIOEntityService rather than BaseEntityService, unlike the other generated
	/// bases here.
	/// </summary>
	[Generated]
    [Version("1.0.0.0")]
    public abstract class AbstractBillDetailService<TEntity> : VALRELIO.Runtime.Biz.Service.VALRELIOEntityService<System.Int64,TEntity>,
        IBillDetailService<TEntity>
        where TEntity:VALRELIO.AppFrame.Entities.BillDetail
    {
    	/// <summary>
		/// 元数据全名称
		/// </summary>
		protected const string METADATA_NAME = "VALRELIO.AppFrame.BillDetail";

        protected AbstractBillDetailService(string entityName) : base(entityName)
        {
        }
    }

    [BusinessAttribute("VALRELIO.AppFrame.BillDetail", MetadataRuntimeType.Entity)]
    public abstract class BillDetailService<TEntity> : AbstractBillDetailService<TEntity>
        where TEntity:VALRELIO.AppFrame.Entities.BillDetail
    {
        protected BillDetailService(string entityName) : base(entityName)
        {
        }
    }
}
