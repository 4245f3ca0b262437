/*
 * Imports a flat list of tree entities by working out each node's parent and sibling order from
 * its dotted FullCode and its Code, then inserting the nodes top-down through the entity's tree
 * service. Execute reads the entity name from the import context, resolves the service and hands
 * the list to SetTreeNode. SetTreeNode inserts the roots first, then scans the list again and
 * again for children whose parent is already inserted. A dictionary created per import carries the
 * shared state: it maps a node's key to its new database ID and the next OrderNo for its children.
 * Each insert attempt records a pass or an error in the HandleResult.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.AppFrame.Entities;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.Biz.Service.Tree;
using VALRELIO.AppFrame.Common;
using System.Collections;
using VALRELIO.Runtime.Biz;
using VALRELIO.Org.Biz;
using VALRELIO.Org.Entities;
using VALRELIO.AppFrame.Biz.Aop;
using VALRELIO.Runtime.DataService;
using VALRELIO.Runtime.DataObject.Query;
using VALRELIO.Runtime.DataObject;
using VALRELIO.Runtime.Common.Logging;

namespace VALRELIO.AppFrame.Biz.ImportExport {
    /// <summary>
    /// Keeps no per-import state in fields; the node dictionary lives only for one SetTreeNode
    /// call.
    /// </summary>
    class TreeImportHandler : IImportHandler {
        /// <summary>
        /// Static and shared by all instances; here it only brackets the insert phase with begin
        /// and end trace entries.
        /// </summary>
        private static IGTPLog logger = VALRELIOLogManager.GetLogger<TreeImportHandler>();

        #region IImportHandler 成员

        /// <summary>
        /// Returns results even when some rows failed, because per-row insert failures are recorded
        /// rather than thrown. Only bad context values, an unknown entity or an unexpected error
        /// during the tree walk raise ExcelOperateException.
        /// </summary>
        public VALRELIO.AppFrame.Common.HandleResult Execute(System.Collections.Generic.IList<VALRELIO.Runtime.DataObject.Entity.IEntity> entityList, VALRELIO.AppFrame.Common.ImportContext context) {
            HandleResult results = new HandleResult();

            string entityName = "";
            string repeatPropName = "";
            // Any exception while reading either context value, such as ToString on a null value,
            // is reported as ERROR_FORMAT_XMLNODE and the original cause is dropped.
            try {
                entityName = context["entityName"].ToString();
                repeatPropName = context["repeat"].ToString();
            } catch {
                throw new ExcelOperateException(ErrorCode.ERROR_FORMAT_XMLNODE);
            }
            //获得服务
            IService service = GetServiceByEntity(entityName);
            List<IEntity> dataList = entityList as List<IEntity>;
            SetTreeNode(dataList, service, results);
            return results;
        }
        private int SetRootNode(List<IEntity> DataList, IService service, HandleResult results, Dictionary<string, TreeNodeData> tempKey) {
            int MaxLevel = 0;
            for (int i = 0; i < DataList.Count; i++) {
                int level = ImportUtils.GetFullCodeLength(DataList[i]["FullCode"].ToString());
                //获取最高树级，以便于后面循环时减少数据的调取
                if (level > MaxLevel) {
                    MaxLevel = level;
                }
                if (!DataList[i]["FullCode"].ToString().Contains(".")) {
                    DataList[i]["PID"] = 0;
                    DataList[i]["OrderNo"] = 1;
                    bool isContains = tempKey.ContainsKey(DataList[i]["FullCode"].ToString());
                    if (!isContains) {
                        object result = InsertEntitiesToDataBase(DataList[i], service, results);
                        if (result != null) {
                            TreeNodeData rootTN = new TreeNodeData();
                            rootTN.PID = result;
                            tempKey.Add(DataList[i]["FullCode"].ToString(), rootTN);
                        }
                    }
                }
            }
            return MaxLevel;
        }
        private void SetChildNodes(List<IEntity> DataList, IService service, HandleResult results, Dictionary<string, TreeNodeData> tempKey, int maxLevel) {
            for (int level = 0; level < maxLevel - 1; level++) {
                for (int i = 0; i < DataList.Count; i++) {
                    int childLevel = ImportUtils.GetFullCodeLength(DataList[i]["FullCode"].ToString());
                    if (childLevel == (level + 2)) {
                        bool isContains = tempKey.ContainsKey(DataList[i]["FullCode"].ToString());
                        if (!isContains) {
                            string parentNodeKey = ImportUtils.GetFullCodeByLenth(childLevel - 1, DataList[i]["FullCode"].ToString());
                            DataList[i]["PID"] = tempKey[parentNodeKey].PID;
                            DataList[i]["OrderNo"] = tempKey[parentNodeKey].Order;
                            object result = InsertEntitiesToDataBase(DataList[i], service, results);
                            if (result != null) {
                                tempKey[parentNodeKey].Order += 1;
                                TreeNodeData childTN = new TreeNodeData();
                                childTN.PID = result;
                                tempKey.Add(DataList[i]["FullCode"].ToString(), childTN);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Roots must be inserted before children, because SetChildNodes only inserts a node whose
        /// parent key is already in tempKey.
        /// </summary>
        private void SetTreeNode(List<IEntity> DataList, IService service, HandleResult results) {
            // Roots are keyed by their raw FullCode and children by FullCode with the dots
            // removed. For a root whose Code has no dots the two forms are equal, which is how its
            // children find it.
            Dictionary<string, TreeNodeData> tempKey = new Dictionary<string, TreeNodeData>();
            // Insert failures are caught per row in InsertEntitiesToDataBase, so this catch only
            // sees other errors, such as a null Code or FullCode. Those become
            // ERROR_DATA_TRANSFER, and the end trace entry is not written.
            try {
                long transacId = logger.BeginWriteTraceLog(LogLevel.INFO, "开始插入树形数据");
                SetRootNodes(DataList, tempKey, service, results);
                SetChildNodes(DataList, tempKey, service, results, 0);
                logger.EndWriteTraceLog(transacId, LogLevel.INFO, "结束插入树形数据");
            } catch {
                throw new ExcelOperateException(ErrorCode.ERROR_DATA_TRANSFER);
            }
        }

        /// <summary>
        /// A node is a root when its FullCode equals its Code. Roots get PID 0 and OrderNo 1, 2, 3…
        /// in list order. The counter advances only on a successful insert, so a failed root leaves
        /// no gap. A duplicate FullCode is skipped after the first success. A failed root is not
        /// recorded, so a later duplicate is tried again.
        /// </summary>
        private void SetRootNodes(List<IEntity> DataList, Dictionary<string, TreeNodeData> tempKey, IService service, HandleResult results) {
            int Order = 1;
            foreach (IEntity data in DataList) {
                //判读该树节点是否存在于上级树中
                string FullCode = data["FullCode"].ToString();
                string Code = data["Code"].ToString();
                if (FullCode == Code && !tempKey.ContainsKey(FullCode)) {//若相等，则该节点为根节点
                    data["PID"] = 0;
                    data["OrderNo"] = Order;
                    object result = InsertEntitiesToDataBase(data, service, results);
                    if (result != null) {
                        Order++;
                        TreeNodeData rootTN = new TreeNodeData();
                        rootTN.PID = result;
                        tempKey.Add(FullCode, rootTN);
                    }
                }
            }
        }

        /// <summary>
        /// Each pass inserts every unhandled node whose parent entry is present and not null, then
        /// starts another pass if it inserted anything. count holds only the current pass's
        /// successes. Because tempKey is updated at once, a child listed after its parent can go in
        /// during the same pass.
        /// </summary>
        private void SetChildNodes(List<IEntity> DataList, Dictionary<string, TreeNodeData> tempKey, IService service, HandleResult results, int count) {
            string Code, fullcode;
            int CodeLen, fullcodeLen;
            foreach (IEntity data in DataList) {
                Code = data["Code"].ToString();
                fullcode = data["FullCode"].ToString();

                // With the dots removed, the key is the concatenated codes along the path.
                // Example: FullCode "01.02.03" with Code "03" gives the key "010203" and the
                // parent key "0102", which is the key stored for "01.02".
                fullcode = fullcode.Replace(".", string.Empty);
                CodeLen = Code.Length;
                fullcodeLen = fullcode.Length;

                // Skips nodes already inserted, nodes that failed (stored as null) and roots that
                // were inserted under a dotless FullCode.
                if (!tempKey.ContainsKey(fullcode)) {
                    // Drops the node's own Code length from the end. This throws
                    // ArgumentOutOfRangeException if Code is longer than the dot-stripped
                    // FullCode, and SetTreeNode turns that into ERROR_DATA_TRANSFER.
                    string parentcode = fullcode.Substring(0, fullcodeLen - CodeLen);
                    parentcode = parentcode.Replace(".", string.Empty);

                    // A node whose parent is absent or failed waits for a later pass. If the
                    // parent never succeeds, the node is never attempted and gets no result row.
                    if (tempKey.ContainsKey(parentcode) && tempKey[parentcode] != null) {
                        // The child takes the parent's current Order as its OrderNo. The counter
                        // advances only after a successful insert, so siblings are numbered 1, 2,
                        // 3… in the order they succeed.
                        data["OrderNo"] = tempKey[parentcode].Order;
                        data["PID"] = tempKey[parentcode].PID;
                        object result = InsertEntitiesToDataBase(data, service, results);
                        // On failure the key is stored with null. This blocks the node's
                        // descendants, which need a non-null parent entry, and because count is
                        // not raised the failure alone does not trigger another pass.
                        if (result != null) {
                            count++;
                            TreeNodeData childTN = new TreeNodeData();
                            childTN.PID = result;
                            tempKey[parentcode].Order += 1;
                            tempKey.Add(fullcode, childTN);
                        } else {
                            tempKey.Add(fullcode, null);//插入失败的节点不再重试
                        }
                    }
                }
            }
            // Recursion stops after a pass with no successful insert. Each new pass starts its
            // count at 0.
            if (count > 0)
                SetChildNodes(DataList, tempKey, service, results, 0);
        }

        /// <summary>
        /// 确认树节点信息，并插入树节点
        /// </summary>
        /// <param name="service">业务服务</param>
        /// <param name="PID">父亲节点ID</param>
        /// <param name="level">树级</param>
        /// <param name="entityList">数据源</param>
        /// <param name="fullCode">父节点的FullCode</param>
        /// <param name="orderNO">基础OrderNo</param>
        private void SetTreeNode(IService service, HandleResult results, object PID, int level, IList<IEntity> entityList, string fullCode, int orderNO) {
            List<IEntity> entityTreeList = (List<IEntity>)entityList;
            foreach (IEntity node in entityTreeList) {
                string childFullCode = node["FullCode"].ToString();
                int nodeLevel = ImportUtils.GetFullCodeLength(childFullCode);
                if (childFullCode.Contains(fullCode + ".") && nodeLevel == level + 1) {
                    node["OrderNo"] = 1;
                    node["PID"] = PID;
                    object newPID = InsertEntitiesToDataBase(node, service, results);
                    //判断是否具有子节点
                    bool isHasChild = entityTreeList.Exists(x => (x["FullCode"].ToString()).Contains(childFullCode + "."));
                    List<IEntity> childList = new List<IEntity>();
                    if (isHasChild) {
                        childList = entityTreeList.FindAll(x => (x["FullCode"].ToString()).Contains(childFullCode + "."));
                        if (childList.Count > 0) {
                            SetTreeNode(service, results, newPID, nodeLevel, childList, childFullCode, 1);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the new ID, or null if the ITreeService cast or the insert threw. Callers also
        /// treat a null ID from InsertEntity as a failure. Each call adds one RowErrorInfos entry,
        /// empty on success. So the entries follow insertion order (roots first, then children pass
        /// by pass), not the order of the source list.
        /// </summary>
        private object InsertEntitiesToDataBase(IEntity entity, IService service, HandleResult results) {
            object newID = null;
            try {
                newID = ((ITreeService)service).InsertEntity(entity);
                results.AddPassCount();
                results.RowErrorInfos.Add(string.Empty);
                results.AddErrorCodes(string.Empty);
            } catch (Exception error) {
                results.AddErrorCount();
                results.RowErrorInfos.Add(error.Message);
                // Uses the inner exception's message for the error code when there is one, and the
                // outer message otherwise.
                results.AddErrorCodes(error.InnerException != null ? error.InnerException.Message : error.Message);
            }
            return newID;
        }


        /// <summary>
        /// Raises CANNOT_FOUND_ENTITY both for an empty name and for a name the factory cannot
        /// resolve, so the error code does not tell the two apart.
        /// </summary>
        private IService GetServiceByEntity(string entityName) {
            if (String.IsNullOrEmpty(entityName)) {
                throw new ExcelOperateException(ErrorCode.CANNOT_FOUND_ENTITY);
            }
            IService iService = VALRELIO.Runtime.Biz.Service.ServiceFactory.GetService(entityName);
            if (iService == null) {
                throw new ExcelOperateException(ErrorCode.CANNOT_FOUND_ENTITY);
            }
            return iService;
        }

        #endregion
    }
}
