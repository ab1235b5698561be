// Stand-in for the Unity engine, which is not available here: only the members that src/ uses.
// Nothing of it is taken from Unity; each member does the plain work its callers expect.
using System;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;

namespace UnityEngine
{
    /// <summary>Base of everything an FsmObject can hold.</summary>
    public class Object
    {
    }

    /// <summary>A data object that is made with CreateInstance, never with new in game code.</summary>
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            return (T)CreateInstance(typeof(T));
        }

        public static ScriptableObject CreateInstance(Type type)
        {
            return (ScriptableObject)Activator.CreateInstance(type);
        }
    }

    /// <summary>An image asset; the data assets only hold references to it.</summary>
    public class Texture : Object
    {
    }

    /// <summary>The engine's log: each line goes to standard output.</summary>
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("Warning: " + message);
        }
    }

    /// <summary>Named by the actions only through using aliases.</summary>
    public static class Random
    {
    }

    /// <summary>Facts about this machine.</summary>
    public static class SystemInfo
    {
        /// <summary>The first network interface's hardware address, else the machine name.</summary>
        public static string deviceUniqueIdentifier
        {
            get
            {
                foreach (NetworkInterface card in NetworkInterface.GetAllNetworkInterfaces())
                {
                    string address = card.GetPhysicalAddress().ToString();
                    if (card.NetworkInterfaceType != NetworkInterfaceType.Loopback && address.Trim('0').Length > 0)
                    {
                        return address;
                    }
                }
                return Environment.MachineName;
            }
        }

        public static string deviceModel
        {
            get { return RuntimeInformation.OSArchitecture + " " + Environment.MachineName; }
        }

        public static string operatingSystem
        {
            get { return RuntimeInformation.OSDescription; }
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }
}
