/*
 * Defines the bill state enumeration as a VALRELIOEnum with five static items, each created with a
 * name and a string value under METADATA_NAME. Lookups by name, lookups by value and the list of
 * all items all go through EnumFactory or the base with that same metadata name. Each result is
 * cast to BillState with as, so a type mismatch yields null rather than an exception.
 */
namespace VALRELIO.AppFrame.Entities
{
    using System;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Web.UI.WebControls;
    using VALRELIO.Runtime;
    using VALRELIO.Runtime.Core.Loaders;
    using VALRELIO.Runtime.DataObject;
    using VALRELIO.Runtime.DataObject.Collections;
    using VALRELIO.Runtime.DataObject.Entity;
    using VALRELIO.Runtime.DataObject.Enums;
    using VALRELIO.Runtime.DataObject.Extensions;
    using VALRELIO.Runtime.DataObject.Predicates;
    using VALRELIO.Runtime.DataObject.Predicates.Operands;
    
    
    /// <summary>
    /// 单据状态
    /// </summary>
    [Serializable()]
    [Generated()]
    [Version("1.0.0.0")]
    [Business("VALRELIO.AppFrame.BillState", MetadataRuntimeType.Enumeration)]
    public class BillState : VALRELIOEnum
    {
        public new const string METADATA_NAME = "VALRELIO.AppFrame.BillState";

        /// <summary>
        /// Private, so no other code can use it to create items from a name and a value.
        /// </summary>
        private BillState(string name, string value) : 
                base(METADATA_NAME, name, value, false)
        {
        }
        
        protected BillState(SerializationInfo info, StreamingContext context) : 
                base(info, context)
        {
        }
        
        public new static BillState[] GetEnumItems()
        {
            // ToArray with typeof(BillState) builds a typed array; if the result is not a
            // BillState[], the as cast returns null.
            return VALRELIOEnum.InnerGetEnumItems(METADATA_NAME).ToArray(typeof(BillState)) as BillState[];
        }
        
        /// <summary>
        /// Looks up by item name, such as "Approving", while ValueOf and the string conversion look
        /// up by value, such as "2".
        /// </summary>
        public new static BillState Parser(string name)
        {
            return EnumFactory.Parse(METADATA_NAME, name) as BillState;
        }
        
        public new static BillState ValueOf(string value)
        {
            return EnumFactory.ValueOf(METADATA_NAME, value) as BillState;
        }
        
        public static explicit operator BillState(string value)
        {
            return EnumFactory.ValueOf(METADATA_NAME, value) as BillState;
        }
        
        /// <summary>
        /// Returns e.Value; a null e throws NullReferenceException.
        /// </summary>
        public static explicit operator string(BillState e)
        {
            return e.Value;
        }
        
        /// <summary>
        /// 未提交
        /// </summary>
        public static readonly BillState NotSubmitted = new BillState("NotSubmitted", "0");
        
        /// <summary>
        /// 已提交
        /// </summary>
        public static readonly BillState Submitted = new BillState("Submitted", "1");
        
        /// <summary>
        /// 审核中
        /// </summary>
        public static readonly BillState Approving = new BillState("Approving", "2");
        
        /// <summary>
        /// 审核通过
        /// </summary>
        public static readonly BillState ApprovePass = new BillState("ApprovePass", "3");
        
        /// <summary>
        /// 审核不通过
        /// </summary>
        public static readonly BillState ApproveNotPass = new BillState("ApproveNotPass", "4");
    }
}
