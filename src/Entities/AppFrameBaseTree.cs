/*
 * Abstract tree entity base that adds a metadata name and a 64-bit primary key on top of BaseTree.
 * Like AppFrameBaseEntity, the parameterless constructor registers under METADATA_NAME and
 * subclasses supply their own type name.
 */
using System;
using VALRELIO.Runtime.DataObject.Entity;
using System.Data.SqlTypes;
using VALRELIO.Runtime.Core.Loaders;
using System.Runtime.Serialization;
namespace VALRELIO.AppFrame.Entities
{
    /// <summary>
    /// 视图AppFrameBaseTree实体模型类，本类是个树结构。
    /// </summary>
	[Serializable]
	[Version("1.0.0.0")]
	[Generated]
	[Business(AppFrameBaseTree.METADATA_NAME, default(MetadataRuntimeType))]
	public abstract class AppFrameBaseTree : BaseTree
	{
		/// <summary>
		/// Default type name given to BaseTree by the parameterless constructor.
		/// </summary>
		public const String METADATA_NAME = "VALRELIO.AppFrame.AppFrameBaseTree";


		/// <summary>
		/// AppFrameBaseTree构造方法。
		/// </summary>
		/// <param name="typeName">实体类型名称。</param>
		public AppFrameBaseTree(String typeName) : base(typeName)
		{
		}
		
		/// <summary>
		/// AppFrameBaseTree构造方法。
		/// </summary>
		public AppFrameBaseTree() : base(METADATA_NAME)
		{
		}

		/// <summary>
		/// 构造函数。
		/// </summary>
		/// <param name="info">序列化信息对象。</param>
		/// <param name="context">序列化上下文对象。</param>
		protected AppFrameBaseTree(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
		
		/// <summary>
		/// 获取此实体的主键。
		/// </summary>
		public LongKey EntityKey
		{
			get
			{
				var entityKey = new LongKey(GetTypeName());
				// Takes the ID from BaseTree. A fresh key is built on each read, so it reflects
				// the ID at that moment only.
				entityKey.Value = base.ID;
				return entityKey;
			}
		}
	}
}
