using Newtonsoft.Json;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;
using MongoDB.Bson.Serialization.IdGenerators;

namespace TalneZo
{
    public class SettingsHelper
    {
        [BsonId(IdGenerator = typeof(StringObjectIdGenerator))]
        [BsonRepresentation(MongoDB.Bson.BsonType.ObjectId)]
        public string MongoId { get; set; }
        public string ActualAdminInCloudSettings { get; set; }
    }

    public class SettingsLocal
    {
        [JsonIgnore]
        public int Id { get; set; }
        public bool CloudWelbeDor { get; set; }
        public bool CloudAtlas { get; set; }
        public bool CloudPrivat { get; set; }
        public bool DataCloudDataInCloud { get; set; }
        public string DataCloudAtlasOrgId { get; set; }
        public string CloudDbName { get; set; }
        [JsonIgnore]
        public string CloudUserPass { get; set; }
        public string CloudUserPassEncrypted { get; set; }
        public string DataCloudAtlasApiPublicKey { get; set; }
        [JsonIgnore]
        public string DataCloudAtlasApiPrivateKey { get; set; }
        public string DataCloudAtlasApiPrivateKeyEncrypted { get; set; }
        public string DataCloudAtlasApiServerUrl { get; set; }
        public string DataCloudPrivatServerUrl { get; set; }
        public bool CloudPrivatUseTLS { get; set; }
        [JsonIgnore]
        public bool SettingsInCloud { get; set; }
        [JsonIgnore]
        public bool SettingsInCloudIsPrimary { get; set; }
        [JsonIgnore]
        public string SettingsInCloudIsPrimaryUserName { get; set; }
        [JsonIgnore]
        public bool SettingsInCloudExceptPohoda { get; set; }
        [JsonIgnore]
        public bool SettingsInCloudExceptFlexibee { get; set; }
        [JsonIgnore]
        public bool SettingsInCloudExceptDefaultProfile { get; set; }
        [JsonIgnore]
        public bool SettingsInCloudExceptCtecka { get; set; }

        public void FillSettingsToGUI()
        {
            Program.frm1.ChkCloudWelbeDor.Checked = this.CloudWelbeDor;
            Program.frm1.ChkCloudAtlas.Checked = this.CloudAtlas;
            Program.frm1.ChkCloudPrivat.Checked = this.CloudPrivat;
            Program.frm1.ChkDataInCloud.Checked = this.DataCloudDataInCloud;
            Program.frm1.TxtCloudDbName.Text = this.CloudDbName;
            Program.frm1.TxtCloudUserPass.Text = Functions.DecryptStringMongo(this.CloudUserPassEncrypted);
            Program.frm1.TxtMongoDbOrgId.Text = this.DataCloudAtlasOrgId;
            Program.frm1.TxtMongoDbApiPublicKey.Text = this.DataCloudAtlasApiPublicKey;
            Program.frm1.TxtMongoDbApiPrivateKey.Text = Functions.DecryptStringMongo(this.DataCloudAtlasApiPrivateKeyEncrypted);
            Program.frm1.TxtMongoDbServerAddress.Text = this.DataCloudAtlasApiServerUrl;
            Program.frm1.TxtMongoDbPrivatServerAddress.Text = this.DataCloudPrivatServerUrl;
            Program.frm1.ChkMongoCloudPrivatUseSSL.Checked = this.CloudPrivatUseTLS;
            Program.frm1.ChkSettingsInCloud.Checked = this.SettingsInCloud;
            Program.frm1.TxtSettingsInCloudUserId.Text = this.SettingsInCloudIsPrimaryUserName;
            Program.frm1.ChkSettingsCloudPrivateSettingsPohodaUsername.Checked = this.SettingsInCloudExceptPohoda;
            Program.frm1.ChkSettingsCloudPrivateSettingsDefaultProfile.Checked = this.SettingsInCloudExceptDefaultProfile;
            Program.frm1.ChkSettingsCloudPrivateSettingsCtecka.Checked = this.SettingsInCloudExceptCtecka;
            Program.frm1.ChkSettingsCloudPrivateSettingsFlexibeeUsername.Checked = this.SettingsInCloudExceptFlexibee;
        }

        public void GetSettingsFromGUI()
        {
            this.CloudWelbeDor = Program.frm1.ChkCloudWelbeDor.Checked;
            this.CloudAtlas = Program.frm1.ChkCloudAtlas.Checked;
            this.CloudPrivat = Program.frm1.ChkCloudPrivat.Checked;
            this.DataCloudDataInCloud = Program.frm1.ChkDataInCloud.Checked;
            this.CloudDbName = Program.frm1.TxtCloudDbName.Text;
            this.CloudUserPassEncrypted = Functions.EncryptStringMongo(Program.frm1.TxtCloudUserPass.Text);
            this.DataCloudAtlasOrgId = Program.frm1.TxtMongoDbOrgId.Text;
            this.DataCloudAtlasApiPublicKey = Program.frm1.TxtMongoDbApiPublicKey.Text;
            this.DataCloudAtlasApiPrivateKeyEncrypted = Functions.EncryptStringMongo(Program.frm1.TxtMongoDbApiPrivateKey.Text);
            this.DataCloudAtlasApiServerUrl = Program.frm1.TxtMongoDbServerAddress.Text;
            this.DataCloudPrivatServerUrl = Program.frm1.TxtMongoDbPrivatServerAddress.Text;
            this.CloudPrivatUseTLS = Program.frm1.ChkMongoCloudPrivatUseSSL.Checked;
            this.SettingsInCloud = Program.frm1.ChkSettingsInCloud.Checked;
            this.SettingsInCloudIsPrimaryUserName = Program.frm1.GetCloudSettingsUserId();
            this.SettingsInCloudExceptPohoda = Program.frm1.ChkSettingsCloudPrivateSettingsPohodaUsername.Checked;
            this.SettingsInCloudExceptDefaultProfile = Program.frm1.ChkSettingsCloudPrivateSettingsDefaultProfile.Checked;
            this.SettingsInCloudExceptCtecka = Program.frm1.ChkSettingsCloudPrivateSettingsCtecka.Checked;
            this.SettingsInCloudExceptFlexibee = Program.frm1.ChkSettingsCloudPrivateSettingsFlexibeeUsername.Checked;
        }

        public bool SettingsCloudChciUkladatPohoduDoSoukromehoProfilu()
        {
            return Program.frm1.ChkSettingsCloudPrivateSettingsPohodaUsername.Checked;
        }
        public bool SettingsCloudChciUkladatFlexibeeDoSoukromehoProfilu()
        {
            return Program.frm1.ChkSettingsCloudPrivateSettingsFlexibeeUsername.Checked;
        }
        public bool SettingsCloudChciUkladatVychoziProfilDoSoukromehoProfilu()
        {
            return Program.frm1.ChkSettingsCloudPrivateSettingsDefaultProfile.Checked;
        }
        public bool SettingsCloudChciUkladatCteckuDoSoukromehoProfilu()
        {
            return Program.frm1.ChkSettingsCloudPrivateSettingsCtecka.Checked;
        }
        public bool SettingsCloudChciUkladatBBDatetimeDoSoukromehoProfilu()
        {
            return Program.frm1.ChkSettingsCloudPrivateSettingsBBDatetime.Checked;
        }

        public bool SettingsCloudChciUkladatDoSoukromehoProfilu()
        {
            return SettingsCloudChciUkladatPohoduDoSoukromehoProfilu() || SettingsCloudChciUkladatFlexibeeDoSoukromehoProfilu() || SettingsCloudChciUkladatVychoziProfilDoSoukromehoProfilu() || SettingsCloudChciUkladatBBDatetimeDoSoukromehoProfilu() || SettingsCloudChciUkladatCteckuDoSoukromehoProfilu();
        }
    }
}
