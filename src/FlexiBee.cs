/*
 * Fetches the user links attached to one record from a remote REST service and turns each into a
 * FlexiBeeVazba. The method picks the record's collection from the database type, asks
 * MakeGetRequest for JSON, walks the "winstrom" envelope down to the record's link array, and
 * copies its fields into a list. Failures end up in an error string rather than being thrown.
 */
using System;
using System.Collections.Generic;

using System.Linq;
using System.Data;
using RestSharp;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


using CsvHelper;
using Google.Apis.Oauth2.v2.Data;

using System.Threading.Tasks;



namespace TalneZo
{
    public partial class FlexiBee
	{
		/// <summary>
		/// Returns the links found plus an error text that stays empty on success; a response of an
		/// unexpected shape also gives an empty list with no error.
		/// </summary>
		public async Task <(List<FlexiBeeVazba>, string /* errors */)> GetUzivatelskeVazby(string FBCompany, Db.DbType dbType, int FlexiBeeItemId)
		{
            List<FlexiBeeVazba> ret = new List<FlexiBeeVazba>();
            string errors = "";

            string evidence = GetEvidenceBasedOnDbType(dbType);

            // The detail parameter limits each link to objectId, evidenceType and kod, and
            // relations asks for the links to be included in the response.
            string uri = $"c/{FBCompany}/{evidence}/{FlexiBeeItemId}.json?detail=custom:uzivatelske-vazby(objectId,evidenceType,kod)&relations=uzivatelske-vazby";

            try
            {
                JObject objResult = await MakeGetRequest(uri);

                if (objResult != null && objResult["winstrom"] != null)
                {
                    if (objResult["winstrom"][evidence] != null)
                    {
                        JArray list = objResult["winstrom"][evidence] as JArray;

                        // Exactly one matching record is expected; zero or several records yield
                        // no links.
                        if (list != null && list != null && list.Count() == 1 && list[0] is JObject)
                        {
                            JObject evidenceDetail = (JObject)list[0];
                            if (evidenceDetail != null && evidenceDetail["uzivatelske-vazby"] != null)
                            {
                                JArray uzivatelske_vazby = evidenceDetail["uzivatelske-vazby"] as JArray;

                                if (uzivatelske_vazby != null && uzivatelske_vazby != null && uzivatelske_vazby.Count() > 0)
                                {
                                    foreach (dynamic uv in uzivatelske_vazby)
                                    {
                                        if (uv != null && uv is JObject)
                                        {
                                            FlexiBeeVazba c = new FlexiBeeVazba();

                                            // Each field is set only when present, so missing
                                            // values keep the FlexiBeeVazba defaults.
                                            if (uv.id != null)
                                            {
                                                c.Id = (int)uv.id;
                                            }

                                            if (uv.objectId != null)
                                            {
                                                c.ObjectId = (int)uv.objectId;
                                            }

                                            if (uv.kod != null)
                                            {
                                                c.ObjectKod = (string)uv.kod;
                                            }

                                            if (uv.evidenceType != null)
                                            {
                                                c.EvidenceType = (string)uv.evidenceType;
                                            }

                                            ret.Add(c);
                                        }
                                    }
                                }
                            }
                            
                        }


                    }
                    
                }




            }catch(Exception e)
			{
                // A request failure or a cast that throws lands here, and links added before the
                // failure are still returned.
                errors = $"Nepodařilo se načíst uživatelské vazby k dokladu ID={FlexiBeeItemId}: {e.Message}";
            }

            return (ret, errors);
        }

 
    }
}
