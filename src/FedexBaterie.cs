/*
 * Holds the battery data of a FedEx shipment: a yes/no "battery present" flag and three codes
 * picked from fixed lists. VyplnDoSkupiny writes the data into a GroupBox and then calls
 * Zpristupni, which enables the combos only while the checkbox is ticked. PrectiZeSkupiny reads it
 * back. DoJson emits one JSON object in an array only when the flag is set, so the codes are
 * ignored otherwise.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace TalneZo
{
    /// <summary>
    /// Data o baterii pro jednu FedEx zasilku. Vyplnuje se jen pokud je baterie obsazena (jinak se
    /// do zasilky vubec nepridava).
    /// </summary>
    public class FedexBaterie
	{
		/// <summary>
		/// BATTERY_DATA is the only constant not used within this class.
		/// </summary>
		public const string BATTERY_DATA = "battery_data";
		public const string BATTERY_PACKING_TYPE = "battery_packing_type";
		public const string BATTERY_REGULATORY_TYPE = "battery_regulatory_type";
		public const string BATTERY_MATERIAL_TYPE = "battery_material_type";

		/// <summary>
		/// Unlike the ADR lists, these have no "" entry, so a combo always holds a real code.
		/// </summary>
		public static readonly Dictionary<string, string> TypyBaleni = new Dictionary<string, string>
		{
			{ "CONTAINED_IN_EQUIPMENT", "v zařízení (např. v mobilu)" },
			{ "PACKED_WITH_EQUIPMENT", "přibalena k zařízení" },
			{ "LOOSE", "samostatná baterie" },
		};

		public static readonly Dictionary<string, string> TypyPredpisu = new Dictionary<string, string>
		{
			{ "IATA_SECTION_II", "IATA Section II" },
		};

		public static readonly Dictionary<string, string> TypyMaterialu = new Dictionary<string, string>
		{
			{ "LITHIUM_ION", "lithium-iontová" },
			{ "LITHIUM_METAL", "lithium-kovová" },
		};

		public bool Obsahuje { get; set; }
		public string PackingType { get; set; }
		public string RegulatoryType { get; set; }
		public string MaterialType { get; set; }

		/// <summary>
		/// Only the checkbox decides. Codes chosen while it is unticked are not sent.
		/// </summary>
		public bool JeVyplneno()
		{
			return Obsahuje;
		}

		/// <summary>
		/// Sestavi pole s daty baterie. Vraci null, pokud baterie neni obsazena.
		/// </summary>
		public JArray DoJson()
		{
			if (!JeVyplneno())
			{
				return null;
			}
			// The three keys are written whenever the flag is set; a null code is sent as "".
			JObject baterie = new JObject
			{
				[BATTERY_PACKING_TYPE] = this.PackingType ?? "",
				[BATTERY_REGULATORY_TYPE] = this.RegulatoryType ?? "",
				[BATTERY_MATERIAL_TYPE] = this.MaterialType ?? "",
			};
			return new JArray { baterie };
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

		public static void VyplnDoSkupiny(GroupBox Skupina, FedexBaterie Data)
		{
			if (Skupina == null)
			{
				return;
			}
			if (Data == null)
			{
				Data = new FedexBaterie();
			}
			// The ending "FedexBaterie" is looked up only among CheckBoxes, so combos named with
			// longer endings cannot match it.
			CheckBox cb = Prvek<CheckBox>(Skupina, "FedexBaterie");
			if (cb != null)
			{
				cb.Checked = Data.Obsahuje;
			}
			Napln(Skupina, "FedexBateriePacking", TypyBaleni, Data.PackingType);
			Napln(Skupina, "FedexBaterieRegulatory", TypyPredpisu, Data.RegulatoryType);
			Napln(Skupina, "FedexBaterieMaterial", TypyMaterialu, Data.MaterialType);
			// Runs after the checkbox is set so the enabled state matches the loaded data.
			Zpristupni(Skupina);
		}

		public static FedexBaterie PrectiZeSkupiny(GroupBox Skupina)
		{
			FedexBaterie data = new FedexBaterie();
			if (Skupina == null)
			{
				return data;
			}
			data.Obsahuje = Prvek<CheckBox>(Skupina, "FedexBaterie")?.Checked ?? false;
			data.PackingType = Prvek<ComboBox>(Skupina, "FedexBateriePacking")?.SelectedValue?.ToString() ?? "";
			data.RegulatoryType = Prvek<ComboBox>(Skupina, "FedexBaterieRegulatory")?.SelectedValue?.ToString() ?? "";
			data.MaterialType = Prvek<ComboBox>(Skupina, "FedexBaterieMaterial")?.SelectedValue?.ToString() ?? "";
			return data;
		}

		/// <summary>
		/// Povoli dropdowny podrobnosti baterie jen pokud je baterie obsazena.
		/// </summary>
		public static void Zpristupni(GroupBox Skupina)
		{
			if (Skupina == null)
			{
				return;
			}
			bool obsazena = Prvek<CheckBox>(Skupina, "FedexBaterie")?.Checked ?? false;
			// Enables or disables every ComboBox in the group, not only the three battery combos.
			foreach (Control ovladac in Skupina.Controls)
			{
				if (ovladac is ComboBox combobox)
				{
					combobox.Enabled = obsazena;
				}
			}
		}

		/// <summary>
		/// Fills one combo and selects Vybrana, falling back to the first key when Vybrana is null
		/// or unknown. A null PackingType, for example, selects "CONTAINED_IN_EQUIPMENT".
		/// </summary>
		private static void Napln(GroupBox Skupina, string KonecJmena, Dictionary<string, string> Hodnoty, string Vybrana)
		{
			ComboBox combobox = Prvek<ComboBox>(Skupina, KonecJmena);
			if (combobox == null)
			{
				return;
			}
			Functions.FillComboboxFromDict(combobox, Hodnoty);
			Functions.SetValueInCombobox(combobox, Hodnoty.ContainsKey(Vybrana ?? "") ? Vybrana : Hodnoty.Keys.First(), false);
		}
	}
}
