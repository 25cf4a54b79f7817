/*
 * Defines a shipment package record that is stored in both LiteDB and MongoDB, holding carrier
 * identifiers, label and tracking links and piece numbers. It also exposes two computed, unstored
 * members that tell whether the package uses the v2 identifier and return whichever identifier
 * applies.
 */
using LiteDB;
using RestSharp;
using System.Collections.Generic;
using MongoDB.Bson.Serialization.Attributes;

namespace TalneZo
{
    public class Package
    {
        public string carrier_id { get; set; }
        public int package_id { get; set; }
        public string package_id_v2 { get; set; }
        public System.Uri label_url { get; set; }
        public string carrier_id_swap { get; set; }
        public System.Uri track_url { get; set; }
        public List<string> pieces { get; set; }
        public string consign_password { get; set; }

        [LiteDB.BsonIgnore]
        [MongoDB.Bson.Serialization.Attributes.BsonIgnore]
        public bool IsApiV2 => !string.IsNullOrEmpty(package_id_v2);

        /// <summary>
        /// Returns package_id_v2 when it is non-empty, otherwise package_id as text. A package_id
        /// of 0 or less gives "", so for example a package with id 0 and no v2 id yields an empty
        /// string.
        /// </summary>
        [LiteDB.BsonIgnore]
        [MongoDB.Bson.Serialization.Attributes.BsonIgnore]
        public string PackageIdAny
        {
            get
            {
                if (!IsApiV2)
                {
                    if (package_id > 0) return package_id.ToString(); else return "";
                } else
                {
                    return package_id_v2;
                }
            }
        }
    }
}
