/*
 * Defines an abstract bill entity whose properties have no backing fields. Each getter and setter
 * goes through the IEntity interface and reads or writes the value stored under the matching P_
 * constant. Those constants are the storage keys, so renaming one changes which stored value a
 * property reaches. Reference properties such as Creator, Dept and Handler hold the linked entity,
 * and a separate name string sits beside each one that this code does not keep in step. EntityKey
 * builds a key from the run-time type name and the current ID on every read.
 */
using System;
using System.Text;
using System.Runtime.Serialization;

using VALRELIO.Runtime.Client.Resources;
using VALRELIO.Runtime.Core;
using VALRELIO.Runtime.Core.Serialization;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.Core.Messaging;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.DataObject.Extensions;

namespace VALRELIO.AppFrame.Entities {
	/// <summary>
	/// 业务单据基类 -- 自动生成
	/// </summary>
	[Serializable]
	[Business( "VALRELIO.AppFrame.SimpleBill",  MetadataRuntimeType.Undefined)]
	[Version( "1.0.0.0" )]
	[Generated]
	public abstract class SimpleBill : VALRELIO.Runtime.DataObject.Entity.BaseEntity {
		#region 构造方法

		/// <summary>
		///  构造方法
		/// </summary>
		/// <param name="typeName">由实体类型定义的元数据名</param>
		public SimpleBill( string typeName )
			:base( typeName ) {
		}

		/// <summary>
		/// 构造方法 - 使用元类型定义的名称
		/// </summary>
		public  SimpleBill() : base( "VALRELIO.AppFrame.SimpleBill" ) { 
		}

		/// <summary>
		/// (序列化支持)
		/// </summary>
		protected SimpleBill(SerializationInfo info, StreamingContext context)
			: base( info,context ) {
		}
		#endregion
		
		#region 属性名称

		/// <summary>
		/// ID的属性名
		/// </summary>
		public const string P_ID = "ID";

		/// <summary>
		/// PID的属性名
		/// </summary>
		public const string P_PID = "PID";

		/// <summary>
		/// Code的属性名
		/// </summary>
		public const string P_Code = "Code";

		/// <summary>
		/// CreateTime的属性名
		/// </summary>
		public const string P_CreateTime = "CreateTime";

		/// <summary>
		/// Creator的属性名
		/// </summary>
		public const string P_Creator = "Creator";

		/// <summary>
		/// CreatorName的属性名
		/// </summary>
		public const string P_CreatorName = "CreatorName";

		/// <summary>
		/// Dept的属性名
		/// </summary>
		public const string P_Dept = "Dept";

		/// <summary>
		/// DeptName的属性名
		/// </summary>
		public const string P_DeptName = "DeptName";

		/// <summary>
		/// BizDate的属性名
		/// </summary>
		public const string P_BizDate = "BizDate";

		/// <summary>
		/// Handler的属性名
		/// </summary>
		public const string P_Handler = "Handler";

		/// <summary>
		/// HandlerName的属性名
		/// </summary>
		public const string P_HandlerName = "HandlerName";

		/// <summary>
		/// State的属性名
		/// </summary>
		public const string P_State = "State";

		/// <summary>
		/// Effective的属性名
		/// </summary>
		public const string P_Effective = "Effective";

		/// <summary>
		/// Remark的属性名
		/// </summary>
		public const string P_Remark = "Remark";

		/// <summary>
		/// HasAttach的属性名
		/// </summary>
		public const string P_HasAttach = "HasAttach";

		/// <summary>
		/// LastUpdateUser的属性名
		/// </summary>
		public const string P_LastUpdateUser = "LastUpdateUser";

		/// <summary>
		/// LastUpdateUserName的属性名
		/// </summary>
		public const string P_LastUpdateUserName = "LastUpdateUserName";

		/// <summary>
		/// LastUpdateTime的属性名
		/// </summary>
		public const string P_LastUpdateTime = "LastUpdateTime";

		/// <summary>
		/// 元数据名
		/// </summary>
		public const string METADATA_NAME = "VALRELIO.AppFrame.SimpleBill";

		#endregion

		#region 类型转换

		/// <summary>
		/// 取实体键值
		/// </summary>
		public LongKey EntityKey {
			// A new key is built on every read, so a key taken earlier does not follow later
			// changes to ID.
			get {
				// Takes the type name from the instance at run time rather than from the
				// METADATA_NAME constant, which matters for instances built with the typeName
				// constructor.
				var key = new LongKey( GetTypeName());
				key.Value = ID;
				return key;
			}
		}

		#endregion
		
		#region 属性
		/// <summary>
		/// ID
		/// </summary>
		public long ID {
			// The cast to IEntity reaches the interface members even when the base class
			// implements them explicitly. Here it reads the long stored under the key ID.
			get { return (this as VALRELIO.Runtime.DataObject.Entity.IEntity).GetLong(P_ID); } 
			// Writes under the same key the getter reads, so get and set stay paired only while
			// both use P_ID.
			set { (this as VALRELIO.Runtime.DataObject.Entity.IEntity).SetLong(P_ID, value); } 
		}

		/// <summary>
		/// PID
		/// </summary>
		public long PID {
			// Stored under its own key and independent of ID; nothing in this class links the two
			// values.
			get { return (this as VALRELIO.Runtime.DataObject.Entity.IEntity).GetLong(P_PID); } 
			set { (this as VALRELIO.Runtime.DataObject.Entity.IEntity).SetLong(P_PID, value); } 
		}

		/// <summary>
		/// Code
		/// </summary>
		public string Code {
			// Kept as a plain string, with no format or uniqueness check at this layer.
			get { return (this as VALRELIO.Runtime.DataObject.Entity.IEntity).GetString(P_Code); } 
			set { (this as VALRELIO.Runtime.DataObject.Entity.IEntity).SetString(P_Code, value); } 
		}

		/// <summary>
		/// 创建时间
		/// </summary>
		public DateTime CreateTime {
			get { return (this as VALRELIO.Runtime.DataObject.Entity.IEntity).GetDateTime(P_CreateTime); } 
			set { (this as VALRELIO.Runtime.DataObject.Entity.IEntity).SetDateTime(P_CreateTime, value); } 
		}

		/// <summary>
		/// 创建者
		/// </summary>
		public VALRELIO.Org.Entities.User Creator {
			// If the stored value is null or is not a User, the 'as' cast yields null instead of
			// throwing, so callers must handle null.
			get { return (this as VALRELIO.Runtime.DataObject.Entity.IEntity).GetEntity(P_Creator) as VALRELIO.Org.Entities.User; } 
			// Stores only the entity. CreatorName sits under a separate key and is not updated
			// here.
			set { (this as VALRELIO.Runtime.DataObject.Entity.IEntity).SetEntity(P_Creator, value); } 
		}

		/// <summary>
		/// CreatorName
		/// </summary>
		public string CreatorName {
			get { return (this as VALRELIO.Runtime.DataObject.Entity.IEntity).GetString(P_CreatorName); } 
			set { (this as VALRELIO.Runtime.DataObject.Entity.IEntity).SetString(P_CreatorName, value); } 
		}

		/// <summary>
		/// Dept
		/// </summary>
		public VALRELIO.Org.Entities.Dept Dept {
			// Reads the same way as Creator, cast to Dept, and yields null when the stored value
			// does not match.
			get { return (this as VALRELIO.Runtime.DataObject.Entity.IEntity).GetEntity(P_Dept) as VALRELIO.Org.Entities.Dept; } 
			// Setting the department leaves DeptName unchanged, so the two can differ until a
			// caller writes both.
			set { (this as VALRELIO.Runtime.DataObject.Entity.IEntity).SetEntity(P_Dept, value); } 
		}

		/// <summary>
		/// DeptName
		/// </summary>
		public string DeptName {
			get { return (this as VALRELIO.Runtime.DataObject.Entity.IEntity).GetString(P_DeptName); } 
			set { (this as VALRELIO.Runtime.DataObject.Entity.IEntity).SetString(P_DeptName, value); } 
		}

		/// <summary>
		/// BizDate
		/// </summary>
		public DateTime BizDate {
			get { return (this as VALRELIO.Runtime.DataObject.Entity.IEntity).GetDateTime(P_BizDate); } 
			set { (this as VALRELIO.Runtime.DataObject.Entity.IEntity).SetDateTime(P_BizDate, value); } 
		}

		/// <summary>
		/// Handler
		/// </summary>
		public VALRELIO.Org.Entities.User Handler {
			// Yields null when the stored value is missing or is not a User, as Creator does.
			get { return (this as VALRELIO.Runtime.DataObject.Entity.IEntity).GetEntity(P_Handler) as VALRELIO.Org.Entities.User; } 
			// HandlerName is not updated by this setter.
			set { (this as VALRELIO.Runtime.DataObject.Entity.IEntity).SetEntity(P_Handler, value); } 
		}

		/// <summary>
		/// HandlerName
		/// </summary>
		public string HandlerName {
			get { return (this as VALRELIO.Runtime.DataObject.Entity.IEntity).GetString(P_HandlerName); } 
			set { (this as VALRELIO.Runtime.DataObject.Entity.IEntity).SetString(P_HandlerName, value); } 
		}

		/// <summary>
		/// 单据状态
		/// </summary>
		public new BillState State {
			// The new modifier hides a State member of the base entity, so code holding a
			// BaseEntity reference reaches the base member, not this one. The direct cast raises
			// an exception when the stored value cannot become a BillState, unlike the 'as' casts
			// on the entity properties.
			get { return (BillState)(this as VALRELIO.Runtime.DataObject.Entity.IEntity).Get(P_State); } 
			// Goes through the untyped Set, so no typed setter checks that the value is a
			// BillState.
			set { (this as VALRELIO.Runtime.DataObject.Entity.IEntity).Set(P_State, value); } 
		}

		/// <summary>
		/// 是否有效
		/// </summary>
		public bool Effective {
			get { return (this as VALRELIO.Runtime.DataObject.Entity.IEntity).GetBoolean(P_Effective); } 
			set { (this as VALRELIO.Runtime.DataObject.Entity.IEntity).SetBoolean(P_Effective, value); } 
		}

		/// <summary>
		/// 备注
		/// </summary>
		public string Remark {
			get { return (this as VALRELIO.Runtime.DataObject.Entity.IEntity).GetString(P_Remark); } 
			set { (this as VALRELIO.Runtime.DataObject.Entity.IEntity).SetString(P_Remark, value); } 
		}

		/// <summary>
		/// HasAttach
		/// </summary>
		public bool HasAttach {
			// Only a stored flag; this class never inspects attachments to set it.
			get { return (this as VALRELIO.Runtime.DataObject.Entity.IEntity).GetBoolean(P_HasAttach); } 
			set { (this as VALRELIO.Runtime.DataObject.Entity.IEntity).SetBoolean(P_HasAttach, value); } 
		}

		/// <summary>
		/// 最后修改人
		/// </summary>
		public VALRELIO.Org.Entities.User LastUpdateUser {
			// Read with 'as', so a missing or mismatched value comes back as null.
			get { return (this as VALRELIO.Runtime.DataObject.Entity.IEntity).GetEntity(P_LastUpdateUser) as VALRELIO.Org.Entities.User; } 
			// Nothing in this class sets LastUpdateUser, LastUpdateUserName or LastUpdateTime when
			// other properties change, so callers must write them.
			set { (this as VALRELIO.Runtime.DataObject.Entity.IEntity).SetEntity(P_LastUpdateUser, value); } 
		}

		/// <summary>
		/// LastUpdateUserName
		/// </summary>
		public string LastUpdateUserName {
			get { return (this as VALRELIO.Runtime.DataObject.Entity.IEntity).GetString(P_LastUpdateUserName); } 
			set { (this as VALRELIO.Runtime.DataObject.Entity.IEntity).SetString(P_LastUpdateUserName, value); } 
		}

		/// <summary>
		/// 修改时间
		/// </summary>
		public DateTime LastUpdateTime {
			get { return (this as VALRELIO.Runtime.DataObject.Entity.IEntity).GetDateTime(P_LastUpdateTime); } 
			// Stores exactly the value given; no clock is read here.
			set { (this as VALRELIO.Runtime.DataObject.Entity.IEntity).SetDateTime(P_LastUpdateTime, value); } 
		}
		#endregion
	}	
}
