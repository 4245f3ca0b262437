/*
 * Collects the outcome of one conversion run: the target entity name, one SheetInfo per sheet, the
 * converted entities, and the local time at which the result was created.
 */
using System;
using System.Collections.Generic;
using VALRELIO.Runtime.DataObject;
using VALRELIO.Runtime.DataObject.Entity;

namespace VALRELIO.AppFrame.Biz.ImportExport
{
    public class ConvertResult
    {
        private string _entityName;
        private DateTime _operateDataTime;
        public string EntityName { get { return _entityName; } set { _entityName = value ; } }
        /// <summary>
        /// Read-only; it is fixed to the local clock when the constructor runs, not when the
        /// conversion finishes.
        /// </summary>
        public DateTime OperateDatetime { get { return _operateDataTime; } }
        private List<SheetInfo> _sheetInfoList;
        public List<SheetInfo> SheetInfoList { get { return _sheetInfoList; } set { _sheetInfoList = value; } }
        private IList<IEntity> _entityList;
        /// <summary>
        /// Starts null because the constructor does not set it, so it must be assigned before it is
        /// read.
        /// </summary>
        public IList<IEntity> EntityList { get { return _entityList; } set { _entityList = value; } }

        public ConvertResult()
        {
            this.SheetInfoList = new List<SheetInfo>();
            _operateDataTime = DateTime.Now;
        }
        
    }
}
