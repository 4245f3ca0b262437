/*
 * Implements the bill lifecycle hooks: Submit and the approval methods load a bill by ID, set its
 * BillState and save it through the SaveChanges override. That override stamps the last-update
 * time and user from the session and saves. Then, if the attachment link property was among the
 * changed properties, it recounts the attachments in the linked table and saves HasAttach in a
 * second save. InsertBill checks the bill code and sets HasAttach before inserting when
 * attachments already exist under the bill's ID.
 */
using System;
using System.Linq;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.Metadata.Engine;
using VALRELIO.Runtime.Metadata.Model.Entity;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Org.Entities;
using VALRELIO.Runtime.Common.Context;
using VALRELIO.AppFrame.Entities;
using VALRELIO.AppFrame.Utils;
using VALRELIO.Runtime.Biz.Query;



namespace VALRELIO.AppFrame.Services
{
	/// <summary>
	/// 单据服务基类--实现了单据状态的更新，最终修改人，最终时间.
    /// </summary>
    [Business(BillService<Bill>.METADATA_NAME, MetadataRuntimeType.Service)]
    public abstract class BillService<TEntity> : AbstractBillService<TEntity>
        where TEntity : Bill
    {

        /// <summary>
        /// 修改单据状态.
        /// </summary>
        /// <param name="bill"></param>
        /// <param name="state"></param>
        private void ChangeState(Bill bill, BillState state)
        {
            // When GetEntity returns null, nothing is saved, so Submit and BeginApprove on an
            // unknown ID do nothing.
            if (bill != null)
            {
                bill.State = state;
                // Saving goes through the SaveChanges override, so a state change also refreshes
                // the last-update fields and possibly HasAttach.
                SaveChanges(bill as TEntity);
            }
        }


        /// <summary>
        /// 确定最后修改人、最后修改时间。
        /// </summary>
        /// <param name="entity"></param>
        private void SetLastUpdate(TEntity entity)
        {
            Bill bill = entity;
            // The time is set even without a session context, so every save through SaveChanges
            // updates the timestamp.
            bill.LastUpdateTime = DateTime.Now;
            if (DataContextManager.SessionContext != null)
            {
                User uinfo = new User();
                long userid = 0;
                // A non-numeric UserID, such as "abc", skips the assignment and leaves UserId at
                // whatever a new User holds; the save still goes ahead.
                if (long.TryParse(DataContextManager.SessionContext.UserID, out userid))
                {
                    uinfo.UserId = userid;
                }
                // Only the ID is set on this User; the display name goes into LastUpdateUserName
                // separately.
                bill.LastUpdateUser = uinfo;
                bill.LastUpdateUserName = DataContextManager.SessionContext.UserName;
            }

        }

        #region [ Implement AbstractBillBill ]

        [Generated]
        protected override void Submit(System.Int64 id)
        {
            // BillState.Submitted is applied through ChangeState, which skips a null bill.
            Bill bill = base.GetEntity(id);
            ChangeState(bill, BillState.Submitted);
        }


        [Generated]
        protected override void BeginApprove(System.Int64 id)
        {
            Bill bill = base.GetEntity(id);
            // BillState.Approving is applied through ChangeState, which skips a null bill.
            ChangeState(bill, BillState.Approving);
        }

        [Generated]
        protected override void EndApprove(System.Int64 id, System.Boolean pass)
        {
            Bill bill = base.GetEntity(id);
            // A pass of true gives ApprovePass and false gives ApproveNotPass. The state is set
            // directly here rather than through ChangeState.
            bill.State = pass ? BillState.ApprovePass : BillState.ApproveNotPass;
            this.SaveChanges(bill as TEntity);

        }

        [Generated]
        protected override void EndApprovePass(System.Int64 id)
        {
            Bill bill = base.GetEntity(id);
            // This sets ApprovePass directly and saves through the SaveChanges override.
            bill.State = BillState.ApprovePass;
            this.SaveChanges(bill as TEntity);

        }

        [Generated]
        protected override void EndApproveNoPass(System.Int64 id)
        {
            Bill bill = base.GetEntity(id);
            // This sets ApproveNotPass directly and saves through the SaveChanges override.
            bill.State = BillState.ApproveNotPass;
            this.SaveChanges(bill as TEntity);

        }


        [Generated]
        protected override System.String GetBillCode(System.String bizComponent, System.String inputData, System.Boolean bSave, System.Int32 index)
        {
            // Returns an empty string whatever the arguments are.
            return string.Empty;
        }

        [Generated]
        protected override int SaveChanges(TEntity entity)
        {
            // This is read before SetLastUpdate and the first save, so the check below tests the
            // caller's edits.
            string[] modifiedProperties = entity.GetChangeSummary().ChangedProperties;

            this.SetLastUpdate(entity);
            // The first save stores the state and last-update fields; its result is returned
            // unless an attachment recount saves again.
            int result = base.SaveChanges(entity); //更新状态信息
            IEntityInfo entityInfo = MetadataEngineFactory.Engine.TryGetObject<IEntityInfo>(entity.GetTypeName());
            
            IPropertyInfo[] propertyInfos = entityInfo.GetAllProperties();
            string attachtable = string.Empty;
            string entityName=string.Empty;
            //根据实体获得：相对应的附件实体
            IPropertyInfo property = Utils.Attach.GetEntityAttachmentLinkPropertyName(entityInfo, propertyInfos,ref entityName,ref attachtable);
            // Attachments are recounted only when the caller changed the link property itself;
            // other edits leave HasAttach as it was.
            if (property != null && modifiedProperties.Contains(property.Name))
            {
                bool? hasAttach=null;
                // hasAttach stays null when either name is empty, which skips the second save.
                if (attachtable != string.Empty && entityName != string.Empty)
                {
                    // Any count of one or more counts as having attachments; for example, 2 rows
                    // give true and 0 rows give false.
                    hasAttach = AttachSqlUtils.SelectAttachListCount(attachtable, entityName, entity.ID,"default") > 0;
                }
                if (hasAttach != null)
                {
                    entity.HasAttach = (bool)hasAttach;

                    // A second save stores HasAttach, and its return value replaces the first
                    // save's result.
                    result = base.SaveChanges(entity);
                }

            }
            return result;
        }

        /// <summary>
        /// 按附件关联属性统计附件数，判断单据是否已有附件；取不到附件表时返回null
        /// </summary>
        private bool? HasAttachment(ref TEntity entity, bool flag, IPropertyInfo linkProperty)
        {
            // Only the single linkProperty is searched, so the table and entity names come from
            // that property alone.
            IEntityInfo entityInfo = MetadataEngineFactory.Engine.TryGetObject<IEntityInfo>(entity.GetTypeName());
            string attachtable = string.Empty;
            string entityName = string.Empty;
            Utils.Attach.GetEntityAttachmentLinkPropertyName(entityInfo, new IPropertyInfo[] { linkProperty }, ref entityName, ref attachtable);
            // Null tells InsertBill that no attachment table is known, so it does not touch
            // HasAttach.
            if (attachtable == string.Empty || entityName == string.Empty)
            {
                return null;
            }
            // This counts with the same "default" argument as SaveChanges and uses the ID the
            // entity holds at the time of the call.
            return AttachSqlUtils.SelectAttachListCount(attachtable, entityName, entity.ID, "default") > 0;
        }

        [Generated]
        protected override long InsertBill(TEntity entity)
        {
            // The bill code check runs before any attachment lookup or insert.
            this.CheckBillCode(entity);
            IEntityInfo entityInfo = MetadataEngineFactory.Engine.TryGetObject<IEntityInfo>(entity.GetTypeName());

            IPropertyInfo[] properties = entityInfo.GetAllProperties();
            // This overload returns only the link property; HasAttachment resolves the table and
            // entity names again.
            IPropertyInfo property = Utils.Attach.GetEntityAttachmentLinkPropertyName(entityInfo, properties);
            if (property != null)
            {
                // Only a true result changes HasAttach; false or null leaves whatever value the
                // caller set.
                bool? hasAttach = HasAttachment(ref entity, false,property);
                if (hasAttach != null)
                {
                    if ((bool)hasAttach)
                    {
                        entity.HasAttach = true;
                    }
                }
            }
            // The insert happens after HasAttach is settled, so the flag is written with the new
            // row.
            return base.InsertEntity(entity);

        }

                #endregion


		#region [ Costructor ]

        protected BillService(string entityName)
            : base(entityName)
        {
        }

        #endregion
    }
}
