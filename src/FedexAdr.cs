/*
 * Holds the dangerous-goods (ADR) settings of a FedEx package: two code lists chosen in combos and
 * seven yes/no flags. VyplnDoSkupiny and PrectiZeSkupiny move them between the object and a
 * GroupBox, finding each control by the ending of its Name. DoJson packs them into a one-element
 * JSON array, or returns null when no field is set, so the caller can leave the ADR block out.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TalneZo
{
    /// <summary>
    /// ADR/dangerous goods data for a FedEx package. Vyplnuje se jen pokud je obsazeno
    /// alespon jedno pole - jinak se do zasilky vubec nepridava.
    /// </summary>
    public class FedexAdr
	{
		/// <summary>
		/// The keys are the codes read back through SelectedValue and sent as adr_regulation. The
		/// "" entry is the blank choice, meaning no regulation was picked.
		/// </summary>
		public static readonly Dictionary<string, string> Predpisy = new Dictionary<string, string>
		{
			{ "", "" },
			{ "ADR", "ADR - silniční přeprava (Evropa)" },
			{ "DOT", "DOT - US Department of Transportation" },
			{ "IATA", "IATA - letecká přeprava" },
			{ "ORMD", "ORMD - jiné regulované materiály (domácí)" },
		};

		/// <summary>
		/// Same scheme as Predpisy: "" means no accessibility and is left out of the JSON.
		/// </summary>
		public static readonly Dictionary<string, string> Pristupnosti = new Dictionary<string, string>
		{
			{ "", "" },
			{ "ACCESSIBLE", "ACCESSIBLE - přístupné během přepravy" },
			{ "INACCESSIBLE", "INACCESSIBLE - nepřístupné během přepravy" },
		};

		public string Regulation { get; set; }
		public string Accessibility { get; set; }
		public bool CargoAircraft { get; set; }
		public bool LimitedQuantity { get; set; }
		public bool Hazardous { get; set; }
		public bool Battery { get; set; }
		public bool Other { get; set; }
		public bool ReportableQuantities { get; set; }
		public bool SmallQuantity { get; set; }

		/// <summary>
		/// Any non-empty code or any set flag makes the package count as filled.
		/// </summary>
		public bool JeVyplneno()
		{
			return !string.IsNullOrEmpty(this.Regulation) || !string.IsNullOrEmpty(this.Accessibility)
				|| this.CargoAircraft || this.LimitedQuantity || this.Hazardous || this.Battery
				|| this.Other || this.ReportableQuantities || this.SmallQuantity;
		}

		/// <summary>
		/// Sestavi adr pole. Vraci null, pokud neni nic vyplneno.
		/// </summary>
		public JArray DoJson()
		{
			if (!JeVyplneno())
			{
				return null;
			}
			// adr_regulation is always written, even when only a flag made JeVyplneno true.
			// Hazardous alone with an empty regulation gives
			// [{"adr_regulation":"","adr_hazardous":true}].
			JObject adr = new JObject
			{
				["adr_regulation"] = this.Regulation,
			};
			if (!string.IsNullOrEmpty(this.Accessibility))
			{
				adr["adr_accessibility"] = this.Accessibility;
			}
			// Each flag is added only when true; a false flag is left out, not sent as false.
			if (this.CargoAircraft)
			{
				adr["adr_cargo_aircraft"] = true;
			}
			if (this.LimitedQuantity)
			{
				adr["adr_limited_quantity"] = true;
			}
			if (this.Hazardous)
			{
				adr["adr_hazardous"] = true;
			}
			if (this.Battery)
			{
				adr["adr_battery"] = true;
			}
			if (this.Other)
			{
				adr["adr_other"] = true;
			}
			if (this.ReportableQuantities)
			{
				adr["adr_reportable_quantities"] = true;
			}
			if (this.SmallQuantity)
			{
				adr["adr_small_quantity"] = true;
			}
			// Wrapped in an array with exactly one object, the shape the shipment JSON receives.
			return new JArray { adr };
		}

		// Najde prvek daneho typu, jehoz jmeno konci na KonecJmena.
		private static T Prvek<T>(GroupBox Skupina, string KonecJmena) where T : Control
		{
			if (Skupina == null)
			{
				return null;
			}
			foreach (Control ovladac in Skupina.Controls)
			{
				// The first matching control in Controls order wins, so name endings within one
				// group must be distinct.
				if (ovladac is T typed && ovladac.Name.EndsWith(KonecJmena, StringComparison.Ordinal))
				{
					return typed;
				}
			}
			return null;
		}

		public static void VyplnDoSkupiny(GroupBox Skupina, FedexAdr Data)
		{
			if (Skupina == null)
			{
				return;
			}
			if (Data == null)
			{
				// An empty instance resets both combos and clears every checkbox.
				Data = new FedexAdr();
			}
			// These name endings must match the ones PrectiZeSkupiny reads, or values would not
			// round-trip.
			ComboBox cbPredpis = Prvek<ComboBox>(Skupina, "FedexAdrRegulation");
			ComboBox cbPristupnost = Prvek<ComboBox>(Skupina, "FedexAdrAccessibility");
			if (cbPredpis != null)
			{
				Functions.FillComboboxFromDict(cbPredpis, Predpisy);
				Functions.SetValueInCombobox(cbPredpis, Data.Regulation ?? "", false);
			}
			if (cbPristupnost != null)
			{
				Functions.FillComboboxFromDict(cbPristupnost, Pristupnosti);
				Functions.SetValueInCombobox(cbPristupnost, Data.Accessibility ?? "", false);
			}
			// A missing checkbox is skipped silently; its flag simply never reaches the form.
			NastavPriznak(Skupina, "FedexAdrHazardous", Data.Hazardous);
			NastavPriznak(Skupina, "FedexAdrBattery", Data.Battery);
			NastavPriznak(Skupina, "FedexAdrLimitedQuantity", Data.LimitedQuantity);
			NastavPriznak(Skupina, "FedexAdrReportableQuantities", Data.ReportableQuantities);
			NastavPriznak(Skupina, "FedexAdrOther", Data.Other);
			NastavPriznak(Skupina, "FedexAdrSmallQuantity", Data.SmallQuantity);
			NastavPriznak(Skupina, "FedexAdrCargoAircraft", Data.CargoAircraft);
		}

		public static FedexAdr PrectiZeSkupiny(GroupBox Skupina)
		{
			FedexAdr data = new FedexAdr();
			if (Skupina == null)
			{
				return data;
			}
			ComboBox cbPredpis = Prvek<ComboBox>(Skupina, "FedexAdrRegulation");
			ComboBox cbPristupnost = Prvek<ComboBox>(Skupina, "FedexAdrAccessibility");
			// A missing combo or no selection becomes "", which JeVyplneno treats as unset.
			data.Regulation = cbPredpis?.SelectedValue?.ToString() ?? "";
			data.Accessibility = cbPristupnost?.SelectedValue?.ToString() ?? "";
			data.Hazardous = CtiPriznak(Skupina, "FedexAdrHazardous");
			data.Battery = CtiPriznak(Skupina, "FedexAdrBattery");
			data.LimitedQuantity = CtiPriznak(Skupina, "FedexAdrLimitedQuantity");
			data.ReportableQuantities = CtiPriznak(Skupina, "FedexAdrReportableQuantities");
			data.Other = CtiPriznak(Skupina, "FedexAdrOther");
			data.SmallQuantity = CtiPriznak(Skupina, "FedexAdrSmallQuantity");
			data.CargoAircraft = CtiPriznak(Skupina, "FedexAdrCargoAircraft");
			return data;
		}

		private static void NastavPriznak(GroupBox Skupina, string KonecJmena, bool Hodnota)
		{
			CheckBox cb = Prvek<CheckBox>(Skupina, KonecJmena);
			if (cb != null)
			{
				cb.Checked = Hodnota;
			}
		}

		private static bool CtiPriznak(GroupBox Skupina, string KonecJmena)
		{
			// A missing checkbox reads as false, the same as unchecked.
			return Prvek<CheckBox>(Skupina, KonecJmena)?.Checked ?? false;
		}
	}
}
