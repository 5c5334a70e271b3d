using System;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Linq;

namespace AsDim.AsDimDataSetTableAdapters
{
    /// <summary>
    /// Reads and writes one table of AsDimDataSet with SQL built from the table's columns. An
    /// inserted row gets the key SQLite assigns (a key below 1 is left to SQLite), and its
    /// child rows in the DataSet follow the new key.
    /// </summary>
    public class TableAdapterBase : Component
    {
        private readonly string tableName;

        protected TableAdapterBase(string tableName)
        {
            this.tableName = tableName;
        }

        public SQLiteConnection Connection { get; set; } = new SQLiteConnection();
        public bool ClearBeforeFill { get; set; } = true;

        public int Fill(DataTable table) => Fill(table, "SELECT * FROM " + tableName);

        protected int Fill(DataTable table, string sql, params object[] args)
        {
            if (ClearBeforeFill)
                table.Clear();
            using (SQLiteCommand cmd = new SQLiteCommand(sql, Connection))
            using (SQLiteDataAdapter da = new SQLiteDataAdapter(cmd))
            {
                for (int i = 0; i < args.Length; i++)
                    cmd.Parameters.AddWithValue("@p" + i, args[i]);
                return da.Fill(table);
            }
        }

        public int Update(AsDimDataSet ds) => Update(ds.Tables[tableName]);
        public int Update(DataTable table) => Update(table.Rows.Cast<DataRow>().ToArray());
        internal int Update(AsDimDataSet ds, DataViewRowState state) => Update(ds.Tables[tableName].Select(null, null, state));

        /// <summary>
        /// Writes the added, modified and deleted rows among rows in one transaction and accepts
        /// their changes.
        /// </summary>
        public int Update(params DataRow[] rows)
        {
            rows = rows.Where(r => r.RowState == DataRowState.Added || r.RowState == DataRowState.Modified || r.RowState == DataRowState.Deleted).ToArray();
            if (rows.Length == 0)
                return 0;
            bool close = Connection.State != ConnectionState.Open;
            if (close)
                Connection.Open();
            try
            {
                using (SQLiteTransaction tx = Connection.BeginTransaction())
                {
                    foreach (DataRow row in rows)
                        Write(row);
                    tx.Commit();
                }
            }
            finally
            {
                if (close)
                    Connection.Close();
            }
            foreach (DataRow row in rows)
                row.AcceptChanges();
            return rows.Length;
        }

        private void Write(DataRow row)
        {
            DataTable table = row.Table;
            DataColumn key = table.PrimaryKey[0];
            string[] cols = table.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray();
            using (SQLiteCommand cmd = new SQLiteCommand(Connection))
            {
                if (row.RowState == DataRowState.Added)
                    cmd.CommandText = string.Format("INSERT INTO {0} ({1}) VALUES ({2})", table.TableName,
                        string.Join(", ", cols), string.Join(", ", cols.Select(c => "@" + c)));
                else if (row.RowState == DataRowState.Modified)
                    cmd.CommandText = string.Format("UPDATE {0} SET {1} WHERE {2} = @key", table.TableName,
                        string.Join(", ", cols.Select(c => c + " = @" + c)), key.ColumnName);
                else
                    cmd.CommandText = string.Format("DELETE FROM {0} WHERE {1} = @key", table.TableName, key.ColumnName);

                if (row.RowState != DataRowState.Deleted)
                    foreach (string c in cols)
                        cmd.Parameters.AddWithValue("@" + c, row[c]);
                if (row.RowState == DataRowState.Added && !row.IsNull(key) && Convert.ToInt64(row[key]) < 1)
                    cmd.Parameters["@" + key.ColumnName].Value = DBNull.Value;
                if (row.RowState != DataRowState.Added)
                    cmd.Parameters.AddWithValue("@key", row[key, DataRowVersion.Original]);
                cmd.ExecuteNonQuery();
            }

            if (row.RowState == DataRowState.Added && key.DataType == typeof(long) && (row.IsNull(key) || (long)row[key] != Connection.LastInsertRowId))
            {
                var children = table.ChildRelations.Cast<DataRelation>()
                    .Select(rel => new { rel, rows = row.GetChildRows(rel).Where(r => r.RowState != DataRowState.Deleted).ToArray() }).ToList();
                row[key] = Connection.LastInsertRowId;
                foreach (var child in children)
                    foreach (DataRow r in child.rows)
                        r[child.rel.ChildColumns[0]] = row[key];
            }
        }

        protected int FillByBerechnungID(DataTable table, long id)
        {
            return Fill(table, "SELECT * FROM " + tableName + " WHERE FID_berechnung = @p0", id);
        }
    }

    public class BerechnungTableAdapter : TableAdapterBase { public BerechnungTableAdapter() : base("Berechnung") { } }
    public class BerechnungFahrzeugTableAdapter : TableAdapterBase { public BerechnungFahrzeugTableAdapter() : base("BerechnungFahrzeug") { } }
    public class BerechnungEModKonstantenTableAdapter : TableAdapterBase { public BerechnungEModKonstantenTableAdapter() : base("BerechnungEModKonstanten") { } }
    public class BemessungsstufeVerkehrTableAdapter : TableAdapterBase { public BemessungsstufeVerkehrTableAdapter() : base("BemessungsstufeVerkehr") { } }
    public class BitumenTableAdapter : TableAdapterBase { public BitumenTableAdapter() : base("Bitumen") { } }
    public class FahrzeugTableAdapter : TableAdapterBase { public FahrzeugTableAdapter() : base("Fahrzeug") { } }
    public class FahrzeugAchseTableAdapter : TableAdapterBase { public FahrzeugAchseTableAdapter() : base("FahrzeugAchse") { } }
    public class FahrzeugGesamtgewichtTableAdapter : TableAdapterBase { public FahrzeugGesamtgewichtTableAdapter() : base("FahrzeugGesamtgewicht") { } }
    public class KonstantenTableAdapter : TableAdapterBase { public KonstantenTableAdapter() : base("Konstanten") { } }
    public class ProjektdatenTableAdapter : TableAdapterBase { public ProjektdatenTableAdapter() : base("Projektdaten") { } }
    public class RVSVersionTableAdapter : TableAdapterBase { public RVSVersionTableAdapter() : base("RVSVersion") { } }
    public class TempzoneTableAdapter : TableAdapterBase { public TempzoneTableAdapter() : base("Tempzone") { } }
    public class TempprofilTableAdapter : TableAdapterBase { public TempprofilTableAdapter() : base("Tempprofil") { } }
    public class TempzoneOrtTableAdapter : TableAdapterBase { public TempzoneOrtTableAdapter() : base("TempzoneOrt") { } }
    public class TempzonePolygonTableAdapter : TableAdapterBase { public TempzonePolygonTableAdapter() : base("TempzonePolygon") { } }
    public class TempzonePolygonPointTableAdapter : TableAdapterBase { public TempzonePolygonPointTableAdapter() : base("TempzonePolygonPoint") { } }

    public class BerechnungSchichtTableAdapter : TableAdapterBase
    {
        public BerechnungSchichtTableAdapter() : base("BerechnungSchicht") { }
        public int FillByBerechnungID(AsDimDataSet.BerechnungSchichtDataTable table, long id) => FillByBerechnungID((DataTable)table, id);
        public AsDimDataSet.BerechnungSchichtDataTable GetDataByBerechnungID(long id)
        {
            var table = new AsDimDataSet.BerechnungSchichtDataTable();
            FillByBerechnungID(table, id);
            return table;
        }
    }

    public class BerechnungTemperaturTableAdapter : TableAdapterBase
    {
        public BerechnungTemperaturTableAdapter() : base("BerechnungTemperatur") { }
        public int FillByBerechnungID(AsDimDataSet.BerechnungTemperaturDataTable table, long id) => FillByBerechnungID((DataTable)table, id);
        public AsDimDataSet.BerechnungTemperaturDataTable GetDataByBerechnungID(long id)
        {
            var table = new AsDimDataSet.BerechnungTemperaturDataTable();
            FillByBerechnungID(table, id);
            return table;
        }
    }

    public class BerechnungFahrzeugAchseTableAdapter : TableAdapterBase
    {
        public BerechnungFahrzeugAchseTableAdapter() : base("BerechnungFahrzeugAchse") { }
        public int FillByBerechnungID(AsDimDataSet.BerechnungFahrzeugAchseDataTable table, long id)
        {
            return Fill(table, "SELECT a.* FROM BerechnungFahrzeugAchse a JOIN BerechnungFahrzeug f ON f.ID_berechnung_fahrzeug = a.FID_berechnung_fahrzeug " +
                "WHERE f.FID_berechnung = @p0", id);
        }
        public AsDimDataSet.BerechnungFahrzeugAchseDataTable GetDataByBerechnungID(long id)
        {
            var table = new AsDimDataSet.BerechnungFahrzeugAchseDataTable();
            FillByBerechnungID(table, id);
            return table;
        }
    }

    /// <summary>
    /// Writes the changes of all set adapters: inserts and updates parents first, deletes
    /// children first.
    /// </summary>
    public class TableAdapterManager : Component
    {
        public enum UpdateOrderOption { InsertUpdateDelete = 0, UpdateInsertDelete = 1 }

        public UpdateOrderOption UpdateOrder { get; set; }
        public bool BackupDataSetBeforeUpdate { get; set; }
        public BemessungsstufeVerkehrTableAdapter BemessungsstufeVerkehrTableAdapter { get; set; }
        public BerechnungEModKonstantenTableAdapter BerechnungEModKonstantenTableAdapter { get; set; }
        public BerechnungFahrzeugAchseTableAdapter BerechnungFahrzeugAchseTableAdapter { get; set; }
        public BerechnungFahrzeugTableAdapter BerechnungFahrzeugTableAdapter { get; set; }
        public BerechnungSchichtTableAdapter BerechnungSchichtTableAdapter { get; set; }
        public BerechnungTableAdapter BerechnungTableAdapter { get; set; }
        public BerechnungTemperaturTableAdapter BerechnungTemperaturTableAdapter { get; set; }
        public BitumenTableAdapter BitumenTableAdapter { get; set; }
        public FahrzeugAchseTableAdapter FahrzeugAchseTableAdapter { get; set; }
        public FahrzeugGesamtgewichtTableAdapter FahrzeugGesamtgewichtTableAdapter { get; set; }
        public FahrzeugTableAdapter FahrzeugTableAdapter { get; set; }
        public KonstantenTableAdapter KonstantenTableAdapter { get; set; }
        public TempprofilTableAdapter TempprofilTableAdapter { get; set; }
        public TempzoneOrtTableAdapter TempzoneOrtTableAdapter { get; set; }
        public TempzonePolygonPointTableAdapter TempzonePolygonPointTableAdapter { get; set; }
        public TempzonePolygonTableAdapter TempzonePolygonTableAdapter { get; set; }
        public TempzoneTableAdapter TempzoneTableAdapter { get; set; }

        public int UpdateAll(AsDimDataSet ds)
        {
            // Parents before their children.
            TableAdapterBase[] adapters = new TableAdapterBase[] { BemessungsstufeVerkehrTableAdapter, BerechnungEModKonstantenTableAdapter,
                BitumenTableAdapter, KonstantenTableAdapter, TempzoneTableAdapter, TempprofilTableAdapter, TempzoneOrtTableAdapter,
                TempzonePolygonTableAdapter, TempzonePolygonPointTableAdapter, FahrzeugTableAdapter, FahrzeugAchseTableAdapter,
                FahrzeugGesamtgewichtTableAdapter, BerechnungTableAdapter, BerechnungSchichtTableAdapter, BerechnungTemperaturTableAdapter,
                BerechnungFahrzeugTableAdapter, BerechnungFahrzeugAchseTableAdapter }.Where(a => a != null).ToArray();
            DataViewRowState first = UpdateOrder == UpdateOrderOption.InsertUpdateDelete ? DataViewRowState.Added : DataViewRowState.ModifiedCurrent;
            DataViewRowState second = first == DataViewRowState.Added ? DataViewRowState.ModifiedCurrent : DataViewRowState.Added;
            int count = adapters.Sum(a => a.Update(ds, first));
            count += adapters.Sum(a => a.Update(ds, second));
            count += Enumerable.Reverse(adapters).Sum(a => a.Update(ds, DataViewRowState.Deleted));
            return count;
        }
    }
}
