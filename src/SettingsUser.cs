using MongoDB.Bson.Serialization.Attributes;
using MongoDB.Bson.Serialization.IdGenerators;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TalneZo
{
    /// <summary>
    /// The private part of a cloud profile, kept per user in Settings.Users (unique by ProfileName
    /// and MongoUserId). Which parts go here is chosen in SettingsLocal
    /// (SettingsCloudChciUkladat*): Pohoda login, FlexiBee login, default-profile flag, reader
    /// (scanner) settings and the date of the carrier data. A part that was not chosen stays empty
    /// (null) and is not applied when profiles are merged.
    /// </summary>
    public class SettingsUser
    {
        [BsonId(IdGenerator = typeof(StringObjectIdGenerator))]
        [BsonRepresentation(MongoDB.Bson.BsonType.ObjectId)]
        public string MongoId { get; set; }
        public string MongoUserId { get; set; }
        public string ProfileName { get; set; }

        public Dictionary<string, string> PohodaSettings { get; set; }
        public FlexiBee FlexiBee { get; set; }
        public bool? IsProfileDefault { get; set; }
        public OtherSettings Ctecka { get; set; }
        public DateTime? BalikobotDataDateTime { get; set; }

        public SettingsUser()
        {
            PohodaSettings = new Dictionary<string, string>();
            FlexiBee = new FlexiBee();
        }

        /// <summary>
        /// Keys of Settings.PohodaSettings that form the Pohoda login.
        /// </summary>
        private static List<string> PohodaLoginKeys()
        {
            return new List<string> { Program.frm1.txtPohodaName.Name, Program.frm1.txtPohodaPass.Name, "pohoda_pass_encrypted" };
        }

        /// <summary>
        /// Copies the chosen private parts of the profile into this user profile. With
        /// EraseFromGlobal (the global profile is about to be written too) they are also erased
        /// from the global profile; Settings.CopyErasedDataBackFromUserProfileToGlobalProfile puts
        /// them back afterwards.
        /// </summary>
        public void ExtractUserProfileFromGlobalProfile(Settings GlobalProfile, bool EraseFromGlobal)
        {
            ProfileName = GlobalProfile.ProfileName;
            MongoUserId = Program.frm1.GetCloudSettingsUserId();

            if (Program.frm1.SetLocalObj.SettingsCloudChciUkladatPohoduDoSoukromehoProfilu() && GlobalProfile.PohodaSettings != null)
            {
                foreach (string key in PohodaLoginKeys())
                {
                    if (GlobalProfile.PohodaSettings.ContainsKey(key))
                    {
                        PohodaSettings[key] = GlobalProfile.PohodaSettings[key];
                        if (EraseFromGlobal)
                        {
                            GlobalProfile.PohodaSettings.Remove(key);
                        }
                    }
                }
            }

            if (Program.frm1.SetLocalObj.SettingsCloudChciUkladatFlexibeeDoSoukromehoProfilu() && GlobalProfile.FlexiBee != null)
            {
                FlexiBee.User = GlobalProfile.FlexiBee.User;
                FlexiBee.Pass = GlobalProfile.FlexiBee.Pass;
                FlexiBee.PassEncrypted = GlobalProfile.FlexiBee.PassEncrypted;
                if (EraseFromGlobal)
                {
                    GlobalProfile.FlexiBee.User = GlobalProfile.FlexiBee.Pass = GlobalProfile.FlexiBee.PassEncrypted = "";
                }
            }

            if (Program.frm1.SetLocalObj.SettingsCloudChciUkladatVychoziProfilDoSoukromehoProfilu())
            {
                IsProfileDefault = GlobalProfile.IsProfileDefault;
                if (EraseFromGlobal)
                {
                    GlobalProfile.IsProfileDefault = false;
                }
            }

            if (Program.frm1.SetLocalObj.SettingsCloudChciUkladatCteckuDoSoukromehoProfilu() && GlobalProfile.OtherSettings != null)
            {
                Ctecka = new OtherSettings();
                CopyCtecka(GlobalProfile.OtherSettings, Ctecka);
                if (EraseFromGlobal)
                {
                    CopyCtecka(new OtherSettings(), GlobalProfile.OtherSettings);
                }
            }

            if (Program.frm1.SetLocalObj.SettingsCloudChciUkladatBBDatetimeDoSoukromehoProfilu())
            {
                BalikobotDataDateTime = GlobalProfile.BalikobotDataDateTime;
                if (EraseFromGlobal)
                {
                    GlobalProfile.BalikobotDataDateTime = DateTime.MinValue;
                }
            }
        }

        /// <summary>
        /// Puts the parts held by this user profile into the given global profile.
        /// </summary>
        public void ApplyToGlobalProfile(Settings GlobalProfile)
        {
            if (GlobalProfile == null)
            {
                return;
            }
            if (PohodaSettings?.Count > 0)
            {
                if (GlobalProfile.PohodaSettings == null)
                {
                    GlobalProfile.PohodaSettings = new Dictionary<string, string>();
                }
                foreach (KeyValuePair<string, string> item in PohodaSettings)
                {
                    GlobalProfile.PohodaSettings[item.Key] = item.Value;
                }
            }
            if (FlexiBee != null && (!string.IsNullOrEmpty(FlexiBee.User) || !string.IsNullOrEmpty(FlexiBee.Pass) || !string.IsNullOrEmpty(FlexiBee.PassEncrypted)))
            {
                if (GlobalProfile.FlexiBee == null)
                {
                    GlobalProfile.FlexiBee = new FlexiBee();
                }
                GlobalProfile.FlexiBee.User = FlexiBee.User;
                GlobalProfile.FlexiBee.Pass = FlexiBee.Pass;
                GlobalProfile.FlexiBee.PassEncrypted = FlexiBee.PassEncrypted;
            }
            if (IsProfileDefault.HasValue)
            {
                GlobalProfile.IsProfileDefault = IsProfileDefault.Value;
            }
            if (Ctecka != null)
            {
                if (GlobalProfile.OtherSettings == null)
                {
                    GlobalProfile.OtherSettings = new OtherSettings();
                }
                CopyCtecka(Ctecka, GlobalProfile.OtherSettings);
            }
            if (BalikobotDataDateTime.HasValue)
            {
                GlobalProfile.BalikobotDataDateTime = BalikobotDataDateTime.Value;
            }
        }

        /// <summary>
        /// Overlays each user profile onto the global profile of the same name, in place. Null
        /// entries of either list are skipped.
        /// </summary>
        public static void MergeGlobalAndUserProfiles(List<Settings> GlobalProfiles, List<SettingsUser> UserProfiles)
        {
            if (GlobalProfiles == null || UserProfiles == null)
            {
                return;
            }
            foreach (Settings global in GlobalProfiles.Where(x => x != null))
            {
                SettingsUser user = UserProfiles.FirstOrDefault(x => x != null && x.ProfileName == global.ProfileName);
                user?.ApplyToGlobalProfile(global);
            }
        }

        /// <summary>
        /// The reader (serial scanner) part of OtherSettings.
        /// </summary>
        private static void CopyCtecka(OtherSettings From, OtherSettings To)
        {
            To.UseSerialScanner = From.UseSerialScanner;
            To.CreateLabelUsingScanner = From.CreateLabelUsingScanner;
            To.ScannerParity = From.ScannerParity;
            To.ScannerDataBits = From.ScannerDataBits;
            To.ScannerStopBits = From.ScannerStopBits;
            To.ScannerBaudRate = From.ScannerBaudRate;
            To.ScannerComPort = From.ScannerComPort;
            To.SerialScannerAlternative = From.SerialScannerAlternative;
            To.SerialScannerDTR = From.SerialScannerDTR;
            To.IsScannerActivated = From.IsScannerActivated;
            To.SerialScannerLoudBeep = From.SerialScannerLoudBeep;
            To.SerialScannerOtevriParametry = From.SerialScannerOtevriParametry;
            To.NetiskniJizVytisknutyStitek = From.NetiskniJizVytisknutyStitek;
            To.SerialScannerUpdateDataFromSystem = From.SerialScannerUpdateDataFromSystem;
            To.LineEndingsSerialport = From.LineEndingsSerialport;
        }
    }
}
