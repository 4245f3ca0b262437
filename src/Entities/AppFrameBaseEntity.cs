/*
 * Abstract base for entities identified by a 64-bit ID. The ID is held in BaseEntity's
 * named-property storage rather than in a field. The parameterless constructor registers the
 * entity under METADATA_NAME, and subclasses pass their own type name instead. EntityKey pairs the
 * runtime type name with the current ID.
 */
using System;
using VALRELIO.AppFrame.Common;
using VALRELIO.Runtime.DataObject.Entity;
using System.Data.SqlTypes;
using VALRELIO.Runtime.DataObject.Extensions;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.Metadata.Core;
using System.Runtime.Serialization;
namespace VALRELIO.AppFrame.Entities
{
    /// <summary>
    /// 类型AppFrameBaseEntity的实体模型基类，所有具有标识属性的模型均需从此继承。
    /// </summary>
	[Serializable]
	[Version("1.0.0.0")]
	[Generated]
	[Business(AppFrameBaseEntity.METADATA_NAME, default(MetadataRuntimeType))]
	public abstract class AppFrameBaseEntity : BaseEntity
	{
		/// <summary>
		/// 属性“ID”的属性名称常量。
		/// </summary>
		public const String P_ID = "ID";

		/// <summary>
		/// Type name passed to BaseEntity by the parameterless constructor and used in the Business
		/// attribute.
		/// </summary>
		public const String METADATA_NAME = "VALRELIO.AppFrame.AppFrameBaseEntity";

		/// <summary>
        /// 标识属性，默认的编码属性为ID。具有编码属性的模型可以参加树的基类。
		/// </summary>
		public Int64 ID
		{
			get
			{
				// Reads the value stored under the property name "ID", so the ID and P_ID must
				// stay in step.
				return this.GetLong(P_ID);
			}
			set
			{
				// Writes under the same "ID" name that the getter reads.
				this.SetLong(P_ID, value);
			}
		}

		/// <summary>
		/// 构造方法。
		/// </summary>
		/// <param name="typeName">类型名称。</param>
		public AppFrameBaseEntity(String typeName) : base(typeName)
		{
		}

		/// <summary>
		/// 构造方法。
		/// </summary>
		public AppFrameBaseEntity() : base(METADATA_NAME)
		{
		}

		/// <summary>
		/// 构造函数。
		/// </summary>
		/// <param name="info">序列化信息对象。</param>
		/// <param name="context">序列化上下文对象。</param>
		protected AppFrameBaseEntity(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		/// <summary>
		/// 获取此实体的主键。
		/// </summary>
		public LongKey EntityKey
		{
			get
			{
				// Builds a new key on every read. A key taken before ID changes keeps the old
				// value; for example, a key read at ID 42 still holds 42 after ID is set to 43.
				var entityKey = new LongKey(GetTypeName());
				entityKey.Value = ID;
				return entityKey;
			}
		}
	}
}
