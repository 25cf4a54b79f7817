using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Xunit;

namespace TalneZo.Tests
{
    /// <summary>E-shops and other sources (issue 8) against the stand-ins of stubs/servers/, from the started program.</summary>
    [Collection("Program")]
    public class EshopTests
    {
        const string NoLicence = "Pro tuto funkci nemáte zakoupenou licenci. Prosím kontaktujte mě na info@vendor.example pro další informace.";
        readonly ProgramFixture fx;
        static BalikobotForm F => Program.frm1;

        public EshopTests(ProgramFixture fx) { this.fx = fx; }

        static void Call(string handler) =>
            typeof(BalikobotForm).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(F, new object[] { F, EventArgs.Empty });

        /// <summary>The texts of the message boxes open now, each closed as its OK button would.</summary>
        List<string> CloseMessageBoxes() => fx.Ui(() =>
        {
            var texts = new List<string>();
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList())
            {
                texts.Add(string.Join(" ", f.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                    .Where(x => x.FieldType == typeof(string)).Select(x => x.GetValue(f) as string).Where(s => !string.IsNullOrEmpty(s))));
                f.DialogResult = DialogResult.OK;
                f.Close();
            }
            return texts;
        });

        /// <summary>Starts UI work as a click would and returns the message boxes it shows until it has ended and shown at least <paramref name="expect"/>.</summary>
        async Task<string> Ui(Func<Task> work, int expect = 1)
        {
            var done = new TaskCompletionSource<bool>();
            F.BeginInvoke(new Action(async () =>
            {
                try { await work(); done.SetResult(true); } catch (Exception e) { done.SetException(e); }
            }));
            var texts = new List<string>();
            var until = DateTime.Now.AddSeconds(60);
            while ((!done.Task.IsCompleted || texts.Count < expect) && DateTime.Now < until)
            {
                await Task.Delay(100);
                texts.AddRange(CloseMessageBoxes());
            }
            await done.Task;
            return string.Join(" | ", texts);
        }

        Task<string> Click(string handler) => Ui(() => { Call(handler); return Task.CompletedTask; });

        /// <summary>Loads the orders of a source into the grid as the read button does; returns the records of the grid.</summary>
        async Task<List<Record>> LoadOrders(string source, List<string> numbers = null, int expectMessages = 0)
        {
            await Ui(async () =>
            {
                F.SetObj.OtherSettings.ActualDataSource = source;
                F.SetObj.OrdersDbDir = Consts.SETTINGS_DIR;
                if (F.CmbOrdersFilters.Items.Count == 0) F.CmbOrdersFilters.Items.Add("X = Moje označené");
                F.CmbOrdersFilters.SelectedIndex = 0;
                await F.LoadOrders(false, numbers, false);
            }, expectMessages);
            return fx.Ui(() => F.ListOfRecords.Values.ToList());
        }

        static JObject State(StandIn s, string path = "/state") => JObject.Parse(new WebClient { Encoding = System.Text.Encoding.UTF8 }.DownloadString(s.Url + path));

        [Fact]
        public async Task Job1_BaseLinker_StatusesLoadOrdersAndWriteBackBehindLicence()
        {
            using (var bl = new StandIn("baselinker.py"))
            {
                fx.Ui(() => { F.TxtBLAPIServer.Text = bl.Url; F.TxtBLToken.Text = "spatny"; F.TxtBLIC.Text = "12345678"; F.ChkBLUseDatesInterval2.Checked = false; });
                Assert.Contains("ERROR_BAD_TOKEN", await Click("BtnBLTestConnection_Click"));

                fx.Ui(() => F.TxtBLToken.Text = "bl-token-1");
                Assert.Contains("bylo načteno 3 stavů", await Click("BtnBLTestConnection_Click"));
                fx.Ui(() => Functions.SetValueInCombobox(F.CmbBLStatuses, "1002"));

                var records = await LoadOrders("baselinker");
                Assert.Equal(new[] { "BL2026001", "BL2026002" }, records.Select(r => r.NumberOrder).OrderBy(x => x));
                var cod = records.Single(r => r.NumberOrder == "BL2026001");
                Assert.Equal("5001", cod.PohodaNumber);
                Assert.Equal(2 * 149 + 79, cod.CodPrice);          // goods + delivery - paid
                Assert.Equal("Brno", cod.AddressCity);
                Assert.Equal(0, records.Single(r => r.NumberOrder == "BL2026002").CodPrice);

                fx.Ui(() => F.ChkBLWriteData.Checked = true);
                Assert.Equal(NoLicence, await F.BaseLinkerObj.SendShipmentInfoToBaselinkerWebhook(cod, -10, "", "1003"));
                Assert.Equal(1002, (int)State(bl)["orders"]["5001"]);
            }
        }
    }
}
