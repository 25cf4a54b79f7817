/*
 * Declares DbMongoLicense as an empty public class with no fields, properties or methods of its
 * own.
 */
using LiteDB;
using MongoDB.Bson;
using MongoDB.Bson.IO;
using MongoDB.Bson.Serialization;
using MongoDB.Driver.Core.Clusters;
using MongoDB.Driver.Core.Connections;
using MongoDB.Driver.Linq;
using Newtonsoft.Json;
using System.Management;
using System.Runtime.Remoting.Messaging;
using System.Windows.Forms;

namespace TalneZo
{
    public class DbMongoLicense
    {
    }
}
