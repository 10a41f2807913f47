/*
 * One add-on as the publisher lists it: its name (also the folder, zip and EXE name), version,
 * when it was added, the SHA-256 of its zip (as Common.GetShaOfFile gives it) and the zip's URL.
 */
using System;

namespace BMSCommon.Model
{
    public class ExtensionObject
    {
        public string Name { get; set; }
        public string Version { get; set; }
        public DateTime Added { get; set; }
        public string Hash { get; set; }
        public string URL { get; set; }
    }
}
