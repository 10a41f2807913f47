/*
 * Logic's rules: where a module lives, which names are refused, and when a zip counts as installed.
 */
using System;
using System.IO;
using BMSCommon;
using BMSCommon.Model;
using RalreRia.BusinessLogic;
using Xunit;

namespace RalreRia.Tests
{
    /// <summary>
    /// Joining the "App" collection runs these tests after the fixture has set its environment
    /// variables, and never alongside Form1Tests.
    /// </summary>
    [Collection("App")]
    public class LogicTests
    {
        [Fact]
        public void GetModulePathCreatesTheFolderAndRefusesNamesOutsideExtensions()
        {
            // A fresh random name ensures the folder cannot exist beforehand.
            string sName = Guid.NewGuid().ToString("N");
            string sPath = Logic.GetModulePath(sName);
            Assert.Equal(Path.Combine(Common.GetHomePath(), "Extensions", sName), sPath);
            Assert.True(Directory.Exists(sPath));
            Assert.Throws<ArgumentException>(() => Logic.GetModulePath(""));
            // A name that climbs out with ".." must be refused rather than resolved.
            Assert.Throws<ArgumentException>(() => Logic.GetModulePath(Path.Combine("..", "x")));
        }

        [Fact]
        public void MatchesLocalDriveComparesTheZipWithThePublishedHash()
        {
            var eo = new ExtensionObject { Name = Guid.NewGuid().ToString("N") };
            // No zip is on disk yet, so nothing can count as installed.
            Assert.False(Logic.MatchesLocalDrive(eo));
            string sZip = Path.Combine(Logic.GetModulePath(eo.Name), eo.Name + ".zip");
            File.WriteAllText(sZip, "abc");
            // This is the SHA-256 of "abc" in lowercase hex, the form GetShaOfFile returns.
            eo.Hash = "ba7816bf8f01cfea414140de5dae2223b00361a396177a9cb410ff61f20015ad";
            Assert.True(Logic.MatchesLocalDrive(eo));
            // Changing only the first digit must be enough to fail the match.
            eo.Hash = "0" + eo.Hash.Substring(1);
            Assert.False(Logic.MatchesLocalDrive(eo));
        }
    }
}
