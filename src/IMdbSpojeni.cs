using System;
using System.Collections.Generic;

namespace TalneZo
{
    // Spojení s MDB (Pohoda): přímo přes OleDb (MdbSpojeniOleDb), nebo přes 32bitového pomocníka (MdbSpojeniPomocnik).
    public interface IMdbSpojeni : IDisposable
    {
        bool JeOtevrene { get; }

        void Otevri(string Connstring);

        void ZacniTransakci();

        void PotvrdTransakci();

        void VratTransakci();

        int ProvedPrikaz(string Sql, params object[] Parametry);

        object ProvedSkalar(string Sql, params object[] Parametry);

        List<object[]> NactiRadky(string Sql, params object[] Parametry);
    }
}
