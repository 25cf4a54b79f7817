/*
 * Holds the customs declarant of an international shipment, moves it between the object and a
 * WinForms GroupBox, and turns it into a JSON fragment. VyplnDoSkupiny writes the fields into
 * controls, and PrectiZeSkupiny reads them back. Controls are found by the ending of their Name,
 * so the same code serves any group whose controls end in "Type", "Company", and so on.
 * ZpristupniPodrobnosti must run after the type combo changes, because only type "other" leaves
 * the address editable. DoJson returns null when nothing is filled in, so the caller can leave the
 * declarant out.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace TalneZo
{
    /// <summary>
    /// Celní deklarant pro mezinárodní zásilku. Pokud není vyplněno žádné pole, do zásilky se
    /// nepřidá nic.
    /// </summary>
    public class CustomsDeclarant
	{
		/// <summary>
		/// Compared case-insensitively in DoJson and ZpristupniPodrobnosti, so "OTHER" from a combo
		/// also counts as the other type.
		/// </summary>
		public const string TYP_JINY = "other";
		/// <summary>
		/// Each key is the value read back from the combo's SelectedValue and sent as _type. The ""
		/// entry gives the combo a blank choice, which makes JeVyplneno false when no other field
		/// is filled.
		/// </summary>
		public static readonly Dictionary<string, string> Typy = new Dictionary<string, string>
		{
			{ "", "" },
			{ "notrequired", "notrequired - celní odbavení si řeším sám" },
			{ "dbschenker", "dbschenker - celní odbavení vyřídí dopravce" },
			{ TYP_JINY, "other - vyřídí jiný celní agent (vyplňte údaje níže)" },
		};

		public string Typ { get; set; }
		public string Company { get; set; }
		public string Street { get; set; }
		public string Zip { get; set; }
		public string City { get; set; }
		public string Country { get; set; }
		public string Phone { get; set; }
		public string Email { get; set; }

		/// <summary>
		/// True as soon as any one field is non-empty, so an address with a blank type still counts
		/// as filled.
		/// </summary>
		public bool JeVyplneno()
		{
			return !string.IsNullOrEmpty(this.Typ) || !string.IsNullOrEmpty(this.Company)
				|| !string.IsNullOrEmpty(this.Street) || !string.IsNullOrEmpty(this.Zip)
				|| !string.IsNullOrEmpty(this.City) || !string.IsNullOrEmpty(this.Country)
				|| !string.IsNullOrEmpty(this.Phone) || !string.IsNullOrEmpty(this.Email);
		}

		/// <summary>
		/// Sestaví JSON objekt s danou předponou klíčů. Údaje deklaranta se odesílají jen
		/// u typu "jiný".
		/// </summary>
		public JObject DoJson(string Predpona)
		{
			if (!JeVyplneno())
			{
				return null;
			}
			// The _type key is always written, even as "" when only address fields are filled;
			// prefix "p" then gives {"p_type":""}.
			JObject objekt = new JObject
			{
				[Predpona + "_type"] = this.Typ ?? "",
			};
			// The address goes out only for the other type. With "dbschenker" and a filled
			// address, the result is just {"p_type":"dbschenker"}.
			if (string.Equals(this.Typ, TYP_JINY, StringComparison.OrdinalIgnoreCase))
			{
				objekt[Predpona + "_info"] = new JObject
				{
					[Predpona + "_company"] = this.Company ?? "",
					[Predpona + "_street"] = this.Street ?? "",
					[Predpona + "_zip"] = this.Zip ?? "",
					[Predpona + "_city"] = this.City ?? "",
					[Predpona + "_country"] = this.Country ?? "",
					[Predpona + "_phone"] = this.Phone ?? "",
					[Predpona + "_email"] = this.Email ?? "",
				};
			}
			return objekt;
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
				// The first control in Controls order that matches both the type and the name
				// ending wins, so two controls whose names share an ending would shadow each
				// other.
				if (ovladac is T typed && ovladac.Name.EndsWith(KonecJmena, StringComparison.Ordinal))
				{
					return typed;
				}
			}
			return null;
		}

		/// <summary>
		/// Vyplní skupinu daty deklaranta (typ + adresa) a povolí jejich úpravu jen pro typ "jiný".
		/// </summary>
		public static void VyplnDoSkupiny(GroupBox Skupina, CustomsDeclarant Data)
		{
			if (Skupina == null)
			{
				return;
			}
			if (Data == null)
			{
				// An empty instance clears every control instead of leaving old values in the
				// group.
				Data = new CustomsDeclarant();
			}
			ComboBox cb = Prvek<ComboBox>(Skupina, "Type");
			if (cb != null)
			{
				Functions.FillComboboxFromDict(cb, Typy);
				Functions.SetValueInCombobox(cb, Data.Typ ?? "", false);
			}
			Nastav(Skupina, "Company", Data.Company);
			Nastav(Skupina, "Street", Data.Street);
			Nastav(Skupina, "Zip", Data.Zip);
			Nastav(Skupina, "City", Data.City);
			Nastav(Skupina, "Country", Data.Country);
			Nastav(Skupina, "Phone", Data.Phone);
			Nastav(Skupina, "Email", Data.Email);
			// Runs last, so read-only state follows the type just selected in the combo.
			ZpristupniPodrobnosti(Skupina);
		}

		public static CustomsDeclarant PrectiZeSkupiny(GroupBox Skupina)
		{
			CustomsDeclarant data = new CustomsDeclarant();
			if (Skupina == null)
			{
				return data;
			}
			// Missing controls read as "" rather than null, so JeVyplneno and DoJson see an empty
			// group as not filled.
			data.Typ = Prvek<ComboBox>(Skupina, "Type")?.SelectedValue?.ToString() ?? "";
			data.Company = Cti(Skupina, "Company");
			data.Street = Cti(Skupina, "Street");
			data.Zip = Cti(Skupina, "Zip");
			data.City = Cti(Skupina, "City");
			data.Country = Cti(Skupina, "Country");
			data.Phone = Cti(Skupina, "Phone");
			data.Email = Cti(Skupina, "Email");
			return data;
		}
		public static void ZpristupniPodrobnosti(GroupBox Skupina)
		{
			if (Skupina == null)
			{
				return;
			}
			// Reads the live combo value, not a stored Typ, so it can be wired to the combo's
			// change event.
			string typ = Prvek<ComboBox>(Skupina, "Type")?.SelectedValue?.ToString() ?? "";
			bool jiny = string.Equals(typ, TYP_JINY, StringComparison.OrdinalIgnoreCase);
			// Touches every TextBox and Button in the group, not only the address ones.
			foreach (Control ovladac in Skupina.Controls)
			{
				if (ovladac is TextBox textbox)
				{
					textbox.ReadOnly = !jiny;
				}
				if (ovladac is Button button)
				{
					button.Enabled = jiny;
				}
			}
		}
		public static void PrevezmiAdresu(GroupBox Skupina, CustomsDeclarant Adresa)
		{
			if (Skupina == null || Adresa == null)
			{
				return;
			}
			// Keeps the type already chosen in the group and replaces only the address fields.
			// VyplnDoSkupiny then refills the combo and reapplies the read-only state.
			CustomsDeclarant data = new CustomsDeclarant
			{
				Typ = PrectiZeSkupiny(Skupina).Typ,
				Company = Adresa.Company,
				Street = Adresa.Street,
				Zip = Adresa.Zip,
				City = Adresa.City,
				Country = Adresa.Country,
				Phone = Adresa.Phone,
				Email = Adresa.Email,
			};
			VyplnDoSkupiny(Skupina, data);
		}
		private static void Nastav(GroupBox Skupina, string KonecJmena, string Hodnota)
		{
			TextBox textbox = Prvek<TextBox>(Skupina, KonecJmena);
			if (textbox != null)
			{
				// ReadOnly does not block setting Text from code, so values load even when the
				// type is not other.
				textbox.Text = Hodnota;
			}
		}

		private static string Cti(GroupBox Skupina, string KonecJmena)
		{
			return Prvek<TextBox>(Skupina, KonecJmena)?.Text ?? "";
		}
	}
}
