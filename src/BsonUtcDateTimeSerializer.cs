/*
 * Stores DateTime values in MongoDB as UTC without shifting the clock time, and reads them back
 * with Unspecified kind, so the ticks written are the ticks returned.
 */
using MongoDB.Bson;
using MongoDB.Bson.Serialization;
using MongoDB.Bson.Serialization.Serializers;
using System;

namespace TalneZo
{
    public class BsonUtcDateTimeSerializer : SerializerBase<DateTime>
    {
        private readonly DateTimeSerializer Instance = new DateTimeSerializer();

        public override DateTime Deserialize(BsonDeserializationContext context, BsonDeserializationArgs args)
        {
            return new DateTime(Instance.Deserialize(context, args).Ticks, DateTimeKind.Unspecified);
        }

        public override void Serialize(BsonSerializationContext context, BsonSerializationArgs args, DateTime value)
        {
            // Relabels the ticks as UTC rather than calling ToUniversalTime, so a local 10:00 is
            // stored as 10:00 UTC.
            var utc = new DateTime(value.Ticks, DateTimeKind.Utc);
            Instance.Serialize(context, args, utc);
        }
    }
}
