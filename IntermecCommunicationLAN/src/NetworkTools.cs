using System;
using System.Runtime.InteropServices;

namespace Intermec.Communication.LAN
{
	public class NetworkTools
	{
		#region Constants
		/// <summary>
		/// Status and device codes share one int space: 0 means both ITC_NETWORK_TOOLS_SUCCESS and
		/// ITC_NETWORK_TOOLS_FIRST_AVAILABLE, so a caller must know which call produced a value
		/// before reading it. Errors are always negative; device numbers are zero or positive.
		/// </summary>
		public const int ITC_NETWORK_TOOLS_DEVICE_NOT_LOADED = 99;
		public const int ITC_NETWORK_TOOLS_BUILT_IN_ETHERNET = 1;
		public const int ITC_NETWORK_TOOLS_80211_WIRELESS = 2;
		public const int ITC_NETWORK_TOOLS_NO_DEVICE = 3;
		public const int ITC_NETWORK_TOOLS_FIRST_AVAILABLE = 0;
		public const int ITC_NETWORK_TOOLS_SUCCESS = 0;
		public const int ITC_NETWORK_TOOLS_DEVICEIOCTL_FAILED = -1;
		public const int ITC_NETWORK_TOOLS_CREATEFILE_FAILED = -2;
		public const int ITC_NETWORK_TOOLS_INVALID_DEVICE = -3;
		public const int ITC_NETWORK_TOOLS_DEVICE_ALREADY_LOADED = -4;
		public const int ITC_NETWORK_TOOLS_FAILURE = -5;
		public const int ITC_NETWORK_TOOLS_NOT_SUPPORTED = -6;
		public const int ITC_NETWORK_TOOLS_DO_LOAD_FAILED = -7;
		public const int ITC_NETWORK_TOOLS_DO_UNLOAD_FAILED = -8;
		public const int ITC_NETWORK_TOOLS_PROC_NOT_FOUND = -9;
		/// <summary>
		/// Miniport selectors are a separate set of values; 1 here is the same number as
		/// ITC_NETWORK_TOOLS_BUILT_IN_ETHERNET, so do not mix the two sets when passing nDevice.
		/// </summary>
		public const int MINIPORT_LAN9000 = 1;
		public const int MINIPORT_DEFAULT = -1;
		#endregion

		#region Native Methods
		/// <summary>
		/// Every entry point below takes the pointer from CreateNetworkTools as its first argument,
		/// and that pointer must not be used after DeleteNetTools.
		/// </summary>
		[DllImport("itcNetworkTools_DLL.dll")]
		public static extern System.IntPtr CreateNetworkTools();

		[DllImport("itcNetworkTools_DLL.dll")]
		public static extern void DeleteNetTools(System.IntPtr obj);

		[DllImport("itcNetworkTools_DLL.dll")]
		public static extern int GetAutoFtpBootState(System.IntPtr obj);

		[DllImport("itcNetworkTools_DLL.dll")]
		public static extern int GetNdisBootState(System.IntPtr obj);

		/// <summary>
		/// The bool return uses default interop marshaling, so the native side is read as a 4-byte
		/// value where nonzero means true.
		/// </summary>
		[DllImport("itcNetworkTools_DLL.dll")]
		public static extern bool Is80211AdapterPresent(System.IntPtr obj);

		[DllImport("itcNetworkTools_DLL.dll")]
		public static extern bool IsEthernetAdapterPresent(System.IntPtr obj);

		[DllImport("itcNetworkTools_DLL.dll")]
		public static extern int DisableAutoFTP(System.IntPtr obj);

		[DllImport("itcNetworkTools_DLL.dll")]
		public static extern int EnableAutoFTP(System.IntPtr obj);

        [DllImport("itcNetworkTools_DLL.dll")]
        public static extern int GetCurrentNetworkDevice(System.IntPtr obj);

        /// <summary>
        /// The managed overloads of the same name differ only by this leading IntPtr, which is how
        /// C# tells the extern and the wrapper apart.
        /// </summary>
        [DllImport("itcNetworkTools_DLL.dll")]
        public static extern int UnloadNetworkDevice(System.IntPtr obj, int nDevice, bool bBypassDeviceCheck);

        [DllImport("itcNetworkTools_DLL.dll")]
        public static extern int LoadNetworkDevice(System.IntPtr obj, int nDevice, bool bBypassDeviceCheck);
		#endregion

		/// <summary>
		/// This is the wrapper for GetAutoFtpBootState. It creates and releases the native
		/// object and returns the value.
		/// </summary>
		/// <returns>The boot state</returns>
		public static int GetAutoFtpBootState()
		{
			// Each call makes its own native object and deletes it straight after, so no native
			// state carries over between calls. There is no try/finally, so if the native call
			// throws, DeleteNetTools is skipped for that object.
			System.IntPtr p = CreateNetworkTools();
			int returnVal = GetAutoFtpBootState(p);
			DeleteNetTools(p);
			return returnVal;
		}

		/// <summary>
		/// This is the wrapper for GetNdisBootState. It creates and releases the native
		/// object and returns the value.
		/// </summary>
		/// <returns>The boot state</returns>
		public static int GetNdisBootState()
		{
			System.IntPtr p = CreateNetworkTools();
			int returnVal = GetNdisBootState(p);
			DeleteNetTools(p);
			return returnVal;
		}

		/// <summary>
		/// This is the wrapper for Is80211AdapterPresent. It creates and releases the native
		/// object and returns the value.
		/// </summary>
		/// <returns>True if 802.11 connectivity exists</returns>
		public static bool Is80211AdapterPresent()
		{
			System.IntPtr p = CreateNetworkTools();
			bool returnVal = Is80211AdapterPresent(p);
			DeleteNetTools(p);
			return returnVal;
		}

		/// <summary>
		/// This is the wrapper for IsEthernetAdapterPresent. It creates and releases the native
		/// object and returns the value.
		/// </summary>
		/// <returns>True if ethernet connectivity exists</returns>
		public static bool IsEthernetAdapterPresent()
		{
			System.IntPtr p = CreateNetworkTools();
			bool returnVal = IsEthernetAdapterPresent(p);
			DeleteNetTools(p);
			return returnVal;
		}

		/// <summary>
		/// This is the wrapper for DisableAutoFTP. It returns the native status code.
		/// </summary>
		public static int DisableAutoFTP()
		{
			System.IntPtr p = CreateNetworkTools();
			int i = DisableAutoFTP(p);
			DeleteNetTools(p);
			return i;
		}

		/// <summary>
		/// This is the wrapper for EnableAutoFTP. It returns the native status code.
		/// </summary>
		public static int EnableAutoFTP()
		{
			System.IntPtr p = CreateNetworkTools();
			int i = EnableAutoFTP(p);
			DeleteNetTools(p);
			return i;
		}

        /// <summary>
        /// Returns a device number such as ITC_NETWORK_TOOLS_BUILT_IN_ETHERNET (1) or
        /// ITC_NETWORK_TOOLS_NO_DEVICE (3), or a negative status when the native call fails. The
        /// result can be passed straight back to UnloadNetworkDevice or LoadNetworkDevice.
        /// </summary>
        public static int GetCurrentNetworkDevice()
        {
            System.IntPtr p = CreateNetworkTools();
            int i = GetCurrentNetworkDevice(p);
            DeleteNetTools(p);
            return i;
        }

        /// <summary>
        /// UnloadNetworkDevice
        /// </summary>
        /// <param name="bBypassDeviceCheck">Boolean - overrides check for right device adapter</param>
        /// <param name="nDevice">Device enumeration from NetworkTools</param>
        /// <returns>
        ///    ITC_NETWORK_TOOLS_SUCCESS = 0,
        ///     ITC_NETWORK_TOOLS_DEVICEIOCTL_FAILED = -1,      // Failed to unload or unbind
        ///     ITC_NETWORK_TOOLS_CREATEFILE_FAILED = -2,       // Driver was not loaded
        ///     ITC_NETWORK_TOOLS_INVALID_DEVICE = -3,          // Invalid device number
        ///     ITC_NETWORK_TOOLS_DEVICE_ALREADY_LOADED = -4,   // Device is already loaded
        ///     ITC_NETWORK_TOOLS_FAILURE = -5,                 // Failure
        ///     ITC_NETWORK_TOOLS_NOT_SUPPORTED = -6,           // Device cannot be unloaded (ie: 802.11)
        ///     ITC_NETWORK_TOOLS_DO_LOAD_FAILED = -7,          // Load failure
        ///     ITC_NETWORK_TOOLS_DO_UNLOAD_FAILED = -8,        // Unload failure
        ///     ITC_NETWORK_TOOLS_PROC_NOT_FOUND = -9           // SDK error (ie: itcMiniportLoad_DLL.dll requires arguments)
        /// </returns>
        public static int UnloadNetworkDevice(int nDevice, bool bBypassDeviceCheck)
        {
            // nDevice is passed through unchecked; an out-of-range value is left to the native
            // side to reject, for example with ITC_NETWORK_TOOLS_INVALID_DEVICE (-3).
            System.IntPtr p = CreateNetworkTools();
            int i = UnloadNetworkDevice(p, nDevice, bBypassDeviceCheck);
            DeleteNetTools(p);
            return i;
        }

        /// <summary>
        /// Unload a specific network device (Does not bypass device type check by default)
        /// </summary>
        /// <param name="nDevice">The ITC_NETWORK_TOOLS_ persistant network enumerations</param>
        /// <returns>see UnloadNetworkDevice(int nDevice, bool bBypassDeviceCheck)</returns>
        public static int UnloadNetworkDevice(int nDevice)
        {
            // Defaulting the bypass flag to false keeps the native device-type check on, so this
            // overload can refuse an adapter that the two-argument form with true would act on.
            return UnloadNetworkDevice(nDevice, false);
        }

        /// <summary>
        /// LoadNetworkDevice
        /// </summary>
        /// <param name="bBypassDeviceCheck">Boolean - overrides check for right device adapter</param>
        /// <param name="nDevice">Device enumeration from NetworkTools</param>
        /// <returns>
        ///    ITC_NETWORK_TOOLS_SUCCESS = 0,
        ///     ITC_NETWORK_TOOLS_DEVICEIOCTL_FAILED = -1,      // Failed to unload or unbind
        ///     ITC_NETWORK_TOOLS_CREATEFILE_FAILED = -2,       // Driver was not loaded
        ///     ITC_NETWORK_TOOLS_INVALID_DEVICE = -3,          // Invalid device number
        ///     ITC_NETWORK_TOOLS_DEVICE_ALREADY_LOADED = -4,   // Device is already loaded
        ///     ITC_NETWORK_TOOLS_FAILURE = -5,                 // Failure
        ///     ITC_NETWORK_TOOLS_NOT_SUPPORTED = -6,           // Device cannot be unloaded (ie: 802.11)
        ///     ITC_NETWORK_TOOLS_DO_LOAD_FAILED = -7,          // Load failure
        ///     ITC_NETWORK_TOOLS_DO_UNLOAD_FAILED = -8,        // Unload failure
        ///     ITC_NETWORK_TOOLS_PROC_NOT_FOUND = -9           // SDK error (ie: itcMiniportLoad_DLL.dll requires arguments)
        /// </returns>
        public static int LoadNetworkDevice(int nDevice, bool bBypassDeviceCheck)
        {
            System.IntPtr p = CreateNetworkTools();
            int i = LoadNetworkDevice(p, nDevice, bBypassDeviceCheck);
            DeleteNetTools(p);
            return i;
        }

        /// <summary>
        /// Load a specific network device (Does not bypass device type check by default)
        /// </summary>
        /// <param name="nDevice">The ITC_NETWORK_TOOLS_ persistant network enumerations</param>
        /// <returns>see LoadNetworkDevice(int nDevice, bool bBypassDeviceCheck)</returns>
        public static int LoadNetworkDevice(int nDevice)
        {
            // Same default as the unload overload: the device-type check stays on unless the
            // caller uses the two-argument form.
            return LoadNetworkDevice(nDevice, false);
        }
    }
}
