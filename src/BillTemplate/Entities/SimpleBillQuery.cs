/*
 * Concrete query row on SimpleEntity that mirrors the audit columns of a simple bill: identifier,
 * code, creation time and creator, last update time and updater. Each property is a direct
 * pass-through to IEntity's typed getter or setter under its P_ constant, and those constants have
 * to equal the field names in the metadata registered as METADATA_NAME. Creator and updater are
 * held as a numeric id plus a separate name string, not as User entities, so setting one part
 * leaves the other unchanged.
 */
using System;
using System.Text;
using VALRELIO.AppFrame.Entities;

namespace VALRELIO.AppFrame.BillTemplate.Entities
{
    using VALRELIO.Runtime;
    using VALRELIO.Runtime.Core.Loaders;
    using VALRELIO.Runtime.DataObject.Entity;
    using VALRELIO.Runtime.DataObject.Extensions;

    /// <summary>
    /// Concrete and derived from SimpleEntity rather than BillBase, so it can be created directly
    /// and declares ID itself.
    /// </summary>
    [Generated]
    [Version("1.0.0.0")]
    [Business(SimpleBillQuery.METADATA_NAME,MetadataRuntimeType.Generated)]
    [Serializable]
    public class SimpleBillQuery : SimpleEntity
    {
        #region Constant Fields
		/// <summary>
        /// 标识元数据类型-应用类型名-ID
        /// </summary>
        public const string P_ID = "ID";
		/// <summary>
        /// 标识元数据类型-应用类型名-Code
        /// </summary>
        public const string P_Code = "Code";
		/// <summary>
        /// 标识元数据类型-应用类型名-CreateTime
        /// </summary>
        public const string P_CreateTime = "CreateTime";
		/// <summary>
        /// 标识元数据类型-应用类型名-CreatorId
        /// </summary>
        public const string P_CreatorId = "CreatorId";
		/// <summary>
        /// 标识元数据类型-应用类型名-CreatorName
        /// </summary>
        public const string P_CreatorName = "CreatorName";
		/// <summary>
        /// 标识元数据类型-应用类型名-LastUpdateTime
        /// </summary>
        public const string P_LastUpdateTime = "LastUpdateTime";
		/// <summary>
        /// 标识元数据类型-应用类型名-LastUpdateUserId
        /// </summary>
        public const string P_LastUpdateUserId = "LastUpdateUserId";
		/// <summary>
        /// 标识元数据类型-应用类型名-LastUpdateUserName
        /// </summary>
        public const string P_LastUpdateUserName = "LastUpdateUserName";
		/// <summary>
        /// 业务元数据名
        /// </summary>
		public const string METADATA_NAME = "VALRELIO.AppFrame.BillTemplate.SimpleBillQuery";

        #endregion
        #region Constructors
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="typeName">类型名称</param>
		public SimpleBillQuery(string typeName) : base(typeName){}

		/// <summary>
        /// 构造方法
        /// </summary>
		public SimpleBillQuery() : base(@"VALRELIO.AppFrame.BillTemplate.SimpleBillQuery"){}

		/// <summary>
		/// 构造方法
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected SimpleBillQuery(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context){}

		#endregion

		#region 实体标识

		/// <summary>
		/// 实体唯一标识
		/// </summary>
		public VALRELIO.Runtime.DataObject.Entity.LongKey EntityKey
		{
			// Uses the ID property declared below; the LongKey is created anew on each read and
			// tagged with the runtime type name.
			get { 
			   VALRELIO.Runtime.DataObject.Entity.LongKey ek = new VALRELIO.Runtime.DataObject.Entity.LongKey(this.GetTypeName());
			   ek.Value =  this.ID;
			   return ek;}
		}

		#endregion

        /// <summary>
        /// 标识
        /// </summary>
        public long ID
        {
            get
            {
                // ID is a plain stored long, so assigning it also changes the value EntityKey
                // reports next.
                return ((IEntity)this).GetLong(P_ID); 
            }

            set
            {
                ((IEntity)this).SetLong(P_ID,value);
            }
        }

        /// <summary>
        /// 对象编码
        /// </summary>
        public string Code
        {
            get
            {
                // Code is read as a raw string with no defaulting in this accessor.
                return ((IEntity)this).GetString(P_Code); 
            }

            set
            {
                ((IEntity)this).SetString(P_Code,value);
            }
        }

        /// <summary>
        /// 记录的创建时间
        /// </summary>
        public DateTime CreateTime
        {
            get
            {
                // CreateTime and LastUpdateTime are separate stored fields; writing one leaves the
                // other untouched.
                return ((IEntity)this).GetDateTime(P_CreateTime); 
            }

            set
            {
                ((IEntity)this).SetDateTime(P_CreateTime,value);
            }
        }

        /// <summary>
        /// 记录的创建人员标识
        /// </summary>
        public long CreatorId
        {
            get
            {
                // CreatorId and CreatorName are separate keys, so setting the id does not look up
                // or fill in the name.
                return ((IEntity)this).GetLong(P_CreatorId); 
            }

            set
            {
                ((IEntity)this).SetLong(P_CreatorId,value);
            }
        }

        /// <summary>
        /// 记录的创建人员名称
        /// </summary>
        public string CreatorName
        {
            get
            {
                return ((IEntity)this).GetString(P_CreatorName); 
            }

            set
            {
                ((IEntity)this).SetString(P_CreatorName,value);
            }
        }

        /// <summary>
        /// 记录的最近更新时间
        /// </summary>
        public DateTime LastUpdateTime
        {
            get
            {
                // No time-zone conversion happens in this accessor; the DateTime goes straight to
                // and from the entity store.
                return ((IEntity)this).GetDateTime(P_LastUpdateTime); 
            }

            set
            {
                ((IEntity)this).SetDateTime(P_LastUpdateTime,value);
            }
        }

        /// <summary>
        /// 记录的最近更新人员标识
        /// </summary>
        public long LastUpdateUserId
        {
            get
            {
                // LastUpdateUserId and LastUpdateUserName follow the same id-plus-name split as
                // the creator fields.
                return ((IEntity)this).GetLong(P_LastUpdateUserId); 
            }

            set
            {
                ((IEntity)this).SetLong(P_LastUpdateUserId,value);
            }
        }

        /// <summary>
        /// 记录的最近更新人员名称
        /// </summary>
        public string LastUpdateUserName
        {
            get
            {
                // Returns the stored name as is; it is not derived from LastUpdateUserId.
                return ((IEntity)this).GetString(P_LastUpdateUserName); 
            }

            set
            {
                ((IEntity)this).SetString(P_LastUpdateUserName,value);
            }
        }

	}
}
