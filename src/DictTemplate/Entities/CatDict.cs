/*
 * Declares the DictTemplate-level categorized dictionary entity on CatDictBase, re-declaring the
 * metadata name, key and Category with new so code typed as CatDict sees DictTemplate types over
 * the same property names.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.DataObject.Extensions;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.AppFrame.Entities;
namespace VALRELIO.AppFrame.DictTemplate.Entities
{
	/// <summary>
	/// VALRELIO.AppFrame.DictTemplate.CatDict的Entity。
	/// </summary>
	[Serializable, Business(METADATA_NAME, MetadataRuntimeType.Base), VALRELIO.Runtime.Core.Loaders.Version("1.0.0.0"), Generated]
	public abstract class CatDict : VALRELIO.AppFrame.Entities.CatDictBase
	{
		#region 属性名字定义
				/// <summary>
		/// 分类
		/// </summary>
		public new const string P_Category = "Category";
		#endregion

		/// <summary>
		/// Hides the base constant; the parameterless constructor passes this name up, so a CatDict
		/// built without arguments carries the DictTemplate name.
		/// </summary>
		public new const string METADATA_NAME = "VALRELIO.AppFrame.DictTemplate.CatDict";
		
		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="typeName"></param>
		public CatDict(string typeName) : base(typeName) { }
		/// <summary>
		/// 构造函数
		/// </summary>
		public CatDict() : base(METADATA_NAME) { }
		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected CatDict(SerializationInfo info, StreamingContext context) : base(info, context) { }
		/// <summary>
		/// 实体对象当前的主键
		/// </summary>
		public new LongKey EntityKey
		{
			get
			{
				LongKey vKey = new LongKey(GetTypeName());
				vKey.Value = this.ID;
				return vKey;
			}
		}
		/// <summary>
		/// 分类
		/// </summary>
		public new CatDictCategory Category
		{
			// Reads the same Category slot as CatDictBase but casts it to CatDictCategory, so a
			// stored category of any other CatDictCategoryBase subtype throws InvalidCastException
			// here.
			get { return (CatDictCategory)this.GetEntity(P_Category); }
			set { this.SetEntity<CatDictCategory>(P_Category, value); }
		}
	}
}
