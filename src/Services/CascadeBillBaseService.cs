/*
 * Implements cascade deletion and child lookup for bills linked to a parent through a PID column.
 * DeleteBillNodeByKey fetches the direct children with GetChildID, deletes each one, and deletes
 * the parent only when every child delete succeeded.
 */
using System;
using System.Collections.Generic;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.AppFrame.Entities;
using VALRELIO.Runtime.Biz.Query;
using System.Linq;

namespace VALRELIO.AppFrame.Services
{
    [Business(CascadeBillBaseService<CascadeBillBase>.METADATA_NAME, MetadataRuntimeType.Service)]
    public abstract class CascadeBillBaseService<TEntity> : AbstractCascadeBillBaseService<TEntity>
        where TEntity : CascadeBillBase
    {
        #region [ Implement CascadeBillBase ]


        [Generated]
        protected override int DeleteBillNodeByKey(System.Int64 key)
        {
            // Only direct children are removed, because grandchildren are never fetched.
            var children = GetChildID(key);
            // Result 1 means no child delete has failed so far.
            int result = 1;
            foreach (var entity in children)
            {
                // A failed child delete sets result to 0, but the loop goes on. For example, with
                // children 5, 6 and 7 where 6 fails, 5 and 7 are deleted and the parent is kept.
                if (this.DeleteEntity(entity.ID) == 0)
                {
                    result = 0;
                }
            }
            if (result == 1)
            {
                // The parent's own delete result becomes the return value.
                result = this.DeleteEntity(key);
            }
            return result;
        }


        protected override TEntity[] GetChildID(System.Int64 PID)
        {
            Criteria cri = new Criteria();
            // Matches rows whose PID column equals the given key; when none match, an empty array
            // is returned.
            Filter filter = Filter.Equal("PID", PID);
            cri.SetFilter(filter);
            IList<TEntity> ls = base.GetEntityList(cri);
            return ls.ToArray();
        }
        #endregion



		#region [ Costructor ]

        protected CascadeBillBaseService(string entityName)
            : base(entityName)
        {
            
        }

        #endregion
    }
}
