/*
 * Defines a standalone user-info entity derived from SimpleEntity rather than BaseEntity. All six
 * of its properties read and write through IEntity under the P_ name constants. Unlike the bill
 * entity, it holds the user and department as plain ID strings rather than linked entities, and
 * the language as an integer. As a result, no entity lookup or cast happens on access, and every
 * getter returns the stored primitive value directly.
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
	/// 用户信息实体 -- 自动生成
	/// </summary>
	[Serializable]
	[Business( "VALRELIO.AppFrame.UserInfo",  MetadataRuntimeType.Standalone)]
	[Version( "1.0.0.0" )]
	[Generated]
	public class UserInfo : VALRELIO.Runtime.DataObject.Entity.SimpleEntity {
		#region 构造方法

		/// <summary>
		///  构造方法
		/// </summary>
		/// <param name="typeName">由实体类型定义的元数据名</param>
		public UserInfo( string typeName )
			:base( typeName ) {
		}

		/// <summary>
		/// 构造方法 - 使用元类型定义的名称
		/// </summary>
		public  UserInfo() : base( "VALRELIO.AppFrame.UserInfo" ) { 
		}

		/// <summary>
		/// (序列化支持)
		/// </summary>
		protected UserInfo(SerializationInfo info, StreamingContext context)
			: base( info,context ) {
		}
		#endregion
		
		#region 属性名称

		/// <summary>
		/// UserID的属性名
		/// </summary>
		public const string P_UserID = "UserID";

		/// <summary>
		/// UserCode的属性名
		/// </summary>
		public const string P_UserCode = "UserCode";

		/// <summary>
		/// UserName的属性名
		/// </summary>
		public const string P_UserName = "UserName";

		/// <summary>
		/// LangID的属性名
		/// </summary>
		public const string P_LangID = "LangID";

		/// <summary>
		/// DeptID的属性名
		/// </summary>
		public const string P_DeptID = "DeptID";

		/// <summary>
		/// DeptName的属性名
		/// </summary>
		public const string P_DeptName = "DeptName";

		/// <summary>
		/// 元数据名
		/// </summary>
		public const string METADATA_NAME = "VALRELIO.AppFrame.UserInfo";

		#endregion
		
		#region 属性
		/// <summary>
		/// UserID
		/// </summary>
		public string UserID {
			// UserID is a string here, while the bill ID is a long, and this class converts
			// between neither.
			get { return (this as VALRELIO.Runtime.DataObject.Entity.IEntity).GetString(P_UserID); } 
			set { (this as VALRELIO.Runtime.DataObject.Entity.IEntity).SetString(P_UserID, value); } 
		}

		/// <summary>
		/// UserCode
		/// </summary>
		public string UserCode {
			get { return (this as VALRELIO.Runtime.DataObject.Entity.IEntity).GetString(P_UserCode); } 
			set { (this as VALRELIO.Runtime.DataObject.Entity.IEntity).SetString(P_UserCode, value); } 
		}

		/// <summary>
		/// UserName
		/// </summary>
		public string UserName {
			// Stored apart from UserID and UserCode, with no check that the name belongs to that
			// user.
			get { return (this as VALRELIO.Runtime.DataObject.Entity.IEntity).GetString(P_UserName); } 
			set { (this as VALRELIO.Runtime.DataObject.Entity.IEntity).SetString(P_UserName, value); } 
		}

		/// <summary>
		/// LangID
		/// </summary>
		public int LangID {
			// Read through GetInteger; no range is enforced, so any int can be stored as the
			// language.
			get { return (this as VALRELIO.Runtime.DataObject.Entity.IEntity).GetInteger(P_LangID); } 
			set { (this as VALRELIO.Runtime.DataObject.Entity.IEntity).SetInteger(P_LangID, value); } 
		}

		/// <summary>
		/// DeptID
		/// </summary>
		public string DeptID {
			// A plain string ID rather than a Dept entity, so setting it does not look up or
			// change DeptName.
			get { return (this as VALRELIO.Runtime.DataObject.Entity.IEntity).GetString(P_DeptID); } 
			set { (this as VALRELIO.Runtime.DataObject.Entity.IEntity).SetString(P_DeptID, value); } 
		}

		/// <summary>
		/// DeptName
		/// </summary>
		public string DeptName {
			// Uses the same key text as SimpleBill.P_DeptName, but each entity keeps its own
			// stored value.
			get { return (this as VALRELIO.Runtime.DataObject.Entity.IEntity).GetString(P_DeptName); } 
			set { (this as VALRELIO.Runtime.DataObject.Entity.IEntity).SetString(P_DeptName, value); } 
		}
		#endregion
	}	
}
