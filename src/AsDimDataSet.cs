/*
 * Holds the program's tables in one DataSet. The constructor adds nineteen tables and fourteen
 * named relations, and nested classes give each table and row typed access. Each table class
 * passes a compact column spec to TypedTable, which creates the columns, makes the first column
 * the non-null primary key and, for Int64 keys, turns on auto-increment. Row classes send every
 * property through TypedRow.Get and Set, which use the property's own name as the column name.
 * Rows reach parents and children through the relation names registered in the constructor. Tables
 * have to be added before relations, because AddRelation looks both tables up by name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;

namespace AsDim
{
    /// <summary>
    /// Typed DataSet of the AsDim database. Every table's first column is its key; Int64 keys
    /// count down from -1 for new rows, and the adapters write the key SQLite assigns back.
    /// Relations carry no constraints, so tables can be filled and cleared in any order.
    /// </summary>
    public class AsDimDataSet : DataSet
    {
        public AsDimDataSet()
        {
            DataSetName = "AsDimDataSet";
            // The name each table class passes to TypedTable must match the string its accessor
            // property below uses with Tables[...]. If it does not, Tables returns null for that
            // name and the accessor yields null.
            Tables.AddRange(new DataTable[] { new BerechnungDataTable(), new BerechnungSchichtDataTable(), new BerechnungTemperaturDataTable(),
                new BerechnungFahrzeugDataTable(), new BerechnungFahrzeugAchseDataTable(), new BerechnungEModKonstantenDataTable(),
                new BemessungsstufeVerkehrDataTable(), new BitumenDataTable(), new FahrzeugDataTable(), new FahrzeugAchseDataTable(),
                new FahrzeugGesamtgewichtDataTable(), new KonstantenDataTable(), new ProjektdatenDataTable(), new RVSVersionDataTable(),
                new TempzoneDataTable(), new TempprofilDataTable(), new TempzoneOrtDataTable(), new TempzonePolygonDataTable(),
                new TempzonePolygonPointDataTable() });
            // Each call links the parent table's key column, which is its first column, to the
            // named child column. For example, FK_Tempprofil_0_0 pairs Tempzone.ID_tempzone with
            // Tempprofil.FID_tempzone. Both columns need the same type; every FID_ column here is
            // Int64 by the spec's default, which matches the Int64 parent keys.
            AddRelation("FK_Berechnung_0_0", "Tempzone", "Berechnung", "FID_tempzone");
            AddRelation("FK_Berechnung_1_0", "TempzoneOrt", "Berechnung", "FID_tempzone_ort");
            AddRelation("FK_BerechnungSchicht_0_0", "Berechnung", "BerechnungSchicht", "FID_berechnung");
            AddRelation("FK_BerechnungSchicht_1_0", "Bitumen", "BerechnungSchicht", "FID_bitumen");
            AddRelation("FK_BerechnungTemperatur_0_0", "Berechnung", "BerechnungTemperatur", "FID_berechnung");
            AddRelation("FK_BerechnungFahrzeug_0_0", "Berechnung", "BerechnungFahrzeug", "FID_berechnung");
            AddRelation("FK_BerechnungFahrzeug_1_0", "Fahrzeug", "BerechnungFahrzeug", "FID_fahrzeug");
            AddRelation("FK_BerechnungFahrzeugAchse_0_0", "BerechnungFahrzeug", "BerechnungFahrzeugAchse", "FID_berechnung_fahrzeug");
            AddRelation("FK_FahrzeugAchse_0_0", "Fahrzeug", "FahrzeugAchse", "FID_fahrzeug");
            AddRelation("FK_FahrzeugGesamtgewicht_0_0", "Fahrzeug", "FahrzeugGesamtgewicht", "FID_fahrzeug");
            AddRelation("FK_Tempprofil_0_0", "Tempzone", "Tempprofil", "FID_tempzone");
            AddRelation("FK_TempzoneOrt_0_0", "Tempzone", "TempzoneOrt", "FID_tempzone");
            AddRelation("FK_TempzonePolygon_0_0", "Tempzone", "TempzonePolygon", "FID_tempzone");
            AddRelation("FK_TempzonePolygonPoint_0_0", "TempzonePolygon", "TempzonePolygonPoint", "FID_tempzone_polygon");
        }

        /// <summary>
        /// Passing false for createConstraints adds no ForeignKeyConstraint. A child's FID value is
        /// therefore not checked against the parent's keys, and a changed parent key is not carried
        /// into its children. PrimaryKey[0] relies on TypedTable's constructor having made the
        /// first column the key, and the relation name given here is the one row classes later pass
        /// to Parent, SetParent and Children.
        /// </summary>
        private void AddRelation(string name, string parent, string child, string column)
        {
            Relations.Add(name, Tables[parent].PrimaryKey[0], Tables[child].Columns[column], false);
        }

        /// <summary>
        /// Each accessor looks its table up by name on every call and casts it. The constructor
        /// adds one table of the matching class under each of these names.
        /// </summary>
        public BerechnungDataTable Berechnung => (BerechnungDataTable)Tables["Berechnung"];
        public BerechnungSchichtDataTable BerechnungSchicht => (BerechnungSchichtDataTable)Tables["BerechnungSchicht"];
        public BerechnungTemperaturDataTable BerechnungTemperatur => (BerechnungTemperaturDataTable)Tables["BerechnungTemperatur"];
        public BerechnungFahrzeugDataTable BerechnungFahrzeug => (BerechnungFahrzeugDataTable)Tables["BerechnungFahrzeug"];
        public BerechnungFahrzeugAchseDataTable BerechnungFahrzeugAchse => (BerechnungFahrzeugAchseDataTable)Tables["BerechnungFahrzeugAchse"];
        public BerechnungEModKonstantenDataTable BerechnungEModKonstanten => (BerechnungEModKonstantenDataTable)Tables["BerechnungEModKonstanten"];
        public BemessungsstufeVerkehrDataTable BemessungsstufeVerkehr => (BemessungsstufeVerkehrDataTable)Tables["BemessungsstufeVerkehr"];
        public BitumenDataTable Bitumen => (BitumenDataTable)Tables["Bitumen"];
        public FahrzeugDataTable Fahrzeug => (FahrzeugDataTable)Tables["Fahrzeug"];
        public FahrzeugAchseDataTable FahrzeugAchse => (FahrzeugAchseDataTable)Tables["FahrzeugAchse"];
        public FahrzeugGesamtgewichtDataTable FahrzeugGesamtgewicht => (FahrzeugGesamtgewichtDataTable)Tables["FahrzeugGesamtgewicht"];
        public KonstantenDataTable Konstanten => (KonstantenDataTable)Tables["Konstanten"];
        public ProjektdatenDataTable Projektdaten => (ProjektdatenDataTable)Tables["Projektdaten"];
        public RVSVersionDataTable RVSVersion => (RVSVersionDataTable)Tables["RVSVersion"];
        public TempzoneDataTable Tempzone => (TempzoneDataTable)Tables["Tempzone"];
        public TempprofilDataTable Tempprofil => (TempprofilDataTable)Tables["Tempprofil"];
        public TempzoneOrtDataTable TempzoneOrt => (TempzoneOrtDataTable)Tables["TempzoneOrt"];
        public TempzonePolygonDataTable TempzonePolygon => (TempzonePolygonDataTable)Tables["TempzonePolygon"];
        public TempzonePolygonPointDataTable TempzonePolygonPoint => (TempzonePolygonPointDataTable)Tables["TempzonePolygonPoint"];

        /// <summary>
        /// Columns as "Name:type" separated by blanks; type i int, s string, b bool, t DateTime,
        /// y byte[]; without a type ID_/FID_ columns are Int64 and all others double.
        /// </summary>
        public abstract class TypedTable<TRow> : TypedTableBase<TRow> where TRow : DataRow
        {
            /// <summary>
            /// Maps the letter after the colon to a column type. A letter not listed here makes the
            /// constructor's dictionary lookup throw KeyNotFoundException.
            /// </summary>
            private static readonly Dictionary<string, Type> types = new Dictionary<string, Type>
            { ["i"] = typeof(int), ["s"] = typeof(string), ["b"] = typeof(bool), ["t"] = typeof(DateTime), ["y"] = typeof(byte[]) };

            /// <summary>
            /// Builds the columns in spec order and then makes the first one the key. For example,
            /// "ID_bitumen Bezeichnung:s Bitumenart:i r s" gives ID_bitumen as Int64, Bezeichnung
            /// as string, Bitumenart as int, and r and s as double. ID_bitumen then becomes the
            /// auto-incrementing key.
            /// </summary>
            protected TypedTable(string name, string columns)
            {
                TableName = name;
                // An explicit type letter wins over the prefix rule:
                // "ID_bemessungsstufe_verkehr:i" becomes an int column even though it starts with
                // ID_. The spec is split on single blanks, and each entry on its colons.
                foreach (string[] c in columns.Split(' ').Select(x => x.Split(':')))
                    Columns.Add(c[0], c.Length > 1 ? types[c[1]] : c[0].StartsWith("ID_") || c[0].StartsWith("FID_") ? typeof(long) : typeof(double));
                // The key is always the first entry of the spec, so the order of entries matters,
                // and AddRelation relies on this column being the key.
                DataColumn key = Columns[0];
                key.AllowDBNull = false;
                PrimaryKey = new[] { key };
                // Only Int64 keys auto-increment. An int key such as BemessungsstufeVerkehr's gets
                // no automatic value, so it must be set before the row is added, since AllowDBNull
                // is false.
                if (key.DataType == typeof(long))
                {
                    key.AutoIncrement = true;
                    // With seed -1 and step -1, the first new row in an empty table gets -1 and
                    // the next gets -2. Generated keys therefore stay negative and apart from
                    // positive stored keys.
                    key.AutoIncrementSeed = -1;
                    key.AutoIncrementStep = -1;
                }
            }

            /// <summary>
            /// Count and the indexer read Rows directly. The index is a position in Rows, not a key
            /// value. The indexer's cast holds because each subclass's NewRowFromBuilder creates
            /// TRow instances.
            /// </summary>
            public int Count => Rows.Count;
            public TRow this[int index] => (TRow)Rows[index];
            /// <summary>
            /// Tells DataTable which row class this table holds.
            /// </summary>
            protected override Type GetRowType() => typeof(TRow);
        }

        public abstract class TypedRow : DataRow
        {
            protected TypedRow(DataRowBuilder rb) : base(rb) { }

            /// <summary>
            /// CallerMemberName fills column with the calling property's name, so
            /// BerechnungRow.Anmerkung reads the column "Anmerkung". A property whose name differs
            /// from its column in the spec fails on the column lookup.
            /// </summary>
            protected T Get<T>([CallerMemberName] string column = null)
            {
                object value = this[column];
                // A DBNull field throws StrongTypingException naming the column and table instead
                // of returning a default. Callers therefore need to check the matching IsXNull
                // method first where one exists, such as IsAnmerkungNull before reading Anmerkung.
                if (value is DBNull)
                    throw new StrongTypingException(string.Format("The value for column '{0}' in table '{1}' is DBNull.", column, Table.TableName));
                // The unboxing cast needs T to match the column type exactly: Get<int> on a double
                // column throws InvalidCastException. For string and byte[] it is a reference
                // cast.
                return (T)value;
            }
            /// <summary>
            /// Set also takes its column from the calling member's name, so it only works when
            /// called from a property setter named like its column.
            /// </summary>
            protected void Set(object value, [CallerMemberName] string column = null) => this[column] = value;
            /// <summary>
            /// SetNull takes the column explicitly, because its callers are methods such as
            /// SetAnmerkungNull whose names are not column names.
            /// </summary>
            protected void SetNull(string column) => this[column] = DBNull.Value;
            /// <summary>
            /// Finds the relation by name among this table's parent relations. GetParentRow returns
            /// null when no parent row has a key equal to this row's FID value, which includes the
            /// case where the FID is null.
            /// </summary>
            protected T Parent<T>(string relation) where T : DataRow => (T)GetParentRow(Table.ParentRelations[relation]);
            /// <summary>
            /// SetParentRow copies the parent's key into this row's FID column. For example,
            /// setting FahrzeugAchseRow.FahrzeugRow to a Fahrzeug row with ID_fahrzeug -3 writes -3
            /// into FID_fahrzeug.
            /// </summary>
            protected void SetParent(string relation, DataRow row) => SetParentRow(row, Table.ParentRelations[relation]);
            /// <summary>
            /// Builds a new array on each call. The array is empty when no child row carries this
            /// row's key.
            /// </summary>
            protected T[] Children<T>(string relation) where T : DataRow => GetChildRows(Table.ChildRelations[relation]).Cast<T>().ToArray();
        }

        public class BerechnungDataTable : TypedTable<BerechnungRow>
        {
            /// <summary>
            /// Following the spec rules, untyped names such as Reifeninnendruck, Faktor_V or
            /// N_erwartet become double columns. FID_tempzone, FID_tempzone_ort and FID_RVSVersion
            /// become Int64, and Datum:t becomes a DateTime.
            /// </summary>
            public BerechnungDataTable() : base("Berechnung", "ID_berechnung Datum:t Anmerkung:s Temperaturmodus:i FID_tempzone FID_tempzone_ort Tempzone_ort_suche:s " +
                "Tempzone_ort_latitude Tempzone_ort_longitude Bemessungsstufe_verkehr:i Achsabstand:i Reifeninnendruck Zementstabilisiert:b JDTLV:i " +
                "Anteil_Fahrzeuggruppe2Achser Anteil_Fahrzeuggruppe3Achser Anteil_Fahrzeuggruppe4PlusAchser Faktor_V Faktor_S Bemessungsperiode Zuwachsrate " +
                "N_erwartet N_zulaessig Bemessungsnachweis TechnischeLebensdauer FID_RVSVersion")
            {
                // Only Bemessungsnachweis gets a default, so a new row reads 0.0 there without
                // having been set. Every other non-key column starts as DBNull, and its getter
                // throws until a value is assigned.
                Columns["Bemessungsnachweis"].DefaultValue = 0.0;
            }
            /// <summary>
            /// Without this override, NewRow would create plain DataRow objects, and the casts in
            /// NewBerechnungRow and the indexer would throw. Every table class below overrides it
            /// in the same way for its own row class.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder rb) => new BerechnungRow(rb);
            /// <summary>
            /// NewRow returns a detached row that already carries its negative key. The row joins
            /// the table only through AddBerechnungRow.
            /// </summary>
            public BerechnungRow NewBerechnungRow() => (BerechnungRow)NewRow();
            public void AddBerechnungRow(BerechnungRow row) => Rows.Add(row);
            /// <summary>
            /// Rows.Find searches the primary key and returns null when no row has that ID.
            /// </summary>
            public BerechnungRow FindByID_berechnung(long id) => (BerechnungRow)Rows.Find(id);
        }

        public class BerechnungRow : TypedRow
        {
            internal BerechnungRow(DataRowBuilder rb) : base(rb) { }
            public long ID_berechnung { get => Get<long>(); set => Set(value); }
            public DateTime Datum { get => Get<DateTime>(); set => Set(value); }
            public string Anmerkung { get => Get<string>(); set => Set(value); }
            public int Temperaturmodus { get => Get<int>(); set => Set(value); }
            /// <summary>
            /// FID_tempzone and FID_tempzone_ort may be DBNull. Check IsFID_tempzoneNull or
            /// IsFID_tempzone_ortNull before reading them, because the getters throw on DBNull.
            /// </summary>
            public long FID_tempzone { get => Get<long>(); set => Set(value); }
            public long FID_tempzone_ort { get => Get<long>(); set => Set(value); }
            public string Tempzone_ort_suche { get => Get<string>(); set => Set(value); }
            public double Tempzone_ort_latitude { get => Get<double>(); set => Set(value); }
            public double Tempzone_ort_longitude { get => Get<double>(); set => Set(value); }
            public int Bemessungsstufe_verkehr { get => Get<int>(); set => Set(value); }
            public int Achsabstand { get => Get<int>(); set => Set(value); }
            public double Reifeninnendruck { get => Get<double>(); set => Set(value); }
            public bool Zementstabilisiert { get => Get<bool>(); set => Set(value); }
            public int JDTLV { get => Get<int>(); set => Set(value); }
            public double Anteil_Fahrzeuggruppe2Achser { get => Get<double>(); set => Set(value); }
            public double Anteil_Fahrzeuggruppe3Achser { get => Get<double>(); set => Set(value); }
            public double Anteil_Fahrzeuggruppe4PlusAchser { get => Get<double>(); set => Set(value); }
            public double Faktor_V { get => Get<double>(); set => Set(value); }
            public double Faktor_S { get => Get<double>(); set => Set(value); }
            public double Bemessungsperiode { get => Get<double>(); set => Set(value); }
            public double Zuwachsrate { get => Get<double>(); set => Set(value); }
            public double N_erwartet { get => Get<double>(); set => Set(value); }
            public double N_zulaessig { get => Get<double>(); set => Set(value); }
            public double Bemessungsnachweis { get => Get<double>(); set => Set(value); }
            public double TechnischeLebensdauer { get => Get<double>(); set => Set(value); }
            public long FID_RVSVersion { get => Get<long>(); set => Set(value); }
            public bool IsAnmerkungNull() => IsNull("Anmerkung");
            public void SetAnmerkungNull() => SetNull("Anmerkung");
            public bool IsFID_tempzoneNull() => IsNull("FID_tempzone");
            public void SetFID_tempzoneNull() => SetNull("FID_tempzone");
            public bool IsFID_tempzone_ortNull() => IsNull("FID_tempzone_ort");
            public void SetFID_tempzone_ortNull() => SetNull("FID_tempzone_ort");
            public bool IsTempzone_ort_sucheNull() => IsNull("Tempzone_ort_suche");
            public void SetTempzone_ort_sucheNull() => SetNull("Tempzone_ort_suche");
            public void SetTempzone_ort_latitudeNull() => SetNull("Tempzone_ort_latitude");
            public void SetTempzone_ort_longitudeNull() => SetNull("Tempzone_ort_longitude");
            /// <summary>
            /// Resolves through FK_Berechnung_0_0 by matching FID_tempzone against
            /// Tempzone.ID_tempzone. It is null when FID_tempzone is null or no Tempzone row has
            /// that ID.
            /// </summary>
            public TempzoneRow TempzoneRow => Parent<TempzoneRow>("FK_Berechnung_0_0");
            /// <summary>
            /// Resolves the same way through FK_Berechnung_1_0, matching FID_tempzone_ort against
            /// TempzoneOrt.ID_tempzone_ort.
            /// </summary>
            public TempzoneOrtRow TempzoneOrtRow => Parent<TempzoneOrtRow>("FK_Berechnung_1_0");
            /// <summary>
            /// These three arrays hold the Schicht, Temperatur and Fahrzeug rows whose
            /// FID_berechnung equals this row's ID_berechnung.
            /// </summary>
            public BerechnungSchichtRow[] GetBerechnungSchichtRows() => Children<BerechnungSchichtRow>("FK_BerechnungSchicht_0_0");
            public BerechnungTemperaturRow[] GetBerechnungTemperaturRows() => Children<BerechnungTemperaturRow>("FK_BerechnungTemperatur_0_0");
            public BerechnungFahrzeugRow[] GetBerechnungFahrzeugRows() => Children<BerechnungFahrzeugRow>("FK_BerechnungFahrzeug_0_0");
        }

        public class BerechnungSchichtDataTable : TypedTable<BerechnungSchichtRow>
        {
            /// <summary>
            /// FID_berechnung and FID_bitumen are Int64 link columns and Tragschicht is bool. The
            /// :i columns are int, and every remaining name, including nu and EMod1 to EMod12, is
            /// double.
            /// </summary>
            public BerechnungSchichtDataTable() : base("BerechnungSchicht", "ID_berechnung_schicht FID_berechnung Schichtnummer:i Bezeichnung:s Schichthoehe nu " +
                "Springcompliance Tragschicht:b Bemessungstufe:i HMA_modus:i Bitumenart:i FID_bitumen Vertrauensniveau_bitumen S_min GVO_anforderung:i Epsilon6 " +
                "U_klasse:i Bindemittelgehalt Hohlraumgehalt Rohdichte_bindemittel Raumdichte_PK VMA VFB " +
                "EMod1 EMod2 EMod3 EMod4 EMod5 EMod6 EMod7 EMod8 EMod9 EMod10 EMod11 EMod12") { }
            protected override DataRow NewRowFromBuilder(DataRowBuilder rb) => new BerechnungSchichtRow(rb);
            public BerechnungSchichtRow NewBerechnungSchichtRow() => (BerechnungSchichtRow)NewRow();
            public void AddBerechnungSchichtRow(BerechnungSchichtRow row) => Rows.Add(row);
        }

        public class BerechnungSchichtRow : TypedRow
        {
            internal BerechnungSchichtRow(DataRowBuilder rb) : base(rb) { }
            public long ID_berechnung_schicht { get => Get<long>(); set => Set(value); }
            public long FID_berechnung { get => Get<long>(); set => Set(value); }
            public int Schichtnummer { get => Get<int>(); set => Set(value); }
            public string Bezeichnung { get => Get<string>(); set => Set(value); }
            public double Schichthoehe { get => Get<double>(); set => Set(value); }
            public double nu { get => Get<double>(); set => Set(value); }
            public double Springcompliance { get => Get<double>(); set => Set(value); }
            public bool Tragschicht { get => Get<bool>(); set => Set(value); }
            public int Bemessungstufe { get => Get<int>(); set => Set(value); }
            public int HMA_modus { get => Get<int>(); set => Set(value); }
            public int Bitumenart { get => Get<int>(); set => Set(value); }
            public long FID_bitumen { get => Get<long>(); set => Set(value); }
            public double Vertrauensniveau_bitumen { get => Get<double>(); set => Set(value); }
            public double S_min { get => Get<double>(); set => Set(value); }
            public int GVO_anforderung { get => Get<int>(); set => Set(value); }
            public double Epsilon6 { get => Get<double>(); set => Set(value); }
            public int U_klasse { get => Get<int>(); set => Set(value); }
            public double Bindemittelgehalt { get => Get<double>(); set => Set(value); }
            public double Hohlraumgehalt { get => Get<double>(); set => Set(value); }
            public double Rohdichte_bindemittel { get => Get<double>(); set => Set(value); }
            public double Raumdichte_PK { get => Get<double>(); set => Set(value); }
            public double VMA { get => Get<double>(); set => Set(value); }
            public double VFB { get => Get<double>(); set => Set(value); }
            public double EMod1 { get => Get<double>(); set => Set(value); }
            public double EMod2 { get => Get<double>(); set => Set(value); }
            public double EMod3 { get => Get<double>(); set => Set(value); }
            public double EMod4 { get => Get<double>(); set => Set(value); }
            public double EMod5 { get => Get<double>(); set => Set(value); }
            public double EMod6 { get => Get<double>(); set => Set(value); }
            public double EMod7 { get => Get<double>(); set => Set(value); }
            public double EMod8 { get => Get<double>(); set => Set(value); }
            public double EMod9 { get => Get<double>(); set => Set(value); }
            public double EMod10 { get => Get<double>(); set => Set(value); }
            public double EMod11 { get => Get<double>(); set => Set(value); }
            public double EMod12 { get => Get<double>(); set => Set(value); }
            /// <summary>
            /// Each column from Bemessungstufe through VFB has an IsXNull check here, to be used
            /// before its getter. Reading a DBNull value throws instead.
            /// </summary>
            public bool IsBemessungstufeNull() => IsNull("Bemessungstufe");
            public void SetBemessungstufeNull() => SetNull("Bemessungstufe");
            public bool IsHMA_modusNull() => IsNull("HMA_modus");
            public void SetHMA_modusNull() => SetNull("HMA_modus");
            public bool IsBitumenartNull() => IsNull("Bitumenart");
            public void SetBitumenartNull() => SetNull("Bitumenart");
            public bool IsFID_bitumenNull() => IsNull("FID_bitumen");
            public void SetFID_bitumenNull() => SetNull("FID_bitumen");
            public bool IsVertrauensniveau_bitumenNull() => IsNull("Vertrauensniveau_bitumen");
            public void SetVertrauensniveau_bitumenNull() => SetNull("Vertrauensniveau_bitumen");
            public bool IsS_minNull() => IsNull("S_min");
            public void SetS_minNull() => SetNull("S_min");
            public bool IsGVO_anforderungNull() => IsNull("GVO_anforderung");
            public bool IsEpsilon6Null() => IsNull("Epsilon6");
            public bool IsU_klasseNull() => IsNull("U_klasse");
            public void SetU_klasseNull() => SetNull("U_klasse");
            public bool IsBindemittelgehaltNull() => IsNull("Bindemittelgehalt");
            public void SetBindemittelgehaltNull() => SetNull("Bindemittelgehalt");
            public bool IsHohlraumgehaltNull() => IsNull("Hohlraumgehalt");
            public void SetHohlraumgehaltNull() => SetNull("Hohlraumgehalt");
            public bool IsRohdichte_bindemittelNull() => IsNull("Rohdichte_bindemittel");
            public void SetRohdichte_bindemittelNull() => SetNull("Rohdichte_bindemittel");
            public bool IsRaumdichte_PKNull() => IsNull("Raumdichte_PK");
            public void SetRaumdichte_PKNull() => SetNull("Raumdichte_PK");
            public bool IsVMANull() => IsNull("VMA");
            public void SetVMANull() => SetNull("VMA");
            public bool IsVFBNull() => IsNull("VFB");
            public void SetVFBNull() => SetNull("VFB");
            /// <summary>
            /// The setter writes the given Berechnung row's ID_berechnung into FID_berechnung. A
            /// layer can therefore be attached to a calculation that still carries its negative
            /// key.
            /// </summary>
            public BerechnungRow BerechnungRow { get => Parent<BerechnungRow>("FK_BerechnungSchicht_0_0"); set => SetParent("FK_BerechnungSchicht_0_0", value); }
            /// <summary>
            /// This link is read-only; it changes through FID_bitumen. It is null when FID_bitumen
            /// is null or matches no Bitumen row.
            /// </summary>
            public BitumenRow BitumenRow => Parent<BitumenRow>("FK_BerechnungSchicht_1_0");
        }

        public class BerechnungTemperaturDataTable : TypedTable<BerechnungTemperaturRow>
        {
            /// <summary>
            /// Periode is int. The three temperature columns, one each for Deck-, Binder- and
            /// Tragschicht, are double.
            /// </summary>
            public BerechnungTemperaturDataTable() : base("BerechnungTemperatur", "ID_berechnung_temperatur FID_berechnung Periode:i " +
                "Temperatur_deckschicht Temperatur_binderschicht Temperatur_tragschicht") { }
            protected override DataRow NewRowFromBuilder(DataRowBuilder rb) => new BerechnungTemperaturRow(rb);
            public BerechnungTemperaturRow NewBerechnungTemperaturRow() => (BerechnungTemperaturRow)NewRow();
            public void AddBerechnungTemperaturRow(BerechnungTemperaturRow row) => Rows.Add(row);
        }

        public class BerechnungTemperaturRow : TypedRow
        {
            internal BerechnungTemperaturRow(DataRowBuilder rb) : base(rb) { }
            public long ID_berechnung_temperatur { get => Get<long>(); set => Set(value); }
            public long FID_berechnung { get => Get<long>(); set => Set(value); }
            public int Periode { get => Get<int>(); set => Set(value); }
            public double Temperatur_deckschicht { get => Get<double>(); set => Set(value); }
            public double Temperatur_binderschicht { get => Get<double>(); set => Set(value); }
            public double Temperatur_tragschicht { get => Get<double>(); set => Set(value); }
        }

        public class BerechnungFahrzeugDataTable : TypedTable<BerechnungFahrzeugRow>
        {
            /// <summary>
            /// Links a calculation through FID_berechnung to a vehicle through FID_fahrzeug.
            /// Haeufigkeit_gruppe, Cges and g1 to sigma2 are double; the shared names have the same
            /// type as in Fahrzeug.
            /// </summary>
            public BerechnungFahrzeugDataTable() : base("BerechnungFahrzeug", "ID_berechnung_fahrzeug FID_berechnung FID_fahrzeug Haeufigkeit_gruppe Cges " +
                "g1 mu1 sigma1 g2 mu2 sigma2") { }
            protected override DataRow NewRowFromBuilder(DataRowBuilder rb) => new BerechnungFahrzeugRow(rb);
            public BerechnungFahrzeugRow NewBerechnungFahrzeugRow() => (BerechnungFahrzeugRow)NewRow();
            public void AddBerechnungFahrzeugRow(BerechnungFahrzeugRow row) => Rows.Add(row);
        }

        public class BerechnungFahrzeugRow : TypedRow
        {
            internal BerechnungFahrzeugRow(DataRowBuilder rb) : base(rb) { }
            public long ID_berechnung_fahrzeug { get => Get<long>(); set => Set(value); }
            public long FID_berechnung { get => Get<long>(); set => Set(value); }
            public long FID_fahrzeug { get => Get<long>(); set => Set(value); }
            public double Haeufigkeit_gruppe { get => Get<double>(); set => Set(value); }
            public double Cges { get => Get<double>(); set => Set(value); }
            public double g1 { get => Get<double>(); set => Set(value); }
            public double mu1 { get => Get<double>(); set => Set(value); }
            public double sigma1 { get => Get<double>(); set => Set(value); }
            public double g2 { get => Get<double>(); set => Set(value); }
            public double mu2 { get => Get<double>(); set => Set(value); }
            public double sigma2 { get => Get<double>(); set => Set(value); }
            /// <summary>
            /// Resolves the vehicle through FK_BerechnungFahrzeug_1_0 by matching FID_fahrzeug
            /// against Fahrzeug.ID_fahrzeug.
            /// </summary>
            public FahrzeugRow FahrzeugRow => Parent<FahrzeugRow>("FK_BerechnungFahrzeug_1_0");
            /// <summary>
            /// Returns the BerechnungFahrzeugAchse rows whose FID_berechnung_fahrzeug equals this
            /// row's ID_berechnung_fahrzeug.
            /// </summary>
            public BerechnungFahrzeugAchseRow[] GetBerechnungFahrzeugAchseRows() => Children<BerechnungFahrzeugAchseRow>("FK_BerechnungFahrzeugAchse_0_0");
        }

        public class BerechnungFahrzeugAchseDataTable : TypedTable<BerechnungFahrzeugAchseRow>
        {
            /// <summary>
            /// Nummer_achse is int, while a, b, Achspos_min and Achspos_max are double. The layout
            /// matches FahrzeugAchse except for the names of the key and number columns.
            /// </summary>
            public BerechnungFahrzeugAchseDataTable() : base("BerechnungFahrzeugAchse", "ID_berechnung_fahrzeug_achse FID_berechnung_fahrzeug Nummer_achse:i " +
                "a b Achspos_min Achspos_max") { }
            protected override DataRow NewRowFromBuilder(DataRowBuilder rb) => new BerechnungFahrzeugAchseRow(rb);
            public BerechnungFahrzeugAchseRow NewBerechnungFahrzeugAchseRow() => (BerechnungFahrzeugAchseRow)NewRow();
            public void AddBerechnungFahrzeugAchseRow(BerechnungFahrzeugAchseRow row) => Rows.Add(row);
        }

        public class BerechnungFahrzeugAchseRow : TypedRow
        {
            internal BerechnungFahrzeugAchseRow(DataRowBuilder rb) : base(rb) { }
            public long ID_berechnung_fahrzeug_achse { get => Get<long>(); set => Set(value); }
            public long FID_berechnung_fahrzeug { get => Get<long>(); set => Set(value); }
            public int Nummer_achse { get => Get<int>(); set => Set(value); }
            public double a { get => Get<double>(); set => Set(value); }
            public double b { get => Get<double>(); set => Set(value); }
            public double Achspos_min { get => Get<double>(); set => Set(value); }
            public double Achspos_max { get => Get<double>(); set => Set(value); }
        }

        public class BerechnungEModKonstantenDataTable : TypedTable<BerechnungEModKonstantenRow>
        {
            /// <summary>
            /// No relation uses this table. Bemessungsmethode and Bitumenart are int, and every
            /// other non-key column is double.
            /// </summary>
            public BerechnungEModKonstantenDataTable() : base("BerechnungEModKonstanten", "ID_emod_konstanten Bemessungsmethode:i Bitumenart:i Vertrauensniveau " +
                "r s Parameter_a Parameter_b Parameter_c Parameter_d") { }
            protected override DataRow NewRowFromBuilder(DataRowBuilder rb) => new BerechnungEModKonstantenRow(rb);
        }

        public class BerechnungEModKonstantenRow : TypedRow
        {
            internal BerechnungEModKonstantenRow(DataRowBuilder rb) : base(rb) { }
            public long ID_emod_konstanten { get => Get<long>(); set => Set(value); }
            public int Bemessungsmethode { get => Get<int>(); set => Set(value); }
            public int Bitumenart { get => Get<int>(); set => Set(value); }
            public double Vertrauensniveau { get => Get<double>(); set => Set(value); }
            public double r { get => Get<double>(); set => Set(value); }
            public double s { get => Get<double>(); set => Set(value); }
            public double Parameter_a { get => Get<double>(); set => Set(value); }
            public double Parameter_b { get => Get<double>(); set => Set(value); }
            public double Parameter_c { get => Get<double>(); set => Set(value); }
            public double Parameter_d { get => Get<double>(); set => Set(value); }
        }

        public class BemessungsstufeVerkehrDataTable : TypedTable<BemessungsstufeVerkehrRow>
        {
            /// <summary>
            /// This is the only table whose key is int, so its row getter uses Get&lt;int&gt;
            /// rather than Get&lt;long&gt; and the key gets no automatic value.
            /// </summary>
            public BemessungsstufeVerkehrDataTable() : base("BemessungsstufeVerkehr", "ID_bemessungsstufe_verkehr:i Bezeichnung:s Anmerkung:s") { }
            protected override DataRow NewRowFromBuilder(DataRowBuilder rb) => new BemessungsstufeVerkehrRow(rb);
        }

        public class BemessungsstufeVerkehrRow : TypedRow
        {
            internal BemessungsstufeVerkehrRow(DataRowBuilder rb) : base(rb) { }
            public int ID_bemessungsstufe_verkehr { get => Get<int>(); set => Set(value); }
            public string Bezeichnung { get => Get<string>(); set => Set(value); }
            public string Anmerkung { get => Get<string>(); set => Set(value); }
        }

        public class BitumenDataTable : TypedTable<BitumenRow>
        {
            /// <summary>
            /// Bitumen is the parent of BerechnungSchicht through FK_BerechnungSchicht_1_0 on
            /// FID_bitumen. Bitumenart is int, and r and s are double.
            /// </summary>
            public BitumenDataTable() : base("Bitumen", "ID_bitumen Bezeichnung:s Bitumenart:i r s") { }
            protected override DataRow NewRowFromBuilder(DataRowBuilder rb) => new BitumenRow(rb);
        }

        public class BitumenRow : TypedRow
        {
            internal BitumenRow(DataRowBuilder rb) : base(rb) { }
            public long ID_bitumen { get => Get<long>(); set => Set(value); }
            public string Bezeichnung { get => Get<string>(); set => Set(value); }
            public int Bitumenart { get => Get<int>(); set => Set(value); }
            public double r { get => Get<double>(); set => Set(value); }
            public double s { get => Get<double>(); set => Set(value); }
        }

        public class FahrzeugDataTable : TypedTable<FahrzeugRow>
        {
            /// <summary>
            /// Icon:y makes Icon a byte[] column and Anzahl_achsen an int. Every other untyped
            /// column is double.
            /// </summary>
            public FahrzeugDataTable() : base("Fahrzeug", "ID_fahrzeug Bezeichnung:s Icon:y Anzahl_achsen:i Haeufigkeit_gruppe Anmerkung:s " +
                "Gewichtsbereich_start Gewichtsbereich_ende g1 mu1 sigma1 g2 mu2 sigma2") { }
            protected override DataRow NewRowFromBuilder(DataRowBuilder rb) => new FahrzeugRow(rb);
            public FahrzeugRow NewFahrzeugRow() => (FahrzeugRow)NewRow();
            public void AddFahrzeugRow(FahrzeugRow row) => Rows.Add(row);
            /// <summary>
            /// Each column property looks its column up by name on every call. DataColumnCollection
            /// returns null for a name that is not in the spec.
            /// </summary>
            public DataColumn ID_fahrzeugColumn => Columns["ID_fahrzeug"];
            public DataColumn Haeufigkeit_gruppeColumn => Columns["Haeufigkeit_gruppe"];
            public DataColumn Gewichtsbereich_startColumn => Columns["Gewichtsbereich_start"];
            public DataColumn Gewichtsbereich_endeColumn => Columns["Gewichtsbereich_ende"];
        }

        public class FahrzeugRow : TypedRow
        {
            internal FahrzeugRow(DataRowBuilder rb) : base(rb) { }
            public long ID_fahrzeug { get => Get<long>(); set => Set(value); }
            public string Bezeichnung { get => Get<string>(); set => Set(value); }
            /// <summary>
            /// The getter's cast is a reference cast to byte[], and it throws while the field is
            /// DBNull, so check IsIconNull first.
            /// </summary>
            public byte[] Icon { get => Get<byte[]>(); set => Set(value); }
            public int Anzahl_achsen { get => Get<int>(); set => Set(value); }
            public double Haeufigkeit_gruppe { get => Get<double>(); set => Set(value); }
            public string Anmerkung { get => Get<string>(); set => Set(value); }
            public double Gewichtsbereich_start { get => Get<double>(); set => Set(value); }
            public double Gewichtsbereich_ende { get => Get<double>(); set => Set(value); }
            public double g1 { get => Get<double>(); set => Set(value); }
            public double mu1 { get => Get<double>(); set => Set(value); }
            public double sigma1 { get => Get<double>(); set => Set(value); }
            public double g2 { get => Get<double>(); set => Set(value); }
            public double mu2 { get => Get<double>(); set => Set(value); }
            public double sigma2 { get => Get<double>(); set => Set(value); }
            public bool IsAnmerkungNull() => IsNull("Anmerkung");
            public bool IsIconNull() => IsNull("Icon");
            public void SetIconNull() => SetNull("Icon");
            /// <summary>
            /// Both child arrays match on FID_fahrzeug: FahrzeugAchse rows through
            /// FK_FahrzeugAchse_0_0, and FahrzeugGesamtgewicht rows through
            /// FK_FahrzeugGesamtgewicht_0_0.
            /// </summary>
            public FahrzeugAchseRow[] GetFahrzeugAchseRows() => Children<FahrzeugAchseRow>("FK_FahrzeugAchse_0_0");
            public FahrzeugGesamtgewichtRow[] GetFahrzeugGesamtgewichtRows() => Children<FahrzeugGesamtgewichtRow>("FK_FahrzeugGesamtgewicht_0_0");
        }

        public class FahrzeugAchseDataTable : TypedTable<FahrzeugAchseRow>
        {
            /// <summary>
            /// The key is named ID_achse, not after the table. Nummer is int, and the rest of the
            /// columns after FID_fahrzeug are double.
            /// </summary>
            public FahrzeugAchseDataTable() : base("FahrzeugAchse", "ID_achse FID_fahrzeug Nummer:i a b Achspos_min Achspos_max") { }
            protected override DataRow NewRowFromBuilder(DataRowBuilder rb) => new FahrzeugAchseRow(rb);
            public FahrzeugAchseRow NewFahrzeugAchseRow() => (FahrzeugAchseRow)NewRow();
            public void AddFahrzeugAchseRow(FahrzeugAchseRow row) => Rows.Add(row);
            public DataColumn ID_achseColumn => Columns["ID_achse"];
            public DataColumn FID_fahrzeugColumn => Columns["FID_fahrzeug"];
            public DataColumn NummerColumn => Columns["Nummer"];
            public DataColumn aColumn => Columns["a"];
            public DataColumn bColumn => Columns["b"];
            public DataColumn Achspos_minColumn => Columns["Achspos_min"];
            public DataColumn Achspos_maxColumn => Columns["Achspos_max"];
        }

        public class FahrzeugAchseRow : TypedRow
        {
            internal FahrzeugAchseRow(DataRowBuilder rb) : base(rb) { }
            public long ID_achse { get => Get<long>(); set => Set(value); }
            public long FID_fahrzeug { get => Get<long>(); set => Set(value); }
            public int Nummer { get => Get<int>(); set => Set(value); }
            public double a { get => Get<double>(); set => Set(value); }
            public double b { get => Get<double>(); set => Set(value); }
            public double Achspos_min { get => Get<double>(); set => Set(value); }
            public double Achspos_max { get => Get<double>(); set => Set(value); }
            /// <summary>
            /// The setter writes the given Fahrzeug row's ID_fahrzeug into FID_fahrzeug, so an axle
            /// can be attached to a vehicle that still has a negative key.
            /// </summary>
            public FahrzeugRow FahrzeugRow { get => Parent<FahrzeugRow>("FK_FahrzeugAchse_0_0"); set => SetParent("FK_FahrzeugAchse_0_0", value); }
        }

        public class FahrzeugGesamtgewichtDataTable : TypedTable<FahrzeugGesamtgewichtRow>
        {
            /// <summary>
            /// Apart from the two Int64 key columns, every column here is double, including
            /// Gesamtgewicht, q and Last1 to Last5.
            /// </summary>
            public FahrzeugGesamtgewichtDataTable() : base("FahrzeugGesamtgewicht", "ID_gesamtgewicht FID_fahrzeug Gesamtgewicht q Last1 Last2 Last3 Last4 Last5") { }
            protected override DataRow NewRowFromBuilder(DataRowBuilder rb) => new FahrzeugGesamtgewichtRow(rb);
            public FahrzeugGesamtgewichtRow NewFahrzeugGesamtgewichtRow() => (FahrzeugGesamtgewichtRow)NewRow();
            public void AddFahrzeugGesamtgewichtRow(FahrzeugGesamtgewichtRow row) => Rows.Add(row);
            public DataColumn ID_gesamtgewichtColumn => Columns["ID_gesamtgewicht"];
            public DataColumn FID_fahrzeugColumn => Columns["FID_fahrzeug"];
            public DataColumn GesamtgewichtColumn => Columns["Gesamtgewicht"];
            public DataColumn qColumn => Columns["q"];
            public DataColumn Last1Column => Columns["Last1"];
            public DataColumn Last2Column => Columns["Last2"];
            public DataColumn Last3Column => Columns["Last3"];
            public DataColumn Last4Column => Columns["Last4"];
            public DataColumn Last5Column => Columns["Last5"];
        }

        public class FahrzeugGesamtgewichtRow : TypedRow
        {
            internal FahrzeugGesamtgewichtRow(DataRowBuilder rb) : base(rb) { }
            public long ID_gesamtgewicht { get => Get<long>(); set => Set(value); }
            public long FID_fahrzeug { get => Get<long>(); set => Set(value); }
            public double Gesamtgewicht { get => Get<double>(); set => Set(value); }
            public double q { get => Get<double>(); set => Set(value); }
            public double Last1 { get => Get<double>(); set => Set(value); }
            public double Last2 { get => Get<double>(); set => Set(value); }
            public double Last3 { get => Get<double>(); set => Set(value); }
            public double Last4 { get => Get<double>(); set => Set(value); }
            public double Last5 { get => Get<double>(); set => Set(value); }
            /// <summary>
            /// Last3, Last4 and Last5 can be reset to DBNull. Reading any Last column while it is
            /// DBNull throws StrongTypingException.
            /// </summary>
            public void SetLast3Null() => SetNull("Last3");
            public void SetLast4Null() => SetNull("Last4");
            public void SetLast5Null() => SetNull("Last5");
            /// <summary>
            /// Like the axle link, this setter copies the vehicle's ID_fahrzeug into FID_fahrzeug.
            /// </summary>
            public FahrzeugRow FahrzeugRow { get => Parent<FahrzeugRow>("FK_FahrzeugGesamtgewicht_0_0"); set => SetParent("FK_FahrzeugGesamtgewicht_0_0", value); }
        }

        public class KonstantenDataTable : TypedTable<KonstantenRow>
        {
            /// <summary>
            /// The four constants are double columns next to the auto-incrementing Int64 key.
            /// </summary>
            public KonstantenDataTable() : base("Konstanten", "ID_konstanten SB1_Strassenbaubitumen SB2_strassenbaubitumen SB1_pmB SB2_pmB") { }
            protected override DataRow NewRowFromBuilder(DataRowBuilder rb) => new KonstantenRow(rb);
        }

        public class KonstantenRow : TypedRow
        {
            internal KonstantenRow(DataRowBuilder rb) : base(rb) { }
            public long ID_konstanten { get => Get<long>(); set => Set(value); }
            public double SB1_Strassenbaubitumen { get => Get<double>(); set => Set(value); }
            public double SB2_strassenbaubitumen { get => Get<double>(); set => Set(value); }
            public double SB1_pmB { get => Get<double>(); set => Set(value); }
            public double SB2_pmB { get => Get<double>(); set => Set(value); }
        }

        public class ProjektdatenDataTable : TypedTable<ProjektdatenRow>
        {
            /// <summary>
            /// Every column except the Int64 key and the DateTime Datum is a string.
            /// </summary>
            public ProjektdatenDataTable() : base("Projektdaten", "ID_projektdaten Projektname:s Projektnummer:s Sachbearbeiter:s Auftraggeber:s Datum:t Anmerkung:s") { }
            protected override DataRow NewRowFromBuilder(DataRowBuilder rb) => new ProjektdatenRow(rb);
        }

        public class ProjektdatenRow : TypedRow
        {
            internal ProjektdatenRow(DataRowBuilder rb) : base(rb) { }
            public long ID_projektdaten { get => Get<long>(); set => Set(value); }
            public string Projektname { get => Get<string>(); set => Set(value); }
            public string Projektnummer { get => Get<string>(); set => Set(value); }
            public string Sachbearbeiter { get => Get<string>(); set => Set(value); }
            public string Auftraggeber { get => Get<string>(); set => Set(value); }
            public DateTime Datum { get => Get<DateTime>(); set => Set(value); }
            public string Anmerkung { get => Get<string>(); set => Set(value); }
        }

        public class RVSVersionDataTable : TypedTable<RVSVersionRow>
        {
            /// <summary>
            /// ID_RVS_Version is an auto-incrementing Int64 key. Berechnung.FID_RVSVersion holds
            /// such a value, but no relation links the two tables.
            /// </summary>
            public RVSVersionDataTable() : base("RVSVersion", "ID_RVS_Version Name:s Datum:t") { }
            protected override DataRow NewRowFromBuilder(DataRowBuilder rb) => new RVSVersionRow(rb);
        }

        public class RVSVersionRow : TypedRow
        {
            internal RVSVersionRow(DataRowBuilder rb) : base(rb) { }
            public long ID_RVS_Version { get => Get<long>(); set => Set(value); }
            public string Name { get => Get<string>(); set => Set(value); }
            public DateTime Datum { get => Get<DateTime>(); set => Set(value); }
        }

        public class TempzoneDataTable : TypedTable<TempzoneRow>
        {
            /// <summary>
            /// Farbe is int and Max_hoehe is double. Tempzone is the parent in four relations: of
            /// Berechnung, Tempprofil, TempzoneOrt and TempzonePolygon.
            /// </summary>
            public TempzoneDataTable() : base("Tempzone", "ID_tempzone Bezeichnung:s Farbe:i Max_hoehe Anmerkung:s") { }
            protected override DataRow NewRowFromBuilder(DataRowBuilder rb) => new TempzoneRow(rb);
            /// <summary>
            /// Returns null when no Tempzone row has the given ID.
            /// </summary>
            public TempzoneRow FindByID_tempzone(long id) => (TempzoneRow)Rows.Find(id);
        }

        public class TempzoneRow : TypedRow
        {
            internal TempzoneRow(DataRowBuilder rb) : base(rb) { }
            public long ID_tempzone { get => Get<long>(); set => Set(value); }
            public string Bezeichnung { get => Get<string>(); set => Set(value); }
            public int Farbe { get => Get<int>(); set => Set(value); }
            public double Max_hoehe { get => Get<double>(); set => Set(value); }
            public string Anmerkung { get => Get<string>(); set => Set(value); }
            /// <summary>
            /// Profiles and polygons are matched on FID_tempzone. Places are only reached from the
            /// TempzoneOrt side, through its TempzoneRow property.
            /// </summary>
            public TempprofilRow[] GetTempprofilRows() => Children<TempprofilRow>("FK_Tempprofil_0_0");
            public TempzonePolygonRow[] GetTempzonePolygonRows() => Children<TempzonePolygonRow>("FK_TempzonePolygon_0_0");
        }

        public class TempprofilDataTable : TypedTable<TempprofilRow>
        {
            /// <summary>
            /// h1 and Bemessungstemperatur1 to 12 are double columns, and FID_tempzone is the Int64
            /// link to Tempzone.
            /// </summary>
            public TempprofilDataTable() : base("Tempprofil", "ID_tempprofil FID_tempzone h1 Bemessungstemperatur1 Bemessungstemperatur2 Bemessungstemperatur3 " +
                "Bemessungstemperatur4 Bemessungstemperatur5 Bemessungstemperatur6 Bemessungstemperatur7 Bemessungstemperatur8 Bemessungstemperatur9 " +
                "Bemessungstemperatur10 Bemessungstemperatur11 Bemessungstemperatur12") { }
            protected override DataRow NewRowFromBuilder(DataRowBuilder rb) => new TempprofilRow(rb);
        }

        public class TempprofilRow : TypedRow
        {
            internal TempprofilRow(DataRowBuilder rb) : base(rb) { }
            public long ID_tempprofil { get => Get<long>(); set => Set(value); }
            public long FID_tempzone { get => Get<long>(); set => Set(value); }
            public double h1 { get => Get<double>(); set => Set(value); }
            public double Bemessungstemperatur1 { get => Get<double>(); set => Set(value); }
            public double Bemessungstemperatur2 { get => Get<double>(); set => Set(value); }
            public double Bemessungstemperatur3 { get => Get<double>(); set => Set(value); }
            public double Bemessungstemperatur4 { get => Get<double>(); set => Set(value); }
            public double Bemessungstemperatur5 { get => Get<double>(); set => Set(value); }
            public double Bemessungstemperatur6 { get => Get<double>(); set => Set(value); }
            public double Bemessungstemperatur7 { get => Get<double>(); set => Set(value); }
            public double Bemessungstemperatur8 { get => Get<double>(); set => Set(value); }
            public double Bemessungstemperatur9 { get => Get<double>(); set => Set(value); }
            public double Bemessungstemperatur10 { get => Get<double>(); set => Set(value); }
            public double Bemessungstemperatur11 { get => Get<double>(); set => Set(value); }
            public double Bemessungstemperatur12 { get => Get<double>(); set => Set(value); }
        }

        public class TempzoneOrtDataTable : TypedTable<TempzoneOrtRow>
        {
            /// <summary>
            /// Bundesland and Ort are strings, and Latitude and Longitude are double.
            /// </summary>
            public TempzoneOrtDataTable() : base("TempzoneOrt", "ID_tempzone_ort FID_tempzone Bundesland:s Ort:s Latitude Longitude") { }
            protected override DataRow NewRowFromBuilder(DataRowBuilder rb) => new TempzoneOrtRow(rb);
        }

        public class TempzoneOrtRow : TypedRow
        {
            internal TempzoneOrtRow(DataRowBuilder rb) : base(rb) { }
            public long ID_tempzone_ort { get => Get<long>(); set => Set(value); }
            public long FID_tempzone { get => Get<long>(); set => Set(value); }
            public string Bundesland { get => Get<string>(); set => Set(value); }
            public string Ort { get => Get<string>(); set => Set(value); }
            public double Latitude { get => Get<double>(); set => Set(value); }
            public double Longitude { get => Get<double>(); set => Set(value); }
            /// <summary>
            /// Latitude and Longitude may be DBNull, so check them with these methods before
            /// reading the coordinates.
            /// </summary>
            public bool IsLatitudeNull() => IsNull("Latitude");
            public bool IsLongitudeNull() => IsNull("Longitude");
            /// <summary>
            /// Resolves the parent zone through FK_TempzoneOrt_0_0. A Berechnung row reaches a
            /// place from the other side, through FK_Berechnung_1_0 on FID_tempzone_ort.
            /// </summary>
            public TempzoneRow TempzoneRow => Parent<TempzoneRow>("FK_TempzoneOrt_0_0");
        }

        public class TempzonePolygonDataTable : TypedTable<TempzonePolygonRow>
        {
            /// <summary>
            /// This table holds only its key and FID_tempzone. The polygon's coordinates are kept
            /// as TempzonePolygonPoint rows.
            /// </summary>
            public TempzonePolygonDataTable() : base("TempzonePolygon", "ID_tempzone_polygon FID_tempzone") { }
            protected override DataRow NewRowFromBuilder(DataRowBuilder rb) => new TempzonePolygonRow(rb);
        }

        public class TempzonePolygonRow : TypedRow
        {
            internal TempzonePolygonRow(DataRowBuilder rb) : base(rb) { }
            public long ID_tempzone_polygon { get => Get<long>(); set => Set(value); }
            public long FID_tempzone { get => Get<long>(); set => Set(value); }
            /// <summary>
            /// Returns the points whose FID_tempzone_polygon equals this row's ID_tempzone_polygon.
            /// </summary>
            public TempzonePolygonPointRow[] GetTempzonePolygonPointRows() => Children<TempzonePolygonPointRow>("FK_TempzonePolygonPoint_0_0");
        }

        public class TempzonePolygonPointDataTable : TypedTable<TempzonePolygonPointRow>
        {
            /// <summary>
            /// Latitude and Longitude are double columns with no null check on the row, so reading
            /// one that is DBNull throws.
            /// </summary>
            public TempzonePolygonPointDataTable() : base("TempzonePolygonPoint", "ID_tempzone_polygon_point FID_tempzone_polygon Latitude Longitude") { }
            protected override DataRow NewRowFromBuilder(DataRowBuilder rb) => new TempzonePolygonPointRow(rb);
        }

        public class TempzonePolygonPointRow : TypedRow
        {
            internal TempzonePolygonPointRow(DataRowBuilder rb) : base(rb) { }
            public long ID_tempzone_polygon_point { get => Get<long>(); set => Set(value); }
            public long FID_tempzone_polygon { get => Get<long>(); set => Set(value); }
            public double Latitude { get => Get<double>(); set => Set(value); }
            public double Longitude { get => Get<double>(); set => Set(value); }
        }
    }
}
