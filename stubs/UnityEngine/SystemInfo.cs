// Stand-in for the Unity engine: SystemInfo, a device id that stays the same on one machine.
using System;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine;

public static class SystemInfo
{
	public static string deviceUniqueIdentifier => Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName))).ToLowerInvariant();
}
