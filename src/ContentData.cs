/*
 * ContentData holds one content line of a shipment, and each of its string constants serves both
 * as the JSON key of a property and as the Name of the matching grid column.
 * ListOfShipperContentProperties decides, per shipper key, which of those fields apply.
 * CreateContentDataColumns builds grid columns from that set, FillDataIntoGrid writes a list of
 * items into rows, GetValueFromCell reads typed values back with fixed defaults, and
 * MakeJsonFromContentData turns a list into a JArray holding only that shipper's keys. PresunRadky
 * moves rows between two grids by matching column names. Renaming a constant changes both the grid
 * lookup and the JSON output.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Windows.Forms;
using System.ComponentModel;

namespace TalneZo {
    /// <summary>
    /// One content item as edited in the grid and sent as JSON, with one property per field and a
    /// constant naming each field.
    /// </summary>
    public class ContentData {
        public const string content_id = "content_id";
        
        //Název EN- content_name_en
        public const string content_name_en = "content_name_en";
        /// <summary>
        /// Each property is tied to its constant through JsonProperty, and the same constant is
        /// used as the column Name in CreateContentDataColumns and in the grid helpers, so the JSON
        /// key and the column always match.
        /// </summary>
        [JsonProperty(PropertyName = content_name_en)]
        public string NameEn { get; set; }

        //Název UA- content_name_ua
        public const string content_name_ua = "content_name_ua";
        [JsonProperty(PropertyName = content_name_ua)]
        public string NameUa { get; set; }

        //Název - content_name
        public const string content_name = "content_name";
        [JsonProperty(PropertyName = content_name)]
        public string Name { get; set; }

        //Váha - content_weight
        public const string content_weight = "content_weight";
        /// <summary>
        /// The numeric fields are float value types, so FillDataIntoGrid always writes them, even
        /// when they are 0, while null strings are skipped.
        /// </summary>
        [JsonProperty(PropertyName = content_weight)]
        public float Weight { get; set; }

        //Počet - content_pieces
        public const string content_pieces = "content_pieces";
        [JsonProperty(PropertyName = content_pieces)]
        public float Pieces { get; set; }

        //Cena - content_price
        public const string content_price = "content_price";
        [JsonProperty(PropertyName = content_price)]
        public float Price { get; set; }

        //Cena EUR - content_price_eur
        public const string content_price_eur = "content_price_eur";
        [JsonProperty(PropertyName = content_price_eur)]
        public float PriceEur { get; set; }

        //Cena GBP - content_price_gbp
        public const string content_price_gbp = "content_price_gbp";
        [JsonProperty(PropertyName = content_price_gbp)]
        public float PriceGbp { get; set; }

        //Měna - content_currency
        public const string content_currency = "content_currency";
        [JsonProperty(PropertyName = content_currency)]
        public string Currency { get; set; }

        //EAN - content_ean
        public const string content_ean = "content_ean";
        [JsonProperty(PropertyName = content_ean)]
        public string Ean { get; set; }

        //Kód - content_customs_code
        public const string content_customs_code = "content_customs_code";
        [JsonProperty(PropertyName = content_customs_code)]
        public string CustomCode { get; set; }

        //Země původu - content_country
        public const string content_country = "content_country";
        [JsonProperty(PropertyName = content_country)]
        public string Country { get; set; }

        //Popis - content_description
        public const string content_description = "content_description";
        [JsonProperty(PropertyName = content_description)]
        public string Description { get; set; }

        // Množství - content_quantity
        public const string content_quantity = "content_quantity";
        [JsonProperty(PropertyName = content_quantity)]
        public float Quantity { get; set; }

        // Jednotka - content_quantity_unit
        public const string content_quantity_unit = "content_quantity_unit";
        [JsonProperty(PropertyName = content_quantity_unit)]
        public string QuantityUnit { get; set; }

        //Číslo faktury - content_invoice_number
        public const string content_invoice_number = "content_invoice_number";
        [JsonProperty(PropertyName = content_invoice_number)]
        public string InvoiceNumber { get; set; }

        //Datum vystavení faktury - content_invoice_issue_date
        public const string content_invoice_issue_date = "content_invoice_issue_date";
        /// <summary>
        /// DateTime.MinValue stands for "not set". GetValueFromCell returns it for unparsable text,
        /// and MakeJsonFromContentData leaves the key out when the date is not later than it.
        /// </summary>
        [JsonProperty(PropertyName = content_invoice_issue_date)]
        public DateTime InvoiceIssueDate { get; set; }

        // EORI pro potřeby USA
        public const string content_eori = "content_eori";
        /// <summary>
        /// MakeJsonFromContentData writes this key only when the string is neither null nor empty.
        /// </summary>
        [JsonProperty(PropertyName = content_eori)]
        public string Eori { get; set; }

        // Příznak, že položka je potravina nebo kniha (jen u zásilek do Švýcarska)
        public const string content_food_or_book = "content_food_or_book";
        /// <summary>
        /// This flag reaches the JSON only when it is true; when it is false, the key is absent
        /// rather than false.
        /// </summary>
        [JsonProperty(PropertyName = content_food_or_book)]
        public bool FoodOrBook { get; set; }

        // Příznak, že položka je těkavá látka (jen u zásilek do Švýcarska)
        public const string content_volatile = "content_volatile";
        /// <summary>
        /// Like FoodOrBook, this flag is written to the JSON only when true.
        /// </summary>
        [JsonProperty(PropertyName = content_volatile)]
        public bool Volatile { get; set; }

        //Předání datové části na odeslání do json
        public static Dictionary<string, List<string>> ListOfShipperContentProperties = new Dictionary<string, List<string>>()
        {
           {"tnt", new List<string>{content_name_en, content_weight, content_pieces, content_description, content_price, content_country } },
           {"ups", new List<string>{content_name_en, content_weight, content_pieces, content_price, content_currency, content_ean, content_country } },
           {"pbh", new List<string>{content_name_en, content_name_ua, content_weight, content_pieces, content_price_eur, content_price_gbp, content_ean, content_customs_code, content_country } },
           {"zasilkovna", new List<string>{content_name_en, content_name, content_weight, content_pieces, content_price_eur, content_price, content_ean, content_customs_code, content_country, content_invoice_number, content_invoice_issue_date, content_eori, content_food_or_book, content_volatile } },
           {"cp", new List<string>{content_name_en, content_name, content_weight, content_pieces, content_price, content_customs_code, content_country } },
           {"balikovna", new List<string>{content_name_en, content_name, content_weight, content_pieces, content_price, content_customs_code, content_country } },
           {"dhlde", new List<string>{content_weight, content_pieces, content_description, content_price, content_country, content_customs_code } },
           { "fedex", new List<string>{content_weight, content_pieces, content_description, content_price, content_country, content_currency, content_customs_code, content_quantity, content_quantity_unit } },
           {"spring", new List<string>{content_name, content_pieces, content_price, content_customs_code, content_weight, content_country } },
           {"japo", new List<string>{content_name, content_weight, content_pieces, content_price, content_customs_code, content_country } },
           {"magyarposta", new List<string>{content_name, content_weight, content_pieces, content_price, content_customs_code, content_country } },
           {"dhl", new List<string>{content_name, content_weight, content_pieces, content_price, content_customs_code, content_country, content_quantity, content_quantity_unit} },
           {"ppl", new List<string>{content_description, content_pieces, content_customs_code, content_price, content_weight, content_currency } },
           {"dhlparcel", new List<string>{content_name, content_pieces, content_price, content_customs_code, content_country } },

        };

        /// <summary>
        /// Writes value into the cell when the grid has a column of that name, so fields the
        /// current shipper does not use are skipped silently. The cell is cast to
        /// DataGridViewTextBoxCell, so the column's cells must be of that type or derive from it.
        /// </summary>
        private static void FillOneCellWithValue(DataGridView dgw, int row, string colName, dynamic value)
        {
            // A null value leaves the cell as it was, which is empty on a freshly added row. Boxed
            // float and DateTime values are never null, so they are always written.
            if (dgw.Columns.Contains(colName) && value != null)
            {
                ((DataGridViewTextBoxCell)dgw[colName, row]).Value = value;
            }
        }

        /// <summary>
        /// Checkbox version of FillOneCellWithValue. A bool cannot be null, so whenever the column
        /// exists, true or false is stored.
        /// </summary>
        private static void FillCheckBoxCellWithValue(DataGridView dgw, int row, string colName, bool value)
        {
            if (dgw.Columns.Contains(colName))
            {
                ((DataGridViewCheckBoxCell)dgw[colName, row]).Value = value;
            }
        }

        /// <summary>
        /// Načte hodnotu z buňky dgw[colName,row] a po případné konverzi (pokud by jako text nemohlo být null) jí vrátí jako object
        /// Řízení je podle type=doposud je to string, int, float, DateTime, boolean
        /// byly problémy s cell "null" když nebyla správně vyplněna hodnota.
        /// </summary>
        /// <param name="dgw">Objekt ze kterého jsou data formulář musí být pouze jeden</param>
        /// <param name="row">Číslo řádku z buňky co se má načíst</param>
        /// <param name="colName">Název sloupce</param>
        /// <param name="type">Typ předávaný jako .NET ze kterého se odvádí analýza rozpointování do správného typu např. (int)</param>
        /// <returns></returns>
        public static dynamic GetValueFromCell(DataGridView dgw, int row, string colName, Type type)
        {
            object v = null;
            // The bool branch reads a checkbox cell through ToString and bool.TryParse, so a
            // stored true gives "True" and yields true, while null, empty or unparsable content
            // yields false. Only the lower bound of row is checked, so row must also be below the
            // grid's row count.
            if (dgw.Columns.Contains(colName) && row >= 0 && type == typeof(bool))
            {
                v = (bool.TryParse(((DataGridViewCheckBoxCell)dgw[colName, row]).Value?.ToString(), out bool result) && result);
            }
            else if(dgw.Columns.Contains(colName) && row >= 0)
            {
                DataGridViewTextBoxCell c = ((DataGridViewTextBoxCell)dgw[colName, row]);
                // A null cell becomes an empty string, which fails every TryParse below and so
                // falls to the type's default.
                var rt = (c.Value?.ToString() ?? "");
                if (type == typeof(int))
                {
                    // For example, "12" gives 12, but "12.5" or empty text gives 0.
                    if (int.TryParse(rt, out int result))
                        v = result;
                    else
                        v = 0;
                }
                else if(type == typeof(float))
                {
                    // float.TryParse uses the current culture, so the decimal separator the user
                    // types must match it; otherwise the result is 0.
                    if (float.TryParse(rt, out float result))
                        v = result;
                    else
                        v = 0.00f;
                }
                else if (type == typeof(DateTime))
                {
                    // A date that cannot be parsed yields DateTime.MinValue, which
                    // MakeJsonFromContentData then treats as not set.
                    if (DateTime.TryParse(rt, out DateTime result))
                        v = result;
                    else
                        v = DateTime.MinValue;
                }
                else if (type == typeof(String))
                {
                    // The string branch returns the raw cell text, so an empty cell gives null
                    // here, while a missing column gives "" in the fallback branch below.
                    v = c.Value?.ToString();
                }
            }
            else
            {
                // Reached when the column is missing or row is negative. Defaults match the
                // parse-failure values, except that a string gives "". Any type not listed gives
                // null in every branch.
                if (type == typeof(int))
                    v = 0;
                else if (type == typeof(float))
                    v = 0.00f;
                else if (type == typeof(DateTime))
                    v = DateTime.MinValue;
                else if (type == typeof(bool))
                    v = false;
                else if (type == typeof(String))
                    v = "";
            }
            return v;
        }

        //Vytvoří JsonArray obsahující obsah ze seznamu objektů List<ContentData>
        public static JArray MakeJsonFromContentData(List<ContentData> ListofContentData, string shipper)
        {
            // The result stays null when the list is null or empty, the shipper is empty, or the
            // shipper has no entry in the table, so callers must handle a null result.
            JArray data = null;
            if (ListofContentData != null && ListofContentData.Count() > 0 && !String.IsNullOrEmpty(shipper) && ListOfShipperContentProperties.ContainsKey(shipper))
            {
                List<JObject> contentJArray = new List<JObject>();
                List<string> ListWithProps = ListOfShipperContentProperties[shipper];
                foreach (ContentData c in ListofContentData)
                {
                    JObject item = new JObject();
                    // Keys are added in the fixed order of these checks, not in the order of the
                    // shipper's list. For "ppl", whose list starts with description, each object
                    // comes out as weight, pieces, price, currency, customs code, description.
                    if (ListWithProps.Contains(content_name_en))
                    {
                        // Each key is added at most once per object, so JObject.Add never meets a
                        // duplicate. A null string property becomes a JSON null value, not a
                        // missing key.
                        item.Add(content_name_en, c.NameEn);
                    }
                    if (ListWithProps.Contains(content_name_ua))
                    {
                        item.Add(content_name_ua, c.NameUa);
                    }
                    if (ListWithProps.Contains(content_name))
                    {
                        item.Add(content_name, c.Name);
                    }
                    if(ListWithProps.Contains(content_weight))
                    {
                        // Float properties become JSON numbers with no rounding or formatting
                        // applied here.
                        item.Add(content_weight, c.Weight);
                    }
                    if (ListWithProps.Contains(content_pieces))
                    {
                        item.Add(content_pieces, c.Pieces);
                    }
                    if (ListWithProps.Contains(content_price))
                    {
                        item.Add(content_price, c.Price);
                    }
                    if (ListWithProps.Contains(content_price_eur))
                    {
                        item.Add(content_price_eur, c.PriceEur);
                    }
                    if (ListWithProps.Contains(content_price_gbp))
                    {
                        item.Add(content_price_gbp, c.PriceGbp);
                    }
                    if (ListWithProps.Contains(content_currency))
                    {
                        item.Add(content_currency, c.Currency);
                    }
                    if (ListWithProps.Contains(content_ean))
                    {
                        item.Add(content_ean, c.Ean);
                    }
                    if (ListWithProps.Contains(content_customs_code))
                    {
                        item.Add(content_customs_code, c.CustomCode);
                    }
                    if (ListWithProps.Contains(content_country))
                    {
                        item.Add(content_country, c.Country);
                    }
                    if (ListWithProps.Contains(content_description))
                    {
                        item.Add(content_description, c.Description);
                    }
                    if (ListWithProps.Contains(content_quantity))
                    {
                        item.Add(content_quantity, c.Quantity);
                    }
                    if (ListWithProps.Contains(content_quantity_unit))
                    {
                        item.Add(content_quantity_unit, c.QuantityUnit);
                    }
                    if (ListWithProps.Contains(content_invoice_number))
                    {
                        item.Add(content_invoice_number, c.InvoiceNumber);
                    }
                    // The date is sent only when set, and as text with a four-digit year, then
                    // two-digit month and day, without time, instead of a serialized DateTime.
                    if (ListWithProps.Contains(content_invoice_issue_date) && c.InvoiceIssueDate > DateTime.MinValue)
                    {
                        item.Add(content_invoice_issue_date, c.InvoiceIssueDate.ToString("yyyy-MM-dd"));
                    }
                    // Unlike the other string fields, an empty or null EORI leaves the key out
                    // instead of sending null.
                    if (ListWithProps.Contains(content_eori) && !String.IsNullOrEmpty(c.Eori))
                    {
                        item.Add(content_eori, c.Eori);
                    }
                    // Only true is sent, always as the literal true.
                    if (ListWithProps.Contains(content_food_or_book) && c.FoodOrBook)
                    {
                        item.Add(content_food_or_book, true);
                    }
                    if (ListWithProps.Contains(content_volatile) && c.Volatile)
                    {
                        item.Add(content_volatile, true);
                    }
                    contentJArray.Add(item);
                }
                // Converts the collected objects into the JArray that is returned. Each entry
                // corresponds by position to an item of the input list.
                data = JArray.FromObject(contentJArray);
            }
            return data;
        }

        /// <summary>
        /// Replaces all rows with one row per item, in list order. Rows already in the grid are
        /// cleared even when the list is null or empty, which leaves the grid with no data rows.
        /// </summary>
        public static void FillDataIntoGrid(List<ContentData> ListofContentData, DataGridView dgw)
        {
            dgw.Rows.Clear();
            int newrow = -1;
            if (ListofContentData != null && ListofContentData.Count() > 0)
            {
                foreach(ContentData c in ListofContentData)
                {
                    // Rows.Add returns the index of the new row, and the helpers use it to address
                    // that row's cells.
                    newrow = dgw.Rows.Add();
                    FillOneCellWithValue(dgw, newrow, content_name_en, c.NameEn);
                    FillOneCellWithValue(dgw, newrow, content_name_ua, c.NameUa);
                    FillOneCellWithValue(dgw, newrow, content_name, c.Name);
                    FillOneCellWithValue(dgw, newrow, content_weight, c.Weight);
                    FillOneCellWithValue(dgw, newrow, content_pieces, c.Pieces);
                    FillOneCellWithValue(dgw, newrow, content_price, c.Price);
                    FillOneCellWithValue(dgw, newrow, content_price_eur, c.PriceEur);
                    FillOneCellWithValue(dgw, newrow, content_price_gbp, c.PriceGbp);
                    FillOneCellWithValue(dgw, newrow, content_currency, c.Currency);
                    FillOneCellWithValue(dgw, newrow, content_ean, c.Ean);
                    FillOneCellWithValue(dgw, newrow, content_customs_code, c.CustomCode);
                    FillOneCellWithValue(dgw, newrow, content_country, c.Country);
                    FillOneCellWithValue(dgw, newrow, content_description, c.Description);
                    FillOneCellWithValue(dgw, newrow, content_quantity, c.Quantity);
                    FillOneCellWithValue(dgw, newrow, content_quantity_unit, c.QuantityUnit);
                    FillOneCellWithValue(dgw, newrow, content_invoice_number, c.InvoiceNumber);
                    // The date is written even when it is DateTime.MinValue, because a boxed
                    // DateTime is never null.
                    FillOneCellWithValue(dgw, newrow, content_invoice_issue_date, c.InvoiceIssueDate);
                    FillOneCellWithValue(dgw, newrow, content_eori, c.Eori);
                    // The flags go through the checkbox helper, since their columns are
                    // DataGridViewCheckBoxColumn and not text box columns.
                    FillCheckBoxCellWithValue(dgw, newrow, content_food_or_book, c.FoodOrBook);
                    FillCheckBoxCellWithValue(dgw, newrow, content_volatile, c.Volatile);
                }
            }

        }

        /// <summary>
        /// Přesune vybrané nebo aktuální řádky ze Zdroj do Cil podle názvů sloupců.
        /// Vrací počet přesunutých řádků.
        /// </summary>
        public static int PresunRadky(DataGridView Zdroj, DataGridView Cil)
        {
            // Does nothing and returns 0 when either grid is null, both are the same grid, or the
            // target has no columns, for example after CreateContentDataColumns was called with an
            // unknown shipper.
            if (Zdroj == null || Cil == null || ReferenceEquals(Zdroj, Cil) || Cil.Columns.Count == 0)
                return 0;

            // Committing any cell still in edit mode makes the copied values include what the user
            // just typed.
            Zdroj.EndEdit();
            Cil.EndEdit();

            // SelectedRows only holds whole-row selections. The placeholder new row is left out so
            // it is neither copied nor removed.
            var rows = Zdroj.SelectedRows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).ToList();

            // When no whole row is selected, the row holding the current cell is moved instead.
            if (rows.Count == 0 && Zdroj.CurrentRow != null && !Zdroj.CurrentRow.IsNewRow)
                rows.Add(Zdroj.CurrentRow);

            if (rows.Count == 0)
                return 0;

            // Copying in ascending index order keeps the source order in the target. A target row
            // is added for each source row, even when no column names match.
            foreach (var row in rows.OrderBy(r => r.Index))
            {
                int targetRowIndex = Cil.Rows.Add();
                foreach (DataGridViewColumn sourceColumn in Zdroj.Columns)
                {
                    // Columns are matched by Name, so source columns the target lacks are dropped,
                    // and target columns without a source keep their defaults.
                    if (!Cil.Columns.Contains(sourceColumn.Name))
                        continue;

                    // The cell value object is assigned as it is, with no conversion between the
                    // two columns' cell types.
                    Cil[sourceColumn.Name, targetRowIndex].Value = row.Cells[sourceColumn.Index].Value;
                }
            }
            // Rows are removed only after every copy is done, so the indexes used for ordering and
            // copying still refer to the source layout while copying.
            foreach (var row in rows.OrderByDescending(r => r.Index))
                Zdroj.Rows.Remove(row);

            // The count is taken from the list built above, which equals the number of rows added
            // to the target and removed from the source.
            return rows.Count;
        }

        /// <summary>
        /// Rebuilds the grid's columns for the given shipper. Columns are cleared first, so calling
        /// this again for another shipper replaces the whole layout.
        /// </summary>
        public static void CreateContentDataColumns(DataGridView dgv, string shipper)
        {
            dgv.Columns.Clear();
            // An empty or unknown shipper leaves the grid with no columns at all, not even the
            // hidden id column.
            if (!String.IsNullOrEmpty(shipper) && ListOfShipperContentProperties.ContainsKey(shipper))
            {
                List<string> ListWithProps = ListOfShipperContentProperties[shipper];

                // This hidden, read-only id column is added first for every known shipper.
                // ContentData has no matching property, so FillDataIntoGrid never fills it, but
                // PresunRadky copies it when both grids have it.
                DataGridViewTextBoxColumn tdgvNum = new DataGridViewTextBoxColumn
                {
                    HeaderText = "Id",
                    Width = 25,
                    Name = "order_id",
                    ReadOnly = true,
                    Visible = false,
                };
                dgv.Columns.Add(tdgvNum);

                // Columns appear in the fixed order of these checks, not in the order of the
                // shipper's list. Only the Name values matter to the read and write helpers.
                if (ListWithProps.Contains(content_name_en))
                {
                    DataGridViewTextBoxColumn tcontent_name_en = new DataGridViewTextBoxColumn
                    {
                        HeaderText = "Název EN",
                        Width = 200,
                        Name = content_name_en,
                        ReadOnly = false,
                        Visible = true,
                    };
                    dgv.Columns.Add(tcontent_name_en);
                }


                if (ListWithProps.Contains(content_name_ua))
                {
                    DataGridViewTextBoxColumn tcontent_name_ua = new DataGridViewTextBoxColumn
                    {
                        HeaderText = "Název UA",
                        Width = 200,
                        Name = content_name_ua,
                        ReadOnly = false,
                        Visible = true,
                    };
                    dgv.Columns.Add(tcontent_name_ua);
                }

                if (ListWithProps.Contains(content_name))
                {
                    DataGridViewTextBoxColumn tcontent_name = new DataGridViewTextBoxColumn
                    {
                        HeaderText = "Název",
                        Width = 200,
                        Name = content_name,
                        ReadOnly = false,
                        Visible = true,
                    };
                    dgv.Columns.Add(tcontent_name);
                }

                // Weight, pieces and the price fields use NumericUpDownFloatColumn and are
                // right-aligned. The helpers still reach these columns by name through the same
                // cell casts.
                if (ListWithProps.Contains(content_weight))
                {
                    var ncontent_weight = new NumericUpDownFloatColumn
                    {
                        HeaderText = "Váha",
                        Width = 50,
                        Name = content_weight,
                        ReadOnly = false,
                        Visible = true,
                    };
                    ncontent_weight.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dgv.Columns.Add(ncontent_weight);
                }

                if (ListWithProps.Contains(content_pieces))
                {
                    var ncontent_pieces = new NumericUpDownFloatColumn
                    {
                        HeaderText = "Počet",
                        Width = 50,
                        Name = content_pieces,
                        ReadOnly = false,
                        Visible = true,
                    };
                    ncontent_pieces.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dgv.Columns.Add(ncontent_pieces);
                }

                // Currency is placed before the price columns here, although the JSON object puts
                // it after them.
                if (ListWithProps.Contains(content_currency))
                {
                    DataGridViewTextBoxColumn tcontent_currency = new DataGridViewTextBoxColumn
                    {
                        HeaderText = "Měna",
                        Width = 50,
                        Name = content_currency,
                        ReadOnly = false,
                        Visible = true,
                    };
                    dgv.Columns.Add(tcontent_currency);
                }

                if (ListWithProps.Contains(content_price))
                {
                    var ncontent_price = new NumericUpDownFloatColumn
                    {
                        HeaderText = "Cena",
                        Width = 80,
                        Name = content_price,
                        ReadOnly = false,
                        Visible = true,
                    };
                    ncontent_price.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dgv.Columns.Add(ncontent_price);
                }

                if (ListWithProps.Contains(content_price_eur))
                {
                    var ncontent_price_eur = new NumericUpDownFloatColumn
                    {
                        HeaderText = "Cena EUR",
                        Width = 80,
                        Name = content_price_eur,
                        ReadOnly = false,
                        Visible = true,
                    };
                    ncontent_price_eur.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dgv.Columns.Add(ncontent_price_eur);
                }

                if (ListWithProps.Contains(content_price_gbp))
                {
                    var ncontent_price_gbp = new NumericUpDownFloatColumn
                    {
                        HeaderText = "Cena GBP",
                        Width = 80,
                        Name = content_price_gbp,
                        ReadOnly = false,
                        Visible = true,
                    };
                    ncontent_price_gbp.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dgv.Columns.Add(ncontent_price_gbp);
                }

                if (ListWithProps.Contains(content_ean))
                {
                    DataGridViewTextBoxColumn tcontent_ean = new DataGridViewTextBoxColumn
                    {
                        HeaderText = "EAN",
                        Width = 100,
                        Name = content_ean,
                        ReadOnly = false,
                        Visible = true,
                    };
                    dgv.Columns.Add(tcontent_ean);
                }

                if (ListWithProps.Contains(content_customs_code))
                {
                    DataGridViewTextBoxColumn tcontent_customs_code = new DataGridViewTextBoxColumn
                    {
                        HeaderText = "Kód",
                        Width = 100,
                        Name = content_customs_code,
                        ReadOnly = false,
                        Visible = true,
                    };
                    dgv.Columns.Add(tcontent_customs_code);
                }

                if (ListWithProps.Contains(content_country))
                {
                    DataGridViewTextBoxColumn tcontent_country = new DataGridViewTextBoxColumn
                    {
                        HeaderText = "Země",
                        Width = 50,
                        Name = content_country,
                        ReadOnly = false,
                        Visible = true,
                    };
                    dgv.Columns.Add(tcontent_country);
                }

                if (ListWithProps.Contains(content_description))
                {
                    DataGridViewTextBoxColumn tcontent_description = new DataGridViewTextBoxColumn
                    {
                        HeaderText = "Popis",
                        Width = 200,
                        Name = content_description,
                        ReadOnly = false,
                        Visible = true,
                    };
                    dgv.Columns.Add(tcontent_description);
                }

                // Quantity uses a plain text box column, unlike the other float fields, so its
                // value is entered as text and parsed by GetValueFromCell only when read as float.
                if (ListWithProps.Contains(content_quantity))
                {
                    var ncontent_quantity = new DataGridViewTextBoxColumn
                    {
                        HeaderText = "Množství",
                        Width = 60,
                        Name = content_quantity,
                        ReadOnly = false,
                        Visible = true,
                    };
                    ncontent_quantity.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dgv.Columns.Add(ncontent_quantity);
                }

                if (ListWithProps.Contains(content_quantity_unit))
                {
                    DataGridViewTextBoxColumn tcontent_quantity_unit = new DataGridViewTextBoxColumn
                    {
                        HeaderText = "Jednotka",
                        Width = 60,
                        Name = content_quantity_unit,
                        ReadOnly = false,
                        Visible = true,
                    };
                    dgv.Columns.Add(tcontent_quantity_unit);
                }

                if (ListWithProps.Contains(content_invoice_number))
                {
                    DataGridViewTextBoxColumn tcontent_invoice_number = new DataGridViewTextBoxColumn
                    {
                        HeaderText = "Číslo faktury",
                        Width = 80,
                        Name = content_invoice_number,
                        ReadOnly = false,
                        Visible = true,
                    };
                    dgv.Columns.Add(tcontent_invoice_number);
                }

                // The invoice issue date uses CalendarColumn, and its cell value is read back
                // through GetValueFromCell with typeof(DateTime).
                if (ListWithProps.Contains(content_invoice_issue_date))
                {
                    CalendarColumn tcontent_invoice_issue_date = new CalendarColumn
                    {
                        HeaderText = "Datum vystav. fa.",
                        Width = 80,
                        Name = content_invoice_issue_date,
                        ReadOnly = false,
                        Visible = true,
                    };
                    dgv.Columns.Add(tcontent_invoice_issue_date);
                }
                // MaxInputLength caps typed input at 40 characters, and the tooltip tells the user
                // when the field has to be filled.
                if (ListWithProps.Contains(content_eori))
                {
                    DataGridViewTextBoxColumn tcontent_eori = new DataGridViewTextBoxColumn
                    {
                        HeaderText = "EORI",
                        Width = 100,
                        Name = content_eori,
                        ReadOnly = false,
                        Visible = true,
                        MaxInputLength = 40,
                        ToolTipText = "EORI - povinné u zásilek do USA, pokud není výchozí v konfiguraci dopravce"
                    };
                    dgv.Columns.Add(tcontent_eori);
                }
                // Checkbox column, matched by FillCheckBoxCellWithValue and by the bool branch of
                // GetValueFromCell, which casts to DataGridViewCheckBoxCell.
                if (ListWithProps.Contains(content_food_or_book))
                {
                    DataGridViewCheckBoxColumn tcontent_food_or_book = new DataGridViewCheckBoxColumn
                    {
                        HeaderText = "Potravina/kniha",
                        Width = 90,
                        Name = content_food_or_book,
                        ReadOnly = false,
                        Visible = true,
                        ToolTipText = "Položka je potravina nebo kniha - uplatní se jen u zásilek do Švýcarska"
                    };
                    dgv.Columns.Add(tcontent_food_or_book);
                }
                // Same pattern as the food-or-book column; in the shown table only "zasilkovna"
                // includes this field.
                if (ListWithProps.Contains(content_volatile))
                {
                    DataGridViewCheckBoxColumn tcontent_volatile = new DataGridViewCheckBoxColumn
                    {
                        HeaderText = "Těkavé",
                        Width = 55,
                        Name = content_volatile,
                        ReadOnly = false,
                        Visible = true,
                        ToolTipText = "Položka je těkavá látka - uplatní se jen u zásilek do Švýcarska"
                    };
                    dgv.Columns.Add(tcontent_volatile);
                }
            }
        }
    }
}
