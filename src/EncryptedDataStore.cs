/*
 * Implements the Google IDataStore by keeping each stored value as JSON, encrypted with Windows
 * DPAPI for the current user, in one file per key. The folder is under the roaming AppData folder
 * unless fullPath is true, and the constructor creates it. All work is synchronous, and each
 * method returns an already completed task. A missing file or one that cannot be read, decrypted
 * or parsed gives default(T). File names ignore T, so two types stored under the same key share
 * one file.
 */
using Google.Apis.Auth.OAuth2.Responses;
using Google.Apis.Json;
using Google.Apis.Util.Store;
using Newtonsoft.Json;
using Swan.Logging;
using System;
using System.Data.SqlTypes;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;

namespace TalneZo
{
    public class EncryptedDataStore : IDataStore
    {
        private readonly string folderPath;

        public EncryptedDataStore(string folder, bool fullPath = false)
        {
            if (fullPath)
            {
                folderPath = folder;
            }
            else
            {
                // A relative folder name such as "App" resolves to the user's ApplicationData
                // folder plus "App".
                folderPath = Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                    folder);
            }

            if (!Directory.Exists(folderPath))
            {
                Directory.CreateDirectory(folderPath);
            }
        }

        public Task ClearAsync()
        {
            if (Directory.Exists(folderPath))
            {
                // Deletes the whole folder with its files and recreates it empty, so later
                // StoreAsync calls still have a target.
                Directory.Delete(folderPath, true);
                Directory.CreateDirectory(folderPath);
            }
            return Task.CompletedTask;
        }

        public Task DeleteAsync<T>(string key)
        {
            string path = Path.Combine(folderPath, GenerateFilename(key));

            if (File.Exists(path))
            {
                File.Delete(path);
            }

            return Task.CompletedTask;
        }

        public Task<T> GetAsync<T>(string key)
        {
            string path = Path.Combine(folderPath, GenerateFilename(key));

            if (File.Exists(path))
            {
                try
                {
                    // Načtení a dešifrování dat
                    byte[] encryptedJsonBytes = File.ReadAllBytes(path);
                    // CurrentUser scope means only the same Windows user account can decrypt a
                    // file written by StoreAsync.
                    byte[] jsonBytes = ProtectedData.Unprotect(encryptedJsonBytes, null, DataProtectionScope.CurrentUser);
                    string json = Encoding.UTF8.GetString(jsonBytes);
                    return Task.FromResult(JsonConvert.DeserializeObject<T>(json));
                }
                catch
                {
                    // Any failure, whether decryption, UTF-8 decoding or JSON, is reported as
                    // default(T) rather than thrown.
                    return Task.FromResult(default(T));
                }
            }
            else
            {
                return Task.FromResult(default(T));
            }
        }

        public Task StoreAsync<T>(string key, T value)
        {
            var json = Newtonsoft.Json.JsonConvert.SerializeObject(value);
            // Šifrování dat
            byte[] jsonBytes = Encoding.UTF8.GetBytes(json);
            byte[] encryptedJsonBytes = ProtectedData.Protect(jsonBytes, null, DataProtectionScope.CurrentUser);

            // Uložení zašifrovaných dat do souboru
            File.WriteAllBytes(Path.Combine(folderPath, GenerateFilename(key)), encryptedJsonBytes);
            return Task.CompletedTask;
        }

        private string GenerateFilename(string key)
        {
            // Key "user" gives "Google.Apis.Auth.OAuth2.Responses.TokenResponse-user", whatever T
            // is.
            return string.Format("{0}-{1}", typeof(TokenResponse).FullName, key);
        }
    }
}
