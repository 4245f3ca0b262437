/*
 * Template layer over BasicBillBase that adds no fields: it only registers its own metadata name
 * and passes the type name up the chain BasicBillBase, Bill, BillBase. Subclasses that call the
 * typeName constructor bind their own metadata instead of this one.
 */
using System;
using VALRELIO.AppFrame.Entities;

namespace VALRELIO.AppFrame.BillTemplate.Entities
{
    using VALRELIO.Runtime;
    using VALRELIO.Runtime.Core.Loaders;
    using VALRELIO.Runtime.DataObject.Entity;
    using VALRELIO.Runtime.DataObject.Extensions;

	/// <summary>
	/// 基本单据，建立在BasicBillBase基础上实现的一个单据
	/// </summary>
    [Generated]
    [Version("1.0.0.0")]
    [Business(BasicBill.METADATA_NAME,MetadataRuntimeType.Generated)]
    [Serializable]
    public abstract class BasicBill : BasicBillBase
    {
        #region Constant Fields
		/// <summary>
        /// 业务元数据名
        /// </summary>
		public const string METADATA_NAME = "VALRELIO.AppFrame.BillTemplate.BasicBill";

        #endregion
        #region Constructors
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="typeName">类型名称</param>
		public BasicBill(string typeName) : base(typeName){}

		/// <summary>
        /// 构造方法
        /// </summary>
		public BasicBill() : base(@"VALRELIO.AppFrame.BillTemplate.BasicBill"){}

		/// <summary>
		/// 构造方法
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected BasicBill(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context){}

		#endregion

		#region 实体标识

		/// <summary>
		/// 实体唯一标识
		/// </summary>
		public VALRELIO.Runtime.DataObject.Entity.LongKey EntityKey
		{
			// Returns a new LongKey per read, typed by GetTypeName() and holding the ID inherited
			// through Bill and BillBase.
			get { 
			   VALRELIO.Runtime.DataObject.Entity.LongKey ek = new VALRELIO.Runtime.DataObject.Entity.LongKey(this.GetTypeName());
			   ek.Value =  this.ID;
			   return ek;}
		}

		#endregion

	}
}
