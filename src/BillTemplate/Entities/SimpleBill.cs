/*
 * Template bill placed directly on BillBase, skipping Bill, so it has none of Bill's department,
 * handler, state or attachment fields. It adds nothing itself beyond its metadata name, which the
 * parameterless constructor passes to BillBase.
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
    /// Abstract; a concrete subclass supplies its own metadata through the typeName constructor or
    /// takes SimpleBill's through the parameterless one.
    /// </summary>
    [Generated]
    [Version("1.0.0.0")]
    [Business(SimpleBill.METADATA_NAME,MetadataRuntimeType.Generated)]
    [Serializable]
    public abstract class SimpleBill : BillBase
    {
        #region Constant Fields
		/// <summary>
        /// 业务元数据名
        /// </summary>
		public const string METADATA_NAME = "VALRELIO.AppFrame.BillTemplate.SimpleBill";

        #endregion
        #region Constructors
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="typeName">类型名称</param>
		public SimpleBill(string typeName) : base(typeName){}

		/// <summary>
        /// 构造方法
        /// </summary>
		public SimpleBill() : base(@"VALRELIO.AppFrame.BillTemplate.SimpleBill"){}

		/// <summary>
		/// 构造方法
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected SimpleBill(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context){}

		#endregion

		#region 实体标识

		/// <summary>
		/// 实体唯一标识
		/// </summary>
		public VALRELIO.Runtime.DataObject.Entity.LongKey EntityKey
		{
			// Builds a fresh LongKey per read from the runtime type name and the ID held by
			// BillBase.
			get { 
			   VALRELIO.Runtime.DataObject.Entity.LongKey ek = new VALRELIO.Runtime.DataObject.Entity.LongKey(this.GetTypeName());
			   ek.Value =  this.ID;
			   return ek;}
		}

		#endregion

	}
}
