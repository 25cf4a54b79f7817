/*
 * Queries the carrier service for the carriers on the account, the services one carrier offers and
 * that carrier's branches. The account carrier list comes from Whoami, filtered against
 * SHIPPERS_AVAILABLE. Service and branch lookups first check the carrier code against
 * GetShippers(). The server's status is normalised through ConvertStatus before it is compared.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Security.Cryptography;
using System.Threading.Tasks;

namespace TalneZo
{
    public partial class Balikobot
  {
    

    /// <summary>
    /// Returns an empty list unless Whoami reports status "200"; a slug matching SHIPPERS_AVAILABLE
    /// in any letter case is added with its casing as returned.
    /// </summary>
    public async Task<List<string>> CarriersMy()
    {
      List<string> ActiveShippers = new List<string>();
      var ret = await Whoami();
      if ((string)(ret.ContainsKey("status") ? ConvertStatus(ret["status"]) : null) == "200")
      {
        if (ret.ContainsKey("carriers"))
        {
          var jArray = ret["carriers"] as JArray;
          if (jArray != null)
          {
            foreach (JObject jObject in jArray)
            { 
              if (jObject != null)
              {
                if (jObject["slug"] != null)
                {
                  if (SHIPPERS_AVAILABLE.Contains(jObject["slug"].ToString(), StringComparer.OrdinalIgnoreCase))
                  {
                    ActiveShippers.Add(jObject["slug"].ToString());
                  }
                }
              }
            }
          }
        }
      }
      return ActiveShippers;
    }

    

    public virtual async Task<(Dictionary<string, string> ret, bool IsParcelActivated, bool IsCargoActivated)> GetServicesAsync(string shipper)
    {
      bool IsParcelActivated = false;
      bool IsCargoActivated = false;

      Dictionary<string, string> ret = new Dictionary<string, string>();

      // Empty or unknown carrier codes are rejected before any request is sent.
      if (string.IsNullOrEmpty(shipper) || !GetShippers().Contains(shipper))
      {
        throw new Exception("Byl zadán neplatný kód dopravce " + shipper);
      }

      var response = await CallAsync(REQUEST_ACTIVATED_SERVICES, shipper);
      // A missing status counts as a server error; 409 and 403 are checked before the generic
      // non-200 case so each gets its own exception code.
      if (response["status"] == null) throw Functions.CreateException("Neočekávaná odpověď BalíkoBotu", EXCEPTION_SERVER_ERROR.ToString());
      string status = ConvertStatus(response["status"]);

      if (status == "409") throw Functions.CreateException("Dopravce " + JmenoDopravce(shipper) + " není podporován.", EXCEPTION_NOT_SUPPORTED.ToString());
      if (status == "403") throw Functions.CreateException("Dopravce " + JmenoDopravce(shipper) + " není aktivován.", EXCEPTION_NOT_ACTIVATED.ToString());
      if (status != "200") throw Functions.CreateException("Neočekávaná odpověď BalíkoBotu, code = " + status, EXCEPTION_SERVER_ERROR.ToString());

      // TryParse leaves the flag false when the value is not a boolean string.
      if (response.ContainsKey("active_parcel") && response["active_parcel"] != null) bool.TryParse(response["active_parcel"].ToString(), out IsParcelActivated);
      if (response.ContainsKey("active_cargo") && response["active_cargo"] != null) bool.TryParse(response["active_cargo"].ToString(), out IsCargoActivated);
      if (response["service_types"] != null)
      {
        // An entry whose value is an object with a non-empty service_type is keyed by that code,
        // for example "1": {"service_type":"NP","service_type_name":"X"} gives ret["NP"]="X"; any
        // other entry, such as "2":"Y", gives ret["2"]="Y". A repeated key keeps the last value.
        foreach (var x in (JObject)response["service_types"])
        {
          if (x.Value is JObject jo && jo["service_type"] != null)
          {
            var st = jo["service_type"].ToString();
            if (!string.IsNullOrEmpty(st))
            {
              ret[st] = jo["service_type_name"]?.ToString() ?? "";
              continue;
            }
          }
          ret[x.Key] = x.Value.ToString();
        }
      }

      return (ret, IsParcelActivated, IsCargoActivated);
    }


    public virtual async Task<List<Dictionary<string, string>>> GetBranchesAsync(string shipper, string service = null)
    {
      if (string.IsNullOrEmpty(shipper) || !GetShippers().Contains(shipper))
      {
        throw new Exception("Byl zadán neplatný kód dopravce " + shipper);
      }
      // SHIPPER_ZASILKOVNA uses REQUEST_ALLBRANCHES; every other carrier uses REQUEST_BRANCHES.
      var request = shipper == SHIPPER_ZASILKOVNA ? REQUEST_ALLBRANCHES : REQUEST_BRANCHES;
    return await GetBranchesStreamedAsync(shipper, request, service);
    }


    
  }
}
