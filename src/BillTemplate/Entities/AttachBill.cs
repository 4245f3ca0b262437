/*
 * Attachment record built on BillBase that keeps six fields: whether the file is present, the
 * file's numeric ID, its name, view and edit identifiers, and a display name. Every property is a
 * thin wrapper that reads or writes the entity's field store through IEntity's typed accessors,
 * using the matching P_ constant as the key, so each constant must equal the field name declared
 * in the metadata registered as METADATA_NAME. The parameterless constructor binds the instance to
 * that metadata name, the typeName overload lets a subclass bind its own, and the
 * SerializationInfo overload restores state during deserialization.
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
    /// 附件
    /// </summary>
    [Generated]
    [Version("1.0.0.0")]
    [Business(AttachBill.METADATA_NAME,MetadataRuntimeType.Generated)]
    [Serializable]
    public abstract class AttachBill : BillBase
    {
        #region Constant Fields

		/// <summary>
        /// 标识元数据类型-应用类型名-FileExist
        /// </summary>
        public const string P_FileExist = "FileExist";
		/// <summary>
        /// 标识元数据类型-应用类型名-FileID
        /// </summary>
        public const string P_FileID = "FileID";
		/// <summary>
        /// 标识元数据类型-应用类型名-Name
        /// </summary>
        public const string P_Name = "Name";
		/// <summary>
        /// 标识元数据类型-应用类型名-ViewGuid
        /// </summary>
        public const string P_ViewGuid = "ViewGuid";
		/// <summary>
        /// 标识元数据类型-应用类型名-EditGuid
        /// </summary>
        public const string P_EditGuid = "EditGuid";
		/// <summary>
        /// 标识元数据类型-应用类型名-DisplayName
        /// </summary>
        public const string P_DisplayName = "DisplayName";
		/// <summary>
        /// 业务元数据名
        /// </summary>
		public const string METADATA_NAME = "VALRELIO.AppFrame.BillTemplate.AttachBill";

        #endregion
        #region Constructors
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="typeName">类型名称</param>
		public AttachBill(string typeName) : base(typeName){}

		/// <summary>
        /// 构造方法
        /// </summary>
		public AttachBill() : base(@"VALRELIO.AppFrame.BillTemplate.AttachBill"){}

		/// <summary>
		/// 构造方法
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected AttachBill(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context){}

		#endregion

		#region 实体标识

		/// <summary>
		/// 实体唯一标识
		/// </summary>
		public VALRELIO.Runtime.DataObject.Entity.LongKey EntityKey
		{
			// Builds a new LongKey on every read, tagged with GetTypeName() and holding the ID
			// inherited from BillBase at that moment, so two reads return separate objects.
			get { 
			   VALRELIO.Runtime.DataObject.Entity.LongKey ek = new VALRELIO.Runtime.DataObject.Entity.LongKey(this.GetTypeName());
			   ek.Value =  this.ID;
			   return ek;}
		}

		#endregion

        /// <summary>
        /// 此属性指示文件是否真的存在于文件服务器中。
        /// </summary>
        public bool FileExist
        {
            get
            {
                // The explicit IEntity cast routes to the interface's typed getter; the setter
                // below uses the same key string, so both directions address the same field.
                return ((IEntity)this).GetBoolean(P_FileExist); 
            }

            set
            {
                ((IEntity)this).SetBoolean(P_FileExist,value);
            }
        }

        /// <summary>
        /// 附件的物理ID
        /// </summary>
        public long FileID
        {
            get
            {
                // FileID is kept as its own long under its own key, separate from the entity's ID
                // inherited from BillBase.
                return ((IEntity)this).GetLong(P_FileID); 
            }

            set
            {
                ((IEntity)this).SetLong(P_FileID,value);
            }
        }

        /// <summary>
        /// 附件名称
        /// </summary>
        public string Name
        {
            get
            {
                return ((IEntity)this).GetString(P_Name); 
            }

            set
            {
                ((IEntity)this).SetString(P_Name,value);
            }
        }

        /// <summary>
        /// 预览ID
        /// </summary>
        public string ViewGuid
        {
            get
            {
                return ((IEntity)this).GetString(P_ViewGuid); 
            }

            set
            {
                ((IEntity)this).SetString(P_ViewGuid,value);
            }
        }

        /// <summary>
        /// 编辑ID
        /// </summary>
        public string EditGuid
        {
            get
            {
                return ((IEntity)this).GetString(P_EditGuid); 
            }

            set
            {
                ((IEntity)this).SetString(P_EditGuid,value);
            }
        }

        /// <summary>
        /// 显示名
        /// </summary>
        public string DisplayName
        {
            get
            {
                // DisplayName and Name live under distinct keys, so setting one never changes the
                // other.
                return ((IEntity)this).GetString(P_DisplayName); 
            }

            set
            {
                ((IEntity)this).SetString(P_DisplayName,value);
            }
        }

	}
}
