/*
 * Holds one ordered pickup that is stored through both LiteDB and MongoDB; either of two
 * identifier fields may be filled, and the helpers below read whichever one is present.
 */
using System;

namespace TalneZo
{
    /// <summary>
    /// Objednaný svoz zásilek; drží buď číselné order_id (API v1), nebo textové order_id_v2 (API v2).
    /// </summary>
    public class Svoz
    {
        public long order_id { get; set; }
        public string order_id_v2 { get; set; }
        public DateTime date { get; set; }
        public DateTime date_internal { get; set; }
        public string note { get; set; }
        public Uri file_url { get; set; }
        public Uri handover_url { get; set; }
        public Uri labels_url { get; set; }

        [LiteDB.BsonIgnore]
        [MongoDB.Bson.Serialization.Attributes.BsonIgnore]
        public string OrderIdAny
        {
            get
            {
                // order_id_v2 wins when both are set; order_id counts only when positive, so 0 or
                // a negative value yields an empty string.
                if (!string.IsNullOrEmpty(order_id_v2))
                {
                    return order_id_v2;
                }
                if (order_id > 0) return order_id.ToString(); else return "";
            }
        }

        public bool MaIdSvozu()
        {
            return order_id > 0 || !string.IsNullOrEmpty(order_id_v2);
        }
    }
}
