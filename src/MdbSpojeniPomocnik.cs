/*
 * Implements the same database interface by driving a separate 32-bit helper executable, which
 * opens the database itself. Spust or SpustAsync starts it with two anonymous pipes and waits up
 * to CasNaPozdrav for a greeting carrying a name, a version and a bitness flag. After that, each
 * operation goes through Posli, which sends one framed message (a command byte followed by its
 * data) and reads one reply whose first byte is 0 on success. Any pipe failure, timeout or bad
 * greeting tears everything down through Ukonci, so the next Otevri starts a fresh process. Errors
 * are passed to the optional ZapisChyby hook before they are thrown.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace TalneZo
{
    // Spojení, které nemá samo MDB otevřené: řídí 32bitového pomocníka TalralioJet.exe,
    // který MDB otevře svým 32bitovým ACE. Nutné u 64bitového Balíkobota,
    // většina PC má ale jen 32bitové ACE. Rámování zpráv + protokol: MdbPomocnikProtokol.
    public sealed class MdbSpojeniPomocnik : IMdbSpojeni
    {
        /// <summary>
        /// How long startup waits for the greeting before the helper is killed; this value also
        /// appears in the timeout message.
        /// </summary>
        private static TimeSpan CasNaPozdrav = TimeSpan.FromSeconds(15);

        private Process Proces;
        private AnonymousPipeServerStream DoPomocnika;
        private AnonymousPipeServerStream ZPomocnika;
        /// <summary>
        /// Set only after the open command succeeds, so JeOtevrene stays false after a failed or
        /// interrupted Otevri.
        /// </summary>
        private bool Otevreno;

        // Nastavuje ho vrstva hlášení chyb.
        // Kdyby selhalo, nesmí to rozbít chybu samotnou.
        public static Action<Exception, string> ZapisChyby;

        /// <summary>
        /// Returns the same exception so it can be used directly in a throw expression; a failing
        /// hook is swallowed so the original error still propagates.
        /// </summary>
        private static Exception Zaznamenej(Exception Chyba)
        {
            try
            {
                ZapisChyby?.Invoke(Chyba, "pomocný program TalralioJet.exe (zápis do Pohody MDB)");
            }
            catch (Exception) { }
            return Chyba;
        }

        // Vedle .exe 64bitového Balíkobota.
        public static string CestaKPomocnikovi()
        {
            string Slozka = Path.GetDirectoryName(typeof(MdbSpojeniPomocnik).Assembly.Location);
            return Path.Combine(Slozka, "TalralioJet.exe");
        }

        public bool JeOtevrene
        {
            get { return Otevreno && Proces != null && !Proces.HasExited; }
        }

        public void Otevri(string Connstring)
        {
            // Cleared first so a failure anywhere below leaves the connection reported as closed.
            Otevreno = false;
            // A helper that has died since the last call is cleaned up and then started again on
            // the next line.
            if (Proces != null && Proces.HasExited) Ukonci();
            if (Proces == null) Spust();
            // Command 1 carries the connection string; a reply with no error only confirms the
            // open, so the reader is disposed at once.
            Posli(1, W => W.Write(Connstring)).Dispose();
            Otevreno = true;
        }

        public void ZacniTransakci()
        {
            // Commands 2, 3 and 4 (begin, commit, rollback) carry no data and return only the
            // status byte.
            Posli(2, null).Dispose();
        }

        public void PotvrdTransakci()
        {
            Posli(3, null).Dispose();
        }

        public void VratTransakci()
        {
            Posli(4, null).Dispose();
        }

        public int ProvedPrikaz(string Sql, params object[] Parametry)
        {
            using (BinaryReader Cteni = Posli(5, W =>
            {
                W.Write(Sql);
                MdbPomocnikProtokol.ZapisParametry(W, Parametry);
            }))
            {
                // The reply to command 5 is the affected-row count as Int32.
                return Cteni.ReadInt32();
            }
        }

        public object ProvedSkalar(string Sql, params object[] Parametry)
        {
            using (BinaryReader Cteni = Posli(6, W =>
            {
                W.Write(Sql);
                MdbPomocnikProtokol.ZapisParametry(W, Parametry);
            }))
            {
                return MdbPomocnikProtokol.PrectiHodnotu(Cteni);
            }
        }

        public List<object[]> NactiRadky(string Sql, params object[] Parametry)
        {
            using (BinaryReader Cteni = Posli(7, W =>
            {
                W.Write(Sql);
                MdbPomocnikProtokol.ZapisParametry(W, Parametry);
            }))
            {
                // The reply to command 7 is a row count, then for each row its column count
                // followed by that many encoded values.
                int Pocet = Cteni.ReadInt32();
                List<object[]> Radky = new List<object[]>(Pocet);
                for (int R = 0; R < Pocet; R++)
                {
                    int PocetSloupcu = Cteni.ReadInt32();
                    object[] Radek = new object[PocetSloupcu];
                    for (int S = 0; S < PocetSloupcu; S++)
                    {
                        Radek[S] = MdbPomocnikProtokol.PrectiHodnotu(Cteni);
                    }
                    Radky.Add(Radek);
                }
                return Radky;
            }
        }

        // Nahodí pomocníka na pozadí a počká na jeho pozdrav, aniž blokuje volajícího.
        public async Task SpustAsync()
        {
            // Mirrors Spust, but the 15 s wait is awaited rather than blocking the caller; an
            // already running helper is reused.
            if (Proces != null && Proces.HasExited) Ukonci();
            if (Proces != null) return;

            string Exe = CestaKPomocnikovi();
            Task<byte[]> Cteni = ZacniSpoustet(Exe);
            bool Ozval;
            using (CancellationTokenSource Zrus = new CancellationTokenSource())
            {
                // WhenAny returns whichever finishes first, so Ozval is true only when the
                // greeting read completed before the delay. The delay is then cancelled so its
                // timer does not linger.
                Ozval = await Task.WhenAny(Cteni, Task.Delay(CasNaPozdrav, Zrus.Token)) == Cteni;
                Zrus.Cancel();
            }
            DokonciSpusteni(Exe, Cteni, Ozval);
        }

        // Spustí pomocníka a počká na pozdrav. Při selhání uzavře roury, ať nevisí a nezdržují nový pokus.
        private void Spust()
        {
            string Exe = CestaKPomocnikovi();
            Task<byte[]> Cteni = ZacniSpoustet(Exe);
            bool Ozval;
            try
            {
                // Wait rethrows a faulted read as AggregateException.
                Ozval = Cteni.Wait(CasNaPozdrav);
            }
            catch (Exception)
            {
                // A faulted read counts as answered; DokonciSpusteni then gets the exception again
                // from Result, leaves the name empty and reports that the helper did not respond.
                Ozval = true; // spuštění neprošlo, DokonciSpusteni dole rozepíše proč
            }
            DokonciSpusteni(Exe, Cteni, Ozval);
        }

        // Vytvoří roury a spustí pomocníka; pozdrav čte na pozadí.
        private Task<byte[]> ZacniSpoustet(string Exe)
        {
            // Checked before any pipe is created, so a missing file leaves no resources open.
            if (!File.Exists(Exe))
            {
                throw Zaznamenej(new FileNotFoundException("Chybí pomocný program " + Exe + ", přes který 64bitová verze Balíkobota zapisuje do Pohody. Přeinstalujte Balíkobota.", Exe));
            }

            // Roury jsou dědičné, aby jejich klientské konce převzal spuštěný pomocník.
            DoPomocnika = new AnonymousPipeServerStream(PipeDirection.Out, HandleInheritability.Inheritable);
            ZPomocnika = new AnonymousPipeServerStream(PipeDirection.In, HandleInheritability.Inheritable);
            try
            {
                // The helper receives the client handle of the outgoing pipe first and the
                // incoming pipe second, both as command-line arguments.
                ProcessStartInfo Info = new ProcessStartInfo(Exe, DoPomocnika.GetClientHandleAsString() + " " + ZPomocnika.GetClientHandleAsString())
                {
                    UseShellExecute = false,
                    CreateNoWindow = true,
                    WorkingDirectory = Path.GetDirectoryName(Exe)
                };
                Proces = Process.Start(Info);
            }
            catch (Exception Chyba)
            {
                // Ukonci disposes both server pipes, which is why the finally block uses
                // null-conditional calls.
                Ukonci();
                Zaznamenej(Chyba);
                throw;
            }
            finally
            {
                // Klientské konce má teď pomocník, nám už netřeba – uvolníme je i při selhání.
                DoPomocnika?.DisposeLocalCopyOfClientHandle();
                ZPomocnika?.DisposeLocalCopyOfClientHandle();
            }

            // Captured in a local so the background read keeps its own stream even if the field is
            // reset later.
            AnonymousPipeServerStream Roura = ZPomocnika;
            // The greeting read blocks, so it runs on a dedicated LongRunning thread that the
            // caller can wait on with a timeout.
            return Task.Factory.StartNew(() => MdbPomocnikProtokol.PrectiZpravu(Roura), CancellationToken.None, TaskCreationOptions.LongRunning, TaskScheduler.Default);
        }

        // Vyhodnotí pozdrav – kdyby přece jen nedorazil, ukončí pomocníka.
        private void DokonciSpusteni(string Exe, Task<byte[]> Cteni, bool Ozval)
        {
            if (!Ozval)
            {
                // Výjimku ze čtení pozdravu převezmeme, ať se neohlásí jako nepozorovaná.
                Cteni.ContinueWith(T => { _ = T.Exception; }, TaskContinuationOptions.OnlyOnFaulted);
                // Killed before Ukonci so the 5 s exit wait there does not add to the delay that
                // has already passed.
                try { Proces.Kill(); }
                catch (Exception) { }
                Ukonci();
                throw Zaznamenej(new TimeoutException("Pomocný program " + Exe + " pro zápis do Pohody se do " + CasNaPozdrav.TotalSeconds.ToString("0") + " s neozval – nejspíš ho zadržel antivirus. Povolte ho v antiviru a zkuste to znovu."));
            }

            string Jmeno = "";
            int Verze = 0;
            bool Jeji86Proces = false;
            try
            {
                // When Ozval is true the task has completed, so Result does not block; a fault or
                // malformed greeting is swallowed and leaves the defaults.
                byte[] Pozdrav = Cteni.Result;
                if (Pozdrav != null)
                {
                    using (BinaryReader R = new BinaryReader(new MemoryStream(Pozdrav), Encoding.UTF8))
                    {
                        Jmeno = R.ReadString();
                        Verze = R.ReadInt32();
                        Jeji86Proces = R.ReadBoolean();
                    }
                }
            }
            catch (Exception) { }
            // With the defaults, a null or unreadable greeting fails the name check. Only name
            // "TalralioJet", version 1 and a false 64-bit flag are accepted.
            if (Jmeno != "TalralioJet" || Verze != 1 || Jeji86Proces)
            {
                string Priciny = Jmeno != "TalralioJet" ? "neozval se" : Verze != 1 ? "je z jiné verze Balíkobota" : "běží jako 64bitový";
                Ukonci();
                throw Zaznamenej(new Exception("Pomocný program " + Exe + " pro zápis do Pohody " + Priciny + ". Přeinstalujte Balíkobota."));
            }
        }

        // Pošle příkaz s jeho daty a vrátí čtení odpovědi. Hlášenou chybu rozepíše,
        // selhání roury převede na srozumitelnou chybu.
        private BinaryReader Posli(byte Prikaz, Action<BinaryWriter> Data)
        {
            // Thrown without logging or teardown, because no process exists to clean up.
            if (Proces == null) throw new InvalidOperationException("Spojení přes pomocný program TalralioJet.exe není otevřené.");
            byte[] Zprava;
            using (MemoryStream Pamet = new MemoryStream())
            {
                using (BinaryWriter Psani = new BinaryWriter(Pamet, Encoding.UTF8))
                {
                    // Written with UTF-8 strings, the same encoding used to read replies.
                    Psani.Write(Prikaz);
                    if (Data != null) Data(Psani);
                    Psani.Flush();
                    Zprava = Pamet.ToArray();
                }
            }
            byte[] Odpoved;
            try
            {
                MdbPomocnikProtokol.PosliZpravu(DoPomocnika, Zprava);
                Odpoved = MdbPomocnikProtokol.PrectiZpravu(ZPomocnika);
            }
            catch (Exception Chyba) when (Chyba is IOException || Chyba is InvalidDataException || Chyba is ObjectDisposedException)
            {
                throw Skoncil(Chyba);
            }
            // A null reply is handled like a broken pipe.
            if (Odpoved == null) throw Skoncil(null);

            BinaryReader Cteni = new BinaryReader(new MemoryStream(Odpoved), Encoding.UTF8);
            // On success, the reader is returned positioned just after the status byte and the
            // caller must dispose it.
            if (Cteni.ReadByte() == 0) return Cteni;

            string Hlaska = Cteni.ReadString();
            Cteni.Dispose();
            // An error reported by the helper is raised as a plain Exception with its message; the
            // helper keeps running and the connection stays usable.
            throw new Exception(Hlaska);
        }

        private Exception Skoncil(Exception Pricina)
        {
            string Konec = "";
            bool Zadrzen = false;
            try
            {
                // If the helper exits within 1 s, its exit code is added to the message; otherwise
                // it counts as hung and Ukonci kills it after its own 5 s wait.
                if (Proces.WaitForExit(1000)) Konec = " (kód " + Proces.ExitCode.ToString() + ")";
                else Zadrzen = true;
            }
            catch (Exception) { }
            Ukonci();
            return Zaznamenej(new Exception("Pomocný program TalralioJet.exe pro zápis do Pohody " + (Zadrzen ? "přestal správně odpovídat a byl ukončen." : "neočekávaně skončil" + Konec + "."), Pricina));
        }

        private void Ukonci()
        {
            Otevreno = false;
            // The outgoing pipe is closed first so the helper's input reaches end of stream before
            // the wait for it to exit.
            try { if (DoPomocnika != null) DoPomocnika.Dispose(); } catch (Exception) { }
            if (Proces != null)
            {
                try { if (!Proces.WaitForExit(5000)) Proces.Kill(); }
                catch (Exception) { }
                Proces.Dispose();
            }
            // The incoming pipe is closed only after the process is gone, which also ends any read
            // still pending on it.
            try { if (ZPomocnika != null) ZPomocnika.Dispose(); } catch (Exception) { }
            Proces = null;
            DoPomocnika = null;
            ZPomocnika = null;
        }

        public void Dispose()
        {
            Ukonci();
        }
    }
}
