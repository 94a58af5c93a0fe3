/*
 * DAOs for the entrust-parameter row and the rows read alongside it. tsbficEntrustParaDAO acts as
 * a small unit of work. getData remembers the rows it loads, and Add and Del queue inserts and
 * deletes. Save then writes the deletes, then the inserts, then updates of every remembered row,
 * building all SQL by reflection over tsbficEntrustPara. The other DAOs read single rows by the
 * same five-part key, and sysMenuBaseDAO looks up the Mod value for a menu and user.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DBModel;
using Npgsql;

namespace ShareTable.DAO
{
    public class tsbficEntrustParaDAO : BaseDAO
    {
        /// <summary>
        /// Filled by name from the ten tsbDecideDtl columns that getView selects.
        /// </summary>
        [Serializable]
        public class tsbficEntrustParaView
        {
            public short tsbYear { get; set; }
            public string tsbApplyNo { get; set; }
            public short tsbApplySeq { get; set; }
            public string tsbDecideNo { get; set; }
            public short tsbDecideSeq { get; set; }
            public short accYear { get; set; }
            public string tsbApplyWordNum { get; set; }
            public string tsbPayeeName { get; set; }
            public string tsbTrustSubsidyName { get; set; }
            public string tsbPlanCode { get; set; }
        }

        /// <summary>
        /// Rows queued for INSERT at the next Save. Afterwards they move to got, so a later Save
        /// updates them instead of inserting them again.
        /// </summary>
        private readonly List<tsbficEntrustPara> added = new List<tsbficEntrustPara>();
        private readonly List<tsbficEntrustPara> deleted = new List<tsbficEntrustPara>();
        /// <summary>
        /// Loaded or already saved rows. Save updates each of them every time, whether it changed
        /// or not.
        /// </summary>
        private readonly List<tsbficEntrustPara> got = new List<tsbficEntrustPara>();

        public tsbficEntrustParaDAO() { }

        public tsbficEntrustParaDAO(BaseDAO baseDao) : base(baseDao) { }

        public tsbficEntrustPara getData(short tsbYear, string tsbApplyNo, short tsbApplySeq, string tsbDecideNo, short tsbDecideSeq)
        {
            tsbficEntrustPara data = getRow<tsbficEntrustPara>("tsbficEntrustPara", tsbYear, tsbApplyNo, tsbApplySeq, tsbDecideNo, tsbDecideSeq);
            // Only a found row is tracked; a missing row returns null and nothing is added.
            if (data != null)
                got.Add(data);
            return data;
        }

        public tsbficEntrustParaView getView(short tsbYear, string tsbApplyNo, short tsbApplySeq, string tsbDecideNo, short tsbDecideSeq)
        {
            return query<tsbficEntrustParaView>("SELECT tsbYear, tsbApplyNo, tsbApplySeq, tsbDecideNo, tsbDecideSeq, accYear, tsbApplyWordNum, tsbPayeeName, tsbTrustSubsidyName, tsbPlanCode FROM tsbDecideDtl WHERE " + KeyWhere,
                keyParameters(tsbYear, tsbApplyNo, tsbApplySeq, tsbDecideNo, tsbDecideSeq)).FirstOrDefault();
        }

        public void Add(tsbficEntrustPara item)
        {
            added.Add(item);
        }

        public void Del(tsbficEntrustPara item)
        {
            // Removing the row from got keeps Save from updating a row it deletes. Remove compares
            // references, so the item must be the object getData returned.
            got.Remove(item);
            deleted.Add(item);
        }

        public void Save()
        {
            // The column list and the parameter names both come from GetProperties, so every @name
            // in the SQL has a matching parameter.
            var columns = typeof(tsbficEntrustPara).GetProperties().Select(p => p.Name).ToList();
            // Deletes run before inserts, so deleting and re-adding the same key within one Save
            // works.
            foreach (var item in deleted)
                execute("DELETE FROM tsbficEntrustPara WHERE " + KeyWhere,
                    keyParameters(item.tsbYear, item.tsbApplyNo, item.tsbApplySeq, item.tsbDecideNo, item.tsbDecideSeq));
            foreach (var item in added)
                execute("INSERT INTO tsbficEntrustPara (" + string.Join(", ", columns) + ") VALUES (" + string.Join(", ", columns.Select(c => "@" + c)) + ")",
                    parameters(item));
            // The UPDATE also sets the key columns to their own values. Because WHERE uses the
            // object's current key, a row whose key properties were changed in memory matches
            // nothing, and execute's count of 0 is ignored.
            foreach (var item in got)
                execute("UPDATE tsbficEntrustPara SET " + string.Join(", ", columns.Select(c => c + "=@" + c)) + " WHERE " + KeyWhere,
                    parameters(item));
            got.AddRange(added);
            added.Clear();
            deleted.Clear();
        }

        private static NpgsqlParameter[] parameters(tsbficEntrustPara item)
        {
            return typeof(tsbficEntrustPara).GetProperties().Select(p => new NpgsqlParameter(p.Name, p.GetValue(item))).ToArray();
        }
    }

    /// <summary>
    /// It has only the sharing constructor, so it always runs on a connection opened by another
    /// DAO.
    /// </summary>
    public class tsbDecideDtlDAO : BaseDAO
    {
        public tsbDecideDtlDAO(BaseDAO baseDao) : base(baseDao) { }

        public tsbDecideDtl getData(short tsbYear, string tsbApplyNo, short tsbApplySeq, string tsbDecideNo, short tsbDecideSeq)
        {
            return getRow<tsbDecideDtl>("tsbDecideDtl", tsbYear, tsbApplyNo, tsbApplySeq, tsbDecideNo, tsbDecideSeq);
        }
    }

    public class tsbRptInputDataDAO : BaseDAO
    {
        public tsbRptInputDataDAO(BaseDAO baseDao) : base(baseDao) { }

        public tsbRptInputData getData(short tsbYear, string tsbApplyNo, short tsbApplySeq, string tsbDecideNo, short tsbDecideSeq)
        {
            return getRow<tsbRptInputData>("tsbRptInputData", tsbYear, tsbApplyNo, tsbApplySeq, tsbDecideNo, tsbDecideSeq);
        }
    }

    public class sysMenuBaseDAO : BaseDAO
    {
        /// <summary>
        /// Returns null when no row matches or Mod is NULL, since the as cast turns both null and
        /// DBNull into null.
        /// </summary>
        public string checkMenu(string menuId, short userSysNo)
        {
            return scalar("SELECT Mod FROM sysMenuBase WHERE MenuID=@MenuID AND UserSysNo=@UserSysNo",
                new NpgsqlParameter("MenuID", menuId), new NpgsqlParameter("UserSysNo", userSysNo)) as string;
        }
    }
}
