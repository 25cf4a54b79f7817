using System;

using RestSharp;
using Newtonsoft.Json;
using System.Windows.Forms;
using MailKit;
using MimeKit;
using System.Web;
using RestSharp.Authenticators;

namespace TalneZo
{
    public partial class Balikobot
    {
        /// <summary>
        /// Sets customer information for balikobot shipment.
        /// </summary>
        /// <param name='name'>Customer's name.</param>
        /// <param name='street'>Customer's street.</param>
        /// <param name='city'>Customer's city.</param>
        /// <param name='zip'>Customer's zip.</param>
        /// <param name='phone'>Customer's phone.</param>
        /// <param name='email'>Customer's email.</param>
        /// <param name='company'>Customer's company.</param>
        /// <param name="country">Customer's country ISO code (CZ, SK).</param>
        public void Customer(string name, string street, string city, string zip, string phone, string email, string company = "", string country = COUNTRY_CZECHIA)
        {
            // These two reads are not used later in this method.
            string customerShipper = (string)Data["shipper"];
            string customerServiceType = (string)Data["data"]["service_type"];
            if (customerShipper == null)
            {
                customerShipper = "";
            }

            // For the account this check matches, a company equal to the name (ignoring case) is
            // dropped, so the firm does not repeat the name.
            if (Functions.IsTormefen(Program.frm1.TxtBbApiName.Text))
            {
                if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(company))
                {
                    if (name.Equals(company, StringComparison.CurrentCultureIgnoreCase))
                    {
                        company = "";
                    }
                }
            }

            // An empty country falls back to the default too, not just an omitted argument.
            if (string.IsNullOrEmpty(country))
            {
                country = COUNTRY_CZECHIA;
            }

            Data["data"]["rec_name"] = name;
            Data["data"]["rec_street"] = street;
            Data["data"]["rec_city"] = city;
            Data["data"]["rec_zip"] = zip;
            Data["data"]["rec_phone"] = phone;
            // Only the first address picked by SelectFirstMail is stored when the field holds
            // several.
            Data["data"]["rec_email"] = Functions.SelectFirstMail(email);
            Data["data"]["rec_country"] = country;


            // rec_firm is only set, never cleared, so a firm from an earlier call stays when
            // company is empty.
            if (!string.IsNullOrEmpty(company))
            {
                Data["data"]["rec_firm"] = company;
            }

            Data["isCustomer"] = true;
        }

        /// <summary>
        /// Sets cash on delivery for balikobot shipment.
        /// </summary>
        /// <param name='price'>Price required.</param>
        /// <param name='variableSymbol'>Price variable symbol.</param>
        /// <param name="currency">Price currency ISO code (CZK, EUR).</param>
        public void CashOnDelivery(float price, string variableSymbol, string currency = "CZK")
        {
            if (string.IsNullOrEmpty(variableSymbol))
            {
                throw new System.Exception("Není zadán variabilní symbol pro dobírku.");
            }

            // Zero is allowed here, so cash on delivery can be switched on with a zero amount;
            // only negative prices are rejected.
            if (price < 0)
            {
                throw new System.Exception("Cena za dobírku " + price + " není kladné číslo.");
            }

            long numericVariableSymbol;
            // TryParse alone would also accept a leading sign, surrounding whitespace and up to 19
            // digits, so the length check caps the symbol at 10 characters, e.g. "1234567890"
            // passes and "12345678901" fails.
            bool isVariableSymbolValid = long.TryParse(variableSymbol, out numericVariableSymbol) && variableSymbol.Length <= 10;
            if (!isVariableSymbolValid)
            {
                throw new System.Exception("Variabilní symbol " + variableSymbol + " má špatný formát. Variabilní symbol musí být číslo s délkou max 10 znaků.");
            }

            Data["data"][OPTION_COD_PRICE] = price;
            Data["data"]["vs"] = variableSymbol;
            Data["data"]["cod_currency"] = currency;
            Data["isCashOnDelivery"] = true;
        }

        /// <summary>
        /// Sets variable only (no COD) for shipment.
        /// </summary>
        /// <param name="variableSymbol">Variable symbol.</param>
        /// <param name="currency">Currency ISO code (CZK, EUR).</param>
        public void SetOnlyVS(string variableSymbol, string currency = "CZK")
        {
            // An empty or null symbol skips validation and is still written below, clearing any
            // earlier value.
            if (!string.IsNullOrEmpty(variableSymbol))
            {
                long numericVariableSymbol;
                bool isVariableSymbolValid = long.TryParse(variableSymbol, out numericVariableSymbol) && variableSymbol.Length <= 10;
                if (!isVariableSymbolValid)
                {
                    throw new System.Exception("Variabilní symbol " + variableSymbol + " má špatný formát. Variabilní symbol musí být číslo s délkou max 10 znaků.");
                }
            }

            Data["data"]["vs"] = variableSymbol;
            // The COD amount is forced to zero, but isCashOnDelivery is left as it was, so an
            // earlier CashOnDelivery call keeps its flag.
            Data["data"][OPTION_COD_PRICE] = 0f;
            Data["data"]["cod_currency"] = currency;
        }

        /// <summary>
        /// Sets currency without cash on delivery for shipment.
        /// </summary>
        /// <param name="currency">Currency ISO code (CZK, EUR).</param>
        public void CurrencyWithoutCash(string currency = "CZK")
        {
            Data["data"]["cod_currency"] = currency;
            // Only the flag is reset; a previously set COD price and variable symbol stay in the
            // data.
            Data["isCashOnDelivery"] = false;
        }
    }
}
