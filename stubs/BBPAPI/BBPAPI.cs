/*
 * Stand-in for the publisher's BBPAPI client, whose server and cloud storage can't be had here.
 * PinLogic.GetExtensions reads the add-on list as a JSON array of ExtensionObject from the URL in
 * the environment variable BBPAPI_URL (http or file); StorjIOReadOnly.StorjDownloadLg downloads a
 * URL (http or file) to a path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using BMSCommon.Model;
using Newtonsoft.Json;

namespace BBPAPI.Interface
{
    public static class PinLogic
    {
        public static async Task<List<ExtensionObject>> GetExtensions()
        {
            string sUrl = Environment.GetEnvironmentVariable("BBPAPI_URL");
            try
            {
                using (WebClient wc = new WebClient())
                {
                    string sJson = await wc.DownloadStringTaskAsync(new Uri(sUrl));
                    return JsonConvert.DeserializeObject<List<ExtensionObject>>(sJson) ?? new List<ExtensionObject>();
                }
            }
            catch (Exception)
            {
                return new List<ExtensionObject>();
            }
        }
    }
}

namespace BBPAPI
{
    public static class StorjIOReadOnly
    {
        public static async Task<bool> StorjDownloadLg(string sUrl, string sPath)
        {
            try
            {
                using (WebClient wc = new WebClient())
                {
                    await wc.DownloadFileTaskAsync(new Uri(sUrl), sPath);
                }
                return File.Exists(sPath);
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
