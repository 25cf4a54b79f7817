using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Threading.Tasks;

namespace TalneZo
{
    /// <summary>
    /// Provides access to Balikobot services
    /// </summary>
    public partial class Balikobot
    {
        /// <summary>
        /// Removes the given field from account data
        /// </summary>
        private void RemoveFromData(string x)
        {
            ((dynamic)Data["data"]).Remove(x);
        }
        /// <summary>
        /// Removes the given field from account data
        /// </summary>
        private void RemoveKeyFromData(string x)
        {
            ((dynamic)Data["data"]).Remove(x);
        }

        /// <summary>
        /// Creates packages from Atpacket and gets labels 
        /// </summary>
        /// <param name="orderNumber">Atpacket number of the receipt from which to create a registration</param>
        /// <param name="PrefferedEid">If present - no parameter therefore no eid. Preferred eid to return if multiple are matching defaultEid.</param>
        /// <param name="CheckCosts">(optional) Retrieves calculated costs and their splitting for all valid matching eids in the response costs_by_eid. This is a long operation, use only when needed. If multiple found defaultEid is returned.</param>
        /// <param name="CreateNewEid">If true - then create packet in new eid ignoring eids in list.</param>
        /// <param name="ReturnFinalCarrierId">Return final carrier ID</param>
        /// <returns>List of packages, label URL and final carrier ID</returns>
        public async Task<(List<Package> packages, Uri labels, string finalCarrierId)> CreateAndGetLabelsAtpacket(
            int orderNumber, string PrefferedEid = null, bool CheckCosts = false, bool CreateNewEid = false,
            List<RecordOptionsMulti> ListOfOptionsMulti = null, bool ReturnFinalCarrierId = false)
        {
            if (!CreateNewEid && !String.IsNullOrWhiteSpace(PrefferedEid) && !Settings.Eids.Contains(PrefferedEid))
            {
                throw new Exception("Zadané eid je neplatné: " + PrefferedEid);
            }
            // Executes parameterless API action that does not take any body
            Dictionary<string, object> answer = await RunQuery($"/orders/create/{orderNumber}", new Dictionary<string, object>());

            IEnumerable<dynamic> packages_number = null;
            try
            {
                // A missing data or packages entry throws inside the dynamic lookup and is
                // reported as a refused receipt.
                packages_number = ((dynamic)answer["data"])["packages"];
            }
            catch (Exception)
            {
                throw new Exception("Balikobot odmítlo vložit doklad z atpacketu:" + orderNumber);
            }
            // The carrier id comes from the stored account data, not from the receipt answer.
            var aaa = new Dictionary<string, object> { { "carrier_id", ((dynamic)Data["data"])["carrier_id"] }, { "packages", packages_number } };
            // A null eid is sent to ask for a new account. With no preferred eid, the key is left
            // out entirely.
            if (CreateNewEid)
            {
                aaa.Add("eid", null);
            }
            else
            {
                if (!String.IsNullOrWhiteSpace(PrefferedEid))
                {
                    // A preferred eid that is not in Settings.Eids stops the call before the receipt
                    // is created and before the order request is sent.
                    if (Settings.Eids.Contains(PrefferedEid))
                    {
                        aaa.Add("eid", PrefferedEid);
                    }
                    else
                    {
                        throw new Exception("Zadané eid je neplatné: " + PrefferedEid);
                    }
                }
            }

            if (CheckCosts)
            {
                //costs_by_eid

                RemoveFromData("eid");

                // The calculation is sent the same request body as the order, and an eid chosen
                // below is written into aaa before the order is created with it.
                Dictionary<string, object> answer3 = await RunQuery("/orders/calculate", aaa);

                int cheapestCost = int.MaxValue;

                //cost: Cheapest cost of service
                //eid: Cheapest eid of service
                //costs_by_eid: Costs of service for every valid eid.Eid is key, value is array with cost_eid and cost_pickup

                if (((dynamic)answer3["data"])["cost"] != null)
                {
                    // With no cost in the answer, cheapestCost stays int.MaxValue, so any
                    // permitted eid whose cost_eid plus cost_pickup is below it becomes the
                    // choice.
                    cheapestCost = int.Parse(((dynamic)answer3["data"])["cost"]);
                }
                // Only eids listed in Settings.Eids can replace the current choice, and a later
                // entry wins only when its cost is strictly lower. With cost 120, entries A at
                // 80+30 and B at 70+40 both total 110, so A wins because B does not beat it.
                foreach (var item in ((dynamic)answer3["data"])["costs_by_eid"])
                {
                    int cost = int.Parse((item.Value.cost_eid.ToString())) + int.Parse((item.Value.cost_pickup.ToString()));
                    if (Settings.Eids.Contains(item.Key))
                    {
                        if (cost < cheapestCost)
                        {
                            cheapestCost = cost;
                            RemoveFromData("eid");
                            // Both removal helpers apply the same Remove to the account data, so
                            // this second call acts on the key the line above has already removed.
                            RemoveKeyFromData("eid");
                            aaa["eid"] = item.Key;
                        }
                    }
                }
            }

            Dictionary<string, object> answer2 = await RunQuery("/orders", aaa);

            IEnumerable<dynamic> packages = null;
            try
            {
                packages = ((dynamic)answer2["data"])["packages"];
            }
            catch (Exception)
            {
                throw new Exception("Balikobot odmítlo vložit doklad z atpacketu:" + orderNumber);
            }

            var packages_out = new List<Package>();

            foreach (var item in packages)
            {
                packages_out.Add(new Package

                {
                    package_number = item.package_number?.ToString(),
                    package_id = item.package_id?.ToString()

                });
            }
            if (ListOfOptionsMulti != null)
            {
                // doplňující metody - zpoplatněné - option - multi_exection
                int XX = ListOfOptionsMulti.Count;

                // X counts from 1 so the printed service numbers start at 1.
                int X = 0;
                foreach (var item in ListOfOptionsMulti)
                {
                    X = X + 1;

                    Console.WriteLine("Doplňková služba " + X + ": " + item.name);
                    Console.WriteLine("Doplňkových služeb " + XX + " vybráno.");
                }
            }

            // The label link is built from the first answer's internal_id. The carrier id comes
            // from the second answer and is null unless it was asked for.
            return (packages_out, new Uri("https://test-api.balikobot.cz/en/page/label/" + ((dynamic)answer["data"])["internal_id"] + "?base64=1"), (ReturnFinalCarrierId ? ((dynamic)answer2["data"])["carrier_id"] : null));
        }
    }
}
