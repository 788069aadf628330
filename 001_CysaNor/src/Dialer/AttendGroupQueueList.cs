/*
 * Holds attend groups loaded from a DataTable. It can tell whether two such lists name different
 * sets of group codes, and it reads fields from the first outbound entry. Rows are appended by
 * AddItemsFromDataTable, and every entry it creates is marked outbound. The three outbound getters
 * therefore all describe the first entry loaded, unless entries were added another way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CysaNor.Entity;
using System.Data;
using CysaNor.Util;

namespace CysaNor.Dialer
{
    public class AttendGroupQueueList : List<AttendGroupQueue>
    {
        public AttendGroupQueueList()
        {
        }

        #region Methods

        /// <summary>
        /// Appends one entry per row in row order, keeping existing items. CODE_ATTEND_GROUP and
        /// NM_ATTEND_GROUP_TO_DISPLAY must exist as columns, or the DataRow indexer throws. The
        /// other three columns are optional and fall back to "" or false when absent.
        /// </summary>
        public void AddItemsFromDataTable(DataTable pDataTable)
        {
            foreach (DataRow lDataRow in pDataTable.Rows)
            {
                this.Add(new AttendGroupQueue()
                {
                    IsInbound = false,
                    CodeAttendGroup = lDataRow["CODE_ATTEND_GROUP"].ToString(),
                    NmAttendGroupToDisplay = lDataRow["NM_ATTEND_GROUP_TO_DISPLAY"].ToString(),
                    CodeAccount = (lDataRow.Table.Columns.Contains("CODE_ACCOUNT") ? lDataRow["CODE_ACCOUNT"].ToString() : ""),
                    IsPriority = (lDataRow.Table.Columns.Contains("IS_PRIORITY") ? (lDataRow["IS_PRIORITY"]).ToBool(): false),
                    DeSipServer = (lDataRow.Table.Columns.Contains("DE_SIP_SERVER") ? lDataRow["DE_SIP_SERVER"].ToString() : "")
                });
            }
        }

        /// <summary>
        /// Compares only CodeAttendGroup and ignores every other field. It returns true when the
        /// counts differ or when any code in either list is missing from the other. Duplicates are
        /// not counted: {A,A,B} against {A,B,B} has equal counts and every code is found both ways,
        /// so the result is false.
        /// </summary>
        public Boolean GetAreDifferent(AttendGroupQueueList pAttendGroupQueueList)
        {
            // Cheap exit before the two membership scans.
            if (this.Count != pAttendGroupQueueList.Count)
                return true;

            foreach (AttendGroupQueue lAttendGroupQueue in pAttendGroupQueueList)
            {
                IEnumerable<AttendGroupQueue> lAttendGroupQueues = this.Where(agq => agq.CodeAttendGroup == lAttendGroupQueue.CodeAttendGroup);
                if (lAttendGroupQueues.Count() == 0)
                    return true;
            }

            foreach (AttendGroupQueue lAttendGroupQueue in this)
            {
                IEnumerable<AttendGroupQueue> lAttendGroupQueues = pAttendGroupQueueList.Where(agq => agq.CodeAttendGroup == lAttendGroupQueue.CodeAttendGroup);
                if (lAttendGroupQueues.Count() == 0)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the CodeAccount of the first entry whose IsInbound is false, or "" when there is
        /// none, including on an empty list. The two getters below use the same filter, so all
        /// three read the same entry.
        /// </summary>
        public string GetCodeAccountOnThisCallOutbound()
        {
            IEnumerable<AttendGroupQueue> lAttendGroupQueues = this.Where(agq => agq.IsInbound == false);
            if (lAttendGroupQueues.Count() > 0)
                return lAttendGroupQueues.ElementAt(0).CodeAccount;
            else
                return "";
        }

        public string GetCodeAttendGroupLoggedOutbound()
        {
            IEnumerable<AttendGroupQueue> lAttendGroupQueues = this.Where(agq => agq.IsInbound == false);
            if (lAttendGroupQueues.Count() > 0)
                return lAttendGroupQueues.ElementAt(0).CodeAttendGroup;
            else
                return "";
        }

        public string GetDeSipServerLoggedOutbound()
        {
            IEnumerable<AttendGroupQueue> lAttendGroupQueues = this.Where(agq => agq.IsInbound == false);
            if (lAttendGroupQueues.Count() > 0)
                return lAttendGroupQueues.ElementAt(0).DeSipServer;
            else
                return "";
        }

        #endregion
    }
}
