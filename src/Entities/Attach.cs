using System;
using System.Text;
using System.ComponentModel;
using VALRELIO.Runtime.DataObject.Entity;
using System.Data.SqlTypes;
using VALRELIO.AppFrame.Common;
using VALRELIO.Runtime.DataObject.Extensions;
using VALRELIO.Runtime.Core.Loaders;
using System.Runtime.Serialization;
namespace VALRELIO.AppFrame.Entities
{
    /// <summary>
    /// 表Attach实体模型类，本类对应于数据库中的Attach表。
    /// </summary>
	[Serializable]
	[Version("1.0.0.0")]
	[Generated]
	[Business(Attach.METADATA_NAME, default(MetadataRuntimeType))]
	public abstract class Attach : BaseEntity
	{
		/// <summary>
		/// 属性“ID”的属性名称常量。
		/// </summary>
		public const String P_ID = "ID";

		/// <summary>
		/// 属性“Name”的属性名称常量。
		/// </summary>
		public const String P_Name = "Name";

		/// <summary>
		/// 属性“FileID”的属性名称常量。
		/// </summary>
		public const String P_FileID = "FileID";

		/// <summary>
		/// 属性“CreateTime”的属性名称常量。
		/// </summary>
		public const String P_CreateTime = "CreateTime";

		/// <summary>
		/// 属性“ViewGuid”的属性名称常量。
		/// </summary>
		public const String P_ViewGuid = "ViewGuid";

		/// <summary>
		/// 属性“EditGuid”的属性名称常量。
		/// </summary>
		public const String P_EditGuid = "EditGuid";

		/// <summary>
		/// 属性“Remark”的属性名称常量。
		/// </summary>
		public const String P_Remark = "Remark";

		/// <summary>
		/// 属性“ShareCount”的属性名称常量。
		/// </summary>
		public const String P_ShareCount = "ShareCount";

		/// <summary>
		/// 属性“FileSize”的属性名称常量。
		/// </summary>
		public const String P_FileSize = "FileSize";

		/// <summary>
		/// 属性“FileExist”的属性名称常量。
		/// </summary>
		public const String P_FileExist = "FileExist";

		/// <summary>
		/// 属性“DisplayName”的属性名称常量。
		/// </summary>
		public const String P_DisplayName = "DisplayName";

		/// <summary>
		/// Attach derives from BaseEntity directly rather than AppFrameBaseEntity, so it declares
		/// its own ID and EntityKey.
		/// </summary>
		public const String METADATA_NAME = "VALRELIO.AppFrame.Attach";

		/// <summary>
		/// 构造方法。
		/// </summary>
		/// <param name="typeName">类型名称。</param>
		public Attach(String typeName) : base(typeName)
		{
		}

		/// <summary>
		/// 构造方法。
		/// </summary>
		public Attach() : base(METADATA_NAME)
		{
		}

		/// <summary>
		/// 构造函数。
		/// </summary>
		/// <param name="info">序列化信息对象。</param>
		/// <param name="context">序列化上下文对象。</param>
		protected Attach(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		/// <summary>
		/// 获取此实体的主键。
		/// </summary>
		public LongKey EntityKey
		{
			get
			{
				// Tagged with the runtime type name, so a subclass built with its own name yields
				// keys carrying that name.
				var entityKey = new LongKey(GetTypeName());
				// A fresh key on each read. Changing its Value does not change ID.
				entityKey.Value = ID;
				return entityKey;
			}
		}
		
		
		/// <summary>
		/// 映射到实体的属性：ID。
		/// </summary>
		public Int64 ID
		{
			get
			{
				// Each P_ constant is the storage key for its field. The getter and setter must
				// use the same one, or reads miss what was written.
				return this.GetLong(P_ID);
			}
			
			set
			{
				this.SetLong(P_ID, value);
			}
		}


		/// <summary>
		/// 映射到实体的属性：Name。
		/// </summary>
		public String Name
		{
			get
			{
				return this.GetString(P_Name);
			}
			
			set
			{
				this.SetString(P_Name, value);
			}
		}


		/// <summary>
		/// 映射到实体的属性：FileID。
		/// </summary>
		public Int64 FileID
		{
			get
			{
				return this.GetLong(P_FileID);
			}
			
			set
			{
				this.SetLong(P_FileID, value);
			}
		}


		/// <summary>
		/// 映射到实体的属性：CreateTime。
		/// </summary>
		public String CreateTime
		{
			get
			{
				// CreateTime is stored as a String. No date parsing or checking happens here, so
				// the format is whatever the caller stored.
				return this.GetString(P_CreateTime);
			}
			
			set
			{
				this.SetString(P_CreateTime, value);
			}
		}


		/// <summary>
		/// 映射到实体的属性：ViewGuid。
		/// </summary>
		public String ViewGuid
		{
			get
			{
				return this.GetString(P_ViewGuid);
			}
			
			set
			{
				this.SetString(P_ViewGuid, value);
			}
		}


		/// <summary>
		/// 映射到实体的属性：EditGuid。
		/// </summary>
		public String EditGuid
		{
			get
			{
				return this.GetString(P_EditGuid);
			}
			
			set
			{
				this.SetString(P_EditGuid, value);
			}
		}


		/// <summary>
		/// 映射到实体的属性：Remark。
		/// </summary>
		public String Remark
		{
			get
			{
				return this.GetString(P_Remark);
			}
			
			set
			{
				this.SetString(P_Remark, value);
			}
		}


		/// <summary>
		/// 映射到实体的属性：ShareCount。
		/// </summary>
		public Int32 ShareCount
		{
			get
			{
				// Stored as Int32 through GetInteger. Counts beyond Int32 range cannot be held.
				return this.GetInteger(P_ShareCount);
			}
			
			set
			{
				this.SetInteger(P_ShareCount, value);
			}
		}


		/// <summary>
		/// 映射到实体的属性：FileSize。
		/// </summary>
		public String FileSize
		{
			get
			{
				// FileSize is a String, not a number. Parse it before comparing or adding sizes.
				return this.GetString(P_FileSize);
			}
			
			set
			{
				this.SetString(P_FileSize, value);
			}
		}


		/// <summary>
		/// 映射到实体的属性：FileExist。
		/// </summary>
		public Boolean FileExist
		{
			get
			{
				// Read through GetBoolean, independent of FileID or FileSize.
				return this.GetBoolean(P_FileExist);
			}
			
			set
			{
				this.SetBoolean(P_FileExist, value);
			}
		}


		/// <summary>
		/// 映射到实体的属性：DisplayName。
		/// </summary>
		public String DisplayName
		{
			get
			{
				return this.GetString(P_DisplayName);
			}
			
			set
			{
				this.SetString(P_DisplayName, value);
			}
		}
	}
}
