using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using Newtonsoft.Json.Linq;
using TalneZo;
using RestSharp;
using System.Threading.Tasks;

namespace TalneZo
{
	/// <summary>
	/// Trida pro provadeni operaci nad baliky skrz talralioa
	/// </summary>
	public partial class Balikobot
	{
		/// <summary>
		/// Tady je samotna definice operace pro Drop a jak se jmenoval dopravce
		/// </summary>
		/// <param name="shipper">Nazev operatora</param>
		/// <param name="packages">
		/// Pole packages
		/// </param>
		public async Task DropAsync(string shipper, List<Package> packages)
		{
			//Check if shipper in param is not null
			if (string.IsNullOrEmpty(shipper))
			{
				throw new Exception("Byl zadán neplatný kód dopravce " + shipper);
			}

			// Check package id exists or count>0
			if (packages == null || packages.Count() == 0)
			{
				// Throw exception
				throw new Exception("Bylo zadáno prázdné ID balíku.");
			}


			JArray jarr = new JArray();
			foreach (Package p in packages)
			{
				// Drop identifies parcels by package_id, while Track uses carrier_id.
				var obj = new JObject { { "id", p.package_id } };
				jarr.Add(obj);
			}
			// send parms
			var res = await ZavolejOperaciAsync(REQUEST_DROP, shipper, shipper, packages, jarr);
			// A reply without a status cannot be judged, so it is treated as a server error.
			if (res["status"] == null)
			{
				throw Functions.CreateException("Neočekávaná odpověď BalíkoBotu.", EXCEPTION_SERVER_ERROR.ToString());
			}

			string status = ConvertStatus(res["status"]);
			// Check if exists error and which
			if (status == "404")
			{
				throw Functions.CreateException("Balík neexistuje nebo již byl odeslán ke svozu.", EXCEPTION_PACKAGE_NOT_EXISTS_OR_TRANSPORTED.ToString());
			}
			else if (status == "405")
			{
				throw Functions.CreateException("Balík již byl odeslán ke svozu.", EXCEPTION_PACKAGE_NOT_EXISTS_OR_TRANSPORTED.ToString());
			}
			else if (status == "413" && res.ContainsKey("message") && res["message"] != null)
			{
				throw Functions.CreateException("Nastala chyba 413 při mazání štítku. Popis chyby: " + (string)res["message"], EXCEPTION_SERVER_ERROR.ToString());
			}
			else if (status != "200")
			{
				throw Functions.CreateException("Neočekávaná odpověď BalíkoBotu, code={" + status + "}.", EXCEPTION_SERVER_ERROR.ToString());
			}
		}

		/// <summary>
		/// Tady je samotna definice operace pro Track a jak se jmenovala dopravce
		/// </summary>
		public async Task<Dictionary<string, List<string>>> TrackAsync(string shipper, List<Package> packages)
		{
			//Check if shipper in param is not null
			if (string.IsNullOrEmpty(shipper))
			{
				throw new Exception("Byl zadán neplatný kód dopravce " + shipper);
			}

			// Check package id exists or count>0
			if (packages == null || packages.Count() == 0)
			{
				// Throw exception
				throw new Exception("Bylo zadáno prázdné ID balíku.");
			}

			// Array of packages ids
			var resp = new Dictionary<string, List<string>>();
			var jarr = new JArray();
			foreach (Package p in packages)
			{
				// Packages without a carrier number cannot be tracked and are skipped. If none
				// remain, the else branch throws instead of calling the server.
				if (!string.IsNullOrEmpty(p.carrier_id))
				{
					var obj = new JObject { { "id", p.carrier_id } };
					jarr.Add(obj);
				}
			}
			if (jarr.Count() > 0)
			{
				// send parms
				// only send packages what have filled carrier id, if there is no package with carrier id, no operation is send
				var res = await ZavolejOperaciAsync(REQUEST_TRACK, shipper, shipper, packages, jarr);
				// The top-level status is optional here, and without it the reply is judged only
				// by its entries.
				if (res.ContainsKey("status"))
				{
					string status = ConvertStatus(res["status"]);
					if (status == "404" || status == "503")
					{
						throw Functions.CreateException("Zásilka nebyla u dopravce " + shipper + " nalezena, buďto neexistuje a nebo ještě nebyla propsaná do sledovacího systému dopravce.", EXCEPTION_PACKAGE_NOT_EXISTS_OR_TRANSPORTED.ToString());
					}
					else if (status != "200")
					{
						throw Functions.CreateException("Neočekávaná odpověď BalíkoBotu, code={" + status + "}.", EXCEPTION_SERVER_ERROR.ToString());
					}
				}

				// At least one tracked package was sent, so entry "0" must be present for the
				// reply to be usable.
				if (!res.ContainsKey("0") || res["0"] == null)
				{
					throw Functions.CreateException("Neočekávaná odpověď BalíkoBotu.", EXCEPTION_SERVER_ERROR.ToString());
				}

				// Reply entries are keyed by index into this filtered list, so it must keep the
				// same filter and order as the loop that built jarr.
				var trackPackagesWithCarrierId = packages.Where(p => !string.IsNullOrEmpty(p.carrier_id)).ToList();
				foreach (var p in res)
				{
					// Only numeric top-level keys are package entries. A top-level "status" is an
					// error, and any other key is ignored.
					if (int.TryParse(p.Key, out _))
					{
						var statName = new List<string>();
						foreach (var i in (JObject)p.Value)
						{
							// Numeric keys inside an entry are the status history lines, added in
							// the order they appear. A "status" key there means the package itself
							// failed.
							if (int.TryParse(i.Key, out _))
							{
								statName.Add(i.Value.ToString());
							}
							else if (i.Key.Equals("status", StringComparison.OrdinalIgnoreCase))
							{
								throw Functions.CreateException("Neočekávaná odpověď BalíkoBotu, code={" + i.Value?.ToString() + "}.", EXCEPTION_SERVER_ERROR.ToString());
							}
						}

						// Rejects an index outside the tracked packages, so an entry for a package
						// that was not sent cannot land on the wrong carrier number.
						if (int.Parse(p.Key) < 0 || int.Parse(p.Key) >= trackPackagesWithCarrierId.Count)
						{
							throw Functions.CreateException("Neočekávaná odpověď BalíkoBotu - stav k balíku, který se nesledoval.", EXCEPTION_SERVER_ERROR.ToString());
						}


						var key = trackPackagesWithCarrierId[int.Parse(p.Key)].carrier_id;
						// If two packages share a carrier_id, the later entry overwrites the
						// earlier one.
						resp[key] = statName;
					}
					else if (p.Key.Equals("status", StringComparison.OrdinalIgnoreCase))
					{
						string status = p.Value?.ToString();
						throw Functions.CreateException("Neočekávaná odpověď BalíkoBotu, code={" + status + "}.", EXCEPTION_SERVER_ERROR.ToString());
					}
				}
			}
			else
			{
				throw Functions.CreateException("Nejsou zadaná žádná čísla balíků ke sledování.", EXCEPTION_EMPTY_PACKAGES.ToString());
			}
			return resp;
		}
	}



}
