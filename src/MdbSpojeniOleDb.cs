/*
 * Wraps one OleDb connection and at most one pending transaction behind IMdbSpojeni, so callers
 * run the same SQL whether the database is opened here or through the helper process. Otevri must
 * succeed before any other member is used. Every command built by VytvorPrikaz joins the current
 * transaction if one was started, and query results come back as plain object arrays that stay
 * valid after the reader is closed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace TalneZo
{
    // Přímé spojení s MDB přes OleDb za rozhraním IMdbSpojeni.
    public sealed class MdbSpojeniOleDb : IMdbSpojeni
    {
        private OleDbConnection Spojeni;
        private OleDbTransaction Transakce;

        public bool JeOtevrene
        {
            get { return Spojeni != null && Spojeni.State == ConnectionState.Open; }
        }

        public void Otevri(string Connstring)
        {
            // Reopening first drops any earlier connection and forgets its transaction.
            Zavri();
            // The local variable shadows the field, which is assigned only after Open succeeds, so
            // a failed open leaves JeOtevrene false and no half-open connection behind.
            OleDbConnection Spojeni = new OleDbConnection(Connstring);
            try
            {
                Spojeni.Open();
            }
            catch
            {
                Spojeni.Dispose();
                throw;
            }
            this.Spojeni = Spojeni;
        }

        public void ZacniTransakci()
        {
            Transakce = Spojeni.BeginTransaction();
        }

        public void PotvrdTransakci()
        {
            Transakce.Commit();
            // Cleared so later commands are no longer bound to the finished transaction.
            Transakce = null;
        }

        public void VratTransakci()
        {
            try
            {
                if (Transakce != null) Transakce.Rollback();
            }
            finally
            {
                // Cleared in finally so a failing Rollback still leaves the object ready for a new
                // transaction.
                Transakce = null;
            }
        }

        public int ProvedPrikaz(string Sql, params object[] Parametry)
        {
            using (OleDbCommand Prikaz = VytvorPrikaz(Sql, Parametry))
            {
                return Prikaz.ExecuteNonQuery();
            }
        }

        public object ProvedSkalar(string Sql, params object[] Parametry)
        {
            using (OleDbCommand Prikaz = VytvorPrikaz(Sql, Parametry))
            {
                return Prikaz.ExecuteScalar();
            }
        }

        public List<object[]> NactiRadky(string Sql, params object[] Parametry)
        {
            List<object[]> Radky = new List<object[]>();
            using (OleDbCommand Prikaz = VytvorPrikaz(Sql, Parametry))
            using (OleDbDataReader Ctecka = Prikaz.ExecuteReader())
            {
                while (Ctecka.Read())
                {
                    object[] Radek = new object[Ctecka.FieldCount];
                    // GetValues fills the whole row, keeping DBNull for empty columns.
                    Ctecka.GetValues(Radek);
                    Radky.Add(Radek);
                }
            }
            return Radky;
        }

        private OleDbCommand VytvorPrikaz(string Sql, object[] Parametry)
        {
            // Transakce is null when none was started; while one is pending, OleDb requires every
            // command on the connection to carry it.
            OleDbCommand Prikaz = new OleDbCommand(Sql, Spojeni, Transakce);
            if (Parametry != null)
            {
                for (int I = 0; I < Parametry.Length; I++)
                {
                    // OleDb binds parameters by position, so the names only need to differ;
                    // Parametry must follow the order of the placeholders in Sql, and null is sent
                    // as DBNull.
                    Prikaz.Parameters.AddWithValue("@p" + I.ToString(), Parametry[I] ?? DBNull.Value);
                }
            }
            return Prikaz;
        }

        private void Zavri()
        {
            Transakce = null;
            if (Spojeni != null)
            {
                try { Spojeni.Dispose(); }
                catch (Exception) { }
                Spojeni = null;
            }
        }

        public void Dispose()
        {
            Zavri();
        }
    }
}
