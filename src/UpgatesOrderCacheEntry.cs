/*
 * A LiteDB document that caches one order's JSON as compressed bytes, keyed by Id, with its scope,
 * order number and last update time.
 */
using LiteDB;
using System;

namespace TalneZo
{
    public class UpgatesOrderCacheEntry
    {
        [BsonId]
        public string Id { get; set; }

        public string InstallationScope { get; set; }

        public string OrderNumber { get; set; }

        public byte[] CompressedJson { get; set; }

        public DateTime LastUpdateTime { get; set; }
    }
}
