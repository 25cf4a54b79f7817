using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace TalneZo.Tests
{
    [CollectionDefinition("Program")]
    public class ProgramCollection : ICollectionFixture<ProgramFixture> { }

    /// <summary>Starts the program as Main does (Program.frm1 on its own UI thread, Load run) with its settings in a temp folder.</summary>
    public sealed class ProgramFixture : IDisposable
    {
        public string SettingsDir { get; }
        readonly Thread ui;

        public ProgramFixture()
        {
            SettingsDir = Path.Combine(Path.GetTempPath(), "talnezo-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(SettingsDir);
            Consts.SETTINGS_DIR = SettingsDir;
            var shown = new ManualResetEventSlim();
            Exception error = null;
            ui = new Thread(() =>
            {
                try
                {
                    Program.frm1 = new BalikobotForm();
                    Program.frm1.Shown += (s, e) => shown.Set();
                    Application.Run(Program.frm1);
                }
                catch (Exception ex) { error = ex; shown.Set(); }
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            if (!shown.Wait(TimeSpan.FromSeconds(120))) throw new TimeoutException("the main form did not show");
            if (error != null) throw error;
        }

        /// <summary>Runs code on the form's UI thread, as a user's click would.</summary>
        public T Ui<T>(Func<T> f) => (T)Program.frm1.Invoke(f);
        public void Ui(Action a) => Program.frm1.Invoke(a);
        public Task<T> UiAsync<T>(Func<Task<T>> f) => (Task<T>)Program.frm1.Invoke(f);
        public Task UiAsync(Func<Task> f) => (Task)Program.frm1.Invoke(f);

        public void Dispose()
        {
            try { Program.frm1.BeginInvoke(new Action(() => Program.frm1.Dispose())); } catch (Exception) { }
        }
    }
}
