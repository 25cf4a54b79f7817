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
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", SettingsDir); // the user settings (user.config) too
            var shown = new ManualResetEventSlim();
            Exception error = null;
            ui = new Thread(() =>
            {
                try
                {
                    Application.EnableVisualStyles();
                    try { Application.SetCompatibleTextRenderingDefault(false); } catch (InvalidOperationException) { } // another test made a window first
                    Program.frm1 = new BalikobotForm();
                    // the test host's own arguments make Load take the unattended branch (no web server, update check,
                    // backup timer, message boxes); afterwards the form answers as after a user's start
                    Program.frm1.Shown += (s, e) => { Program.frm1.IsRunFromCommandLine = false; shown.Set(); };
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
            try { Program.frm1.Invoke(new Action(() => { Program.frm1.Dispose(); Application.ExitThread(); })); } catch (Exception) { }
            ui.Join(10000);
        }
    }
}
