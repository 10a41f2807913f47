/*
 * Shared helpers: the per-user home folder under which add-ons are kept, the SHA-256 of a file
 * as lowercase hex (empty when the file is missing), and a null-safe ToStr for cell values.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace BMSCommon
{
    public static class Common
    {
        public static string GetHomePath()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "JallaNex");
        }

        public static string GetShaOfFile(string sPath)
        {
            if (!File.Exists(sPath))
                return string.Empty;
            using (FileStream fs = File.OpenRead(sPath))
            using (SHA256 sha = SHA256.Create())
            {
                return BitConverter.ToString(sha.ComputeHash(fs)).Replace("-", "").ToLowerInvariant();
            }
        }
    }

    public static class Extensions
    {
        public static string ToStr(object o)
        {
            return o == null ? string.Empty : o.ToString();
        }
    }
}
