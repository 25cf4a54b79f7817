/*
 * Keeps the MSAL user token cache (Microsoft 365 sign-in for sending mail) between runs: a file in
 * the settings folder, protected with DPAPI for the current Windows user.
 */
using System.IO;
using System.Security.Cryptography;
using Microsoft.Identity.Client;

namespace TalneZo
{
    static class TokenCacheHelper
    {
        public static readonly string CacheFilePath = Path.Combine(Consts.SETTINGS_DIR, "msalcache.bin3");

        private static readonly object FileLock = new object();

        public static void EnableSerialization(ITokenCache tokenCache)
        {
            tokenCache.SetBeforeAccess(BeforeAccessNotification);
            tokenCache.SetAfterAccess(AfterAccessNotification);
        }

        private static void BeforeAccessNotification(TokenCacheNotificationArgs args)
        {
            lock (FileLock)
            {
                byte[] data = null;
                if (File.Exists(CacheFilePath))
                {
                    try
                    {
                        data = ProtectedData.Unprotect(File.ReadAllBytes(CacheFilePath), null, DataProtectionScope.CurrentUser);
                    }
                    catch (CryptographicException)
                    {
                        // A cache that can't be decrypted (another user, damaged file) is started anew.
                        data = null;
                    }
                }
                args.TokenCache.DeserializeMsalV3(data);
            }
        }

        private static void AfterAccessNotification(TokenCacheNotificationArgs args)
        {
            if (args.HasStateChanged)
            {
                lock (FileLock)
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(CacheFilePath));
                    File.WriteAllBytes(CacheFilePath, ProtectedData.Protect(args.TokenCache.SerializeMsalV3(), null, DataProtectionScope.CurrentUser));
                }
            }
        }
    }
}
