/*
 * Holds the dangerous-goods (ADR) data of a TNT package: a UN code typed into a text box, a
 * packing group picked in a combo, and three flags. VyplnDoSkupiny and PrectiZeSkupiny move the
 * data between the object and a GroupBox, finding controls by name ending. DoJson returns null
 * when nothing is set; otherwise it returns a one-element array holding only the keys whose values
 * are present.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TalneZo
{
    /// <summary>
    /// ADR/dangerous goods data for a TNT package. Vyplnuje se jen pokud je obsazeno alespon jedno
    /// pole - jinak se do zasilky vubec nepridava.
    /// </summary>
    public class TntAdr
    {
		/// <summary>
		/// "" is the blank choice and is left out of the JSON; the other keys are sent as
		/// adr_package_group.
		/// </summary>
		public static readonly Dictionary<string, string> Skupiny = new Dictionary<string, string>
		{
			{ "", "" },
			{ "I", "I" },
			{ "II", "II" },
			{ "III", "III" },
			{ "NA", "NA" },
		};

		public string UnCode { get; set; }
		public string PackageGroup { get; set; }
		public bool Hazardous { get; set; }
		public bool LimitedQuantity { get; set; }
		public bool Batteries { get; set; }

		public bool JeVyplneno()
		{
			// A UN code of only spaces counts as empty here, matching the check in DoJson.
			return !string.IsNullOrWhiteSpace(this.UnCode) || !string.IsNullOrEmpty(this.PackageGroup) || this.Hazardous || this.LimitedQuantity || this.Batteries;
		}

		public JArray DoJson()
		{
			if (!JeVyplneno())
			{
				return null;
			}
			JObject adr = new JObject();
			// Unlike the FedEx ADR block, no key is mandatory, so a lone flag gives
			// [{"adr_hazardous":true}].
			if (!string.IsNullOrWhiteSpace(this.UnCode))
			{
				// The code is trimmed here as well as on reading, because an object filled in code
				// may still hold surrounding spaces.
				adr["adr_code"] = this.UnCode.Trim();
			}
			if (!string.IsNullOrEmpty(this.PackageGroup))
			{
				adr["adr_package_group"] = this.PackageGroup;
			}
			if (this.Hazardous)
			{
				adr["adr_hazardous"] = true;
			}
			if (this.LimitedQuantity)
			{
				adr["adr_limited_quantity"] = true;
			}
			if (this.Batteries)
			{
				adr["adr_batteries"] = true;
			}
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
				if (ovladac is T typed && ovladac.Name.EndsWith(KonecJmena, StringComparison.Ordinal))
				{
					return typed;
				}
			}
			return null;
		}

		public static void VyplnDoSkupiny(GroupBox Skupina, TntAdr Data)
		{
			if (Skupina == null)
			{
				return;
			}
			if (Data == null)
			{
				Data = new TntAdr();
			}
			TextBox tbUN = Prvek<TextBox>(Skupina, "TntAdrUnCode");
			if (tbUN != null)
			{
				// The untrimmed stored value is shown; PrectiZeSkupiny trims it again on the way
				// back.
				tbUN.Text = Data.UnCode ?? "";
			}
			ComboBox cbSkupina = Prvek<ComboBox>(Skupina, "TntAdrPackageGroup");
			if (cbSkupina != null)
			{
				Functions.FillComboboxFromDict(cbSkupina, Skupiny);
				Functions.SetValueInCombobox(cbSkupina, Data.PackageGroup ?? "", false);
			}
			NastavPriznak(Skupina, "TntAdrHazardous", Data.Hazardous);
			NastavPriznak(Skupina, "TntAdrLimitedQuantity", Data.LimitedQuantity);
			NastavPriznak(Skupina, "TntAdrBatteries", Data.Batteries);
		}

		public static TntAdr PrectiZeSkupiny(GroupBox Skupina)
		{
			TntAdr data = new TntAdr();
			if (Skupina == null)
			{
				return data;
			}
			// Trimming makes a text box with only spaces read as "", which JeVyplneno treats as
			// empty.
			data.UnCode = Prvek<TextBox>(Skupina, "TntAdrUnCode")?.Text?.Trim() ?? "";
			data.PackageGroup = Prvek<ComboBox>(Skupina, "TntAdrPackageGroup")?.SelectedValue?.ToString() ?? "";
			data.Hazardous = CtiPriznak(Skupina, "TntAdrHazardous");
			data.LimitedQuantity = CtiPriznak(Skupina, "TntAdrLimitedQuantity");
			data.Batteries = CtiPriznak(Skupina, "TntAdrBatteries");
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
			// A missing checkbox reads as false, so absent controls leave their flag off.
			return Prvek<CheckBox>(Skupina, KonecJmena)?.Checked ?? false;
		}
	}
}
