/*
 * Picks a contact name, phone and email for an address by trying sources in order. A person from
 * the company's contact list whose name and surname both appear in the address's contact name
 * comes first, then the branch, then, if allowed, the company. GetPhone reads the phone from
 * whichever JSON object is chosen.
 */
using System;
using Newtonsoft.Json.Linq;

namespace TalneZo
{
    public partial class MoneyS3
    {
        private (string ContactPersonName, string ContactPersonPhone, string ContactPersonEmail) GetContactPersonFromAddress(dynamic Address, bool UseDataFromCompany)
        {
            string phone = "";
            string email = "";
            string name = "";

            if (Address != null)
            {
                if (Address.contactPersonName != null && Address.company != null && Address.company.contactPersons != null && Address.company.contactPersons is JArray)
                {
                    JArray names = (JArray)Address.company.contactPersons;
                    string addressName = (string)Address.contactPersonName;
                    if (!string.IsNullOrEmpty(addressName))
                    {
                        foreach (JObject contact in names)
                        {
                            // Matching is by substring in either order, so "Jan Novak" matches
                            // name "Jan" and surname "Novak". The first match in array order wins.
                            if ((string)contact["surname"] != null && (string)contact["name"] != null && addressName.Contains(((string)contact["surname"])) && addressName.Contains(((string)contact["name"])))
                            {
                                phone = this.GetPhone(contact);
                                email = ((string)contact["email"]);
                                name = ((string)contact["name"]) + " " + ((string)contact["surname"]);
                                break;
                            }
                        }
                    }
                }
                // The fallbacks run only while both phone and email are empty, so a matched
                // contact with an email but no phone keeps its blank phone.
                if (string.IsNullOrEmpty(phone) && string.IsNullOrEmpty(email) && (Address.branch != null))
                {
                    phone = GetPhone(Address.branch);
                    email = ((string)Address.branch["email"]);
                }
                if (string.IsNullOrEmpty(phone) && string.IsNullOrEmpty(email) && Address.company != null && UseDataFromCompany)
                {
                    phone = GetPhone(Address.company);
                    email = ((string)Address.company["email"]);
                }
                // If no contact matched, the raw contact name is used even when phone and email
                // came from the branch or company.
                if (string.IsNullOrEmpty(name) && Address.contactPersonName != null)
                {
                    name = ((string)Address.contactPersonName);
                }
            }

            // Email can be null if the chosen object lacks an "email" key.
            return (name, phone, email);
        }
    }
}
