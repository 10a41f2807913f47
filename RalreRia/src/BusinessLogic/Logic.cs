/*
 * Maps an add-on name to its folder under the home path's Extensions directory and checks the zip
 * there against the published checksum; since MatchesLocalDrive calls GetModulePath, checking also
 * creates the folder.
 */
using BMSCommon;
using BMSCommon.Model;
using System;
using System.IO;
namespace RalreRia.BusinessLogic
{
    // No instance data
    class Logic
    {
        public static string GetModulePath(string sModuleName)
        {
            string sBase = Path.Combine(Common.GetHomePath(), "Extensions");
            string sPath = Path.Combine(sBase, sModuleName);
            string sFullBase = Path.GetFullPath(sBase).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string sFullPath = Path.GetFullPath(sPath);
            // A name such as "..\x" resolves outside the base, and "" resolves to the base itself
            // without the trailing separator; both are rejected.
            if (!sFullPath.StartsWith(sFullBase, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("Invalid module name.", nameof(sModuleName));
            }
            if (!Directory.Exists(sPath))
            {
                Directory.CreateDirectory(sPath);
            }
            return sPath;
        }
    public static bool MatchesLocalDrive(ExtensionObject eo)
    {
        string sPath = GetModulePath(eo.Name);
        string sZipPath = Path.Combine(sPath, eo.Name + ".zip");
        string sSha = Common.GetShaOfFile(sZipPath);
        return sSha == eo.Hash;
    }
}
}
