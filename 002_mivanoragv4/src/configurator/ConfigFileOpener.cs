using System;
using System.IO;
using System.Text;
using mivanor.agv4.dali;
using mivanor.agv4.implement.smpip;

namespace mivanor.agv4.configurator
{
    /// <summary>
    /// Opens a saved configuration (.cnf) and prepares its gateways' connections.
    /// </summary>
    public class ConfigFileOpener
    {
        /// <summary>
        /// Reads the configuration text at path with MivanorConfiguration.loadFromStream; a file
        /// that is a zip archive (as written by compressContent) is unpacked first. With useCloud,
        /// every V4 simple IP gateway is switched to the cloud server kept in its settings; one
        /// without a valid cloud address and IDs stays on its local address. Returns null when the
        /// file is missing or cannot be read.
        /// </summary>
        public static MivanorConfiguration OpenConfigurationFile(string path, bool useCloud)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return null;
            }

            MivanorConfiguration config = new MivanorConfiguration();
            try
            {
                byte[] content = File.ReadAllBytes(path);
                if (content.Length >= 2 && content[0] == (byte)'P' && content[1] == (byte)'K')
                {
                    if (!config.decompressContent(new MemoryStream(content)))
                    {
                        return null;
                    }
                }
                else
                {
                    using (StreamReader reader = new StreamReader(new MemoryStream(content), Encoding.UTF8, true))
                    {
                        config.loadFromStream(reader);
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }

            config.FileName = path;

            if (useCloud)
            {
                foreach (MivanorGateway gw in config.Gateways)
                {
                    if (gw == null || !(gw.AccessLayer is AGV4SimpleIPAccessImp))
                    {
                        continue;
                    }
                    if (gw.Cache.DeviceInformation.AGV4Extend == null)
                    {
                        continue;
                    }
                    AGV4SimpleIPAccessImp imp = (AGV4SimpleIPAccessImp)gw.AccessLayer;
                    imp.changeCloudIPandPort(gw.Cache.DeviceInformation.AGV4Extend.getCloudServerIPv4(),
                        (int)gw.Cache.DeviceInformation.AGV4Extend.CloudServerPort,
                        gw.Cache.DeviceInformation.DeviceUUID1, gw.Cache.DeviceInformation.DeviceUUID2);
                    imp.enterCloudMode();
                }
            }

            return config;
        }
    }
}
