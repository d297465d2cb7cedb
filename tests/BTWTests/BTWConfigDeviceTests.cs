/*
 * Checks BTWConfig's device-level calls against devices set up by the PairedDevice helper: the
 * name, type and services Initialize reads, the class-of-device mapping, headset connect and
 * disconnect with their status callbacks, dialing, battery level, saved headset settings and the
 * file-exchange root folder. Each device lives in a using block. Tests that change shared state
 * put it back in finally so later tests start from defaults: the static RadioPresent flag, the
 * radio switch and the RootFolder registry value.
 */
using System;
using Microsoft.Win32;
using wbtapiM;
using Xunit;

namespace BTWTests
{
    /// <summary>
    /// Sharing the "Stack" collection with the other BTWConfig test classes keeps xUnit from
    /// running them in parallel, since they share the registry and static radio state.
    /// </summary>
    [Collection("Stack")]
    public class BTWConfigDeviceTests
    {
        const uint Phone = 0x5A020C, HandsFree = 0x200408;

        [Fact]
        public void Initialize_reads_the_paired_device_name_type_and_services()
        {
            // "handsfree" is lowercase, yet isHandsFreeInstalled is asserted true, so service
            // names match regardless of case.
            using (PairedDevice device = new PairedDevice(Phone, "DialUp", "handsfree", "FTP"))
            {
                BTWConfig config = device.Open();
                Assert.Equal("Test Device", config.getDeviceName());
                Assert.Equal(BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_PHONE, config.GetDeviceType());
                Assert.True(config.isDialupInstalled() && config.isHandsFreeInstalled() && config.isFTPInstalled());
                Assert.False(config.isAudioSinkInstalled() || config.isOPPInstalled() || config.isPIMSyncInstalled());
                config.Uninitialize();
            }
        }

        [Fact]
        public void Initialize_refuses_an_unpaired_device_and_a_computer_without_radio()
        {
            // Disposing before opening leaves the address unpaired. Open(false) hands back an
            // instance the test initializes itself, so Initialize's return code can be checked.
            PairedDevice device = new PairedDevice(Phone);
            device.Dispose();
            Assert.Equal(BTW_CONFIG_RETCODE.BTW_CONFIG_RETCODE_DEVICE_NOT_PAIRED, device.Open(false).Initialize());
            // RadioPresent is static, so it goes back to true in finally even when the assertion
            // fails.
            CWBtAPI.RadioPresent = false;
            try
            {
                Assert.Equal(BTW_CONFIG_RETCODE.BTW_CONFIG_RETCODE_UNABLE_TO_START_STACK, device.Open(false).Initialize());
            }
            finally
            {
                CWBtAPI.RadioPresent = true;
            }
        }

        /// <summary>
        /// Each row pairs a DevClass value with the type GetDeviceType gives. Two different values
        /// both give CAMERA, and 0x001F00 gives UNKNOWN.
        /// </summary>
        [Theory]
        [InlineData(0x5A020C, BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_PHONE)]
        [InlineData(0x000210, BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_MODEM)]
        [InlineData(0x00010C, BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_COMPUTER)]
        [InlineData(0x000114, BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_PDA)]
        [InlineData(0x200404, BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_MONO_HEADSET)]
        [InlineData(0x240418, BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_STEREO_HEADSET)]
        [InlineData(0x240428, BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_HI_FI_AUDIO)]
        [InlineData(0x000434, BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_CAMERA)]
        [InlineData(0x000540, BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_KEYBOARD)]
        [InlineData(0x000580, BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_MOUSE)]
        [InlineData(0x000680, BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_PRINTER)]
        [InlineData(0x000620, BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_CAMERA)]
        [InlineData(0x001F00, BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_UNKNOWN)]
        public void Class_of_device_maps_to_the_device_type(uint devClass, BTW_DEVICE_TYPE type)
        {
            using (PairedDevice device = new PairedDevice(devClass))
                Assert.Equal(type, device.Open().GetDeviceType());
        }

        [Fact]
        public void A_headset_that_also_plays_stereo_is_universal()
        {
            // The type depends on the services too: a hands-free class that also offers AudioSink
            // is reported as a universal headset.
            using (PairedDevice device = new PairedDevice(HandsFree, "HandsFree", "AudioSink"))
                Assert.Equal(BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_UNIVERSAL_HEADSET, device.Open().GetDeviceType());
        }

        [Fact]
        public void Connect_passes_through_connecting_and_calls_back_with_the_windows_userData()
        {
            using (PairedDevice device = new PairedDevice(HandsFree, "HandsFree"))
            {
                BTWConfig config = device.Open();
                Assert.Equal(BTW_CONFIG_RETCODE.BTW_CONFIG_RETCODE_SUCCESS, config.ConnectMonoHeadset());
                // Right after Connect returns, the state has already left disconnected, though the
                // connected state comes only with the callback.
                Assert.NotEqual(BTW_ITEM_STATE.BTW_ITEM_STATE_DISCONNECTED, config.getHeadsetServiceState());
                Assert.True(device.StatusChanged.WaitOne(10000));
                Assert.Equal(BTW_ITEM_STATE.BTW_ITEM_STATE_CONNECTED, config.getHeadsetServiceState());
                Assert.Equal(BTW_CONFIG_RETCODE.BTW_CONFIG_RETCODE_SUCCESS, config.DisconnectMonoHeadset());
                Assert.True(device.StatusChanged.WaitOne(10000));
                Assert.Equal(BTW_ITEM_STATE.BTW_ITEM_STATE_DISCONNECTED, config.getHeadsetServiceState());
                // The helper records each status callback as the address in twelve hex digits, its
                // userData "window" and the status in hex. Connect and disconnect both report
                // status 0.
                string status = device.Address.ToString("x12") + " window 0";
                Assert.Equal(new[] { status, status }, device.Statuses);
            }
        }

        [Fact]
        public void Connect_refuses_a_missing_service_and_reports_error_connecting_with_the_radio_off()
        {
            using (PairedDevice device = new PairedDevice(Phone, "DialUp"))
            {
                BTWConfig config = device.Open();
                // No stereo service is listed, so the call is refused at once, and no callback
                // follows: Statuses below holds one entry only.
                Assert.Equal(BTW_CONFIG_RETCODE.BTW_CONFIG_RETCODE_INVALID_PARAM, config.ConnectStereoHeadset());
                config.BluetoothEnableRadio(false);
                try
                {
                    // With the radio off, ConnectToInternet still returns success; the failure
                    // arrives only through the status callback, and the dial-up state stays
                    // disconnected.
                    Assert.False(config.IsDeviceEnabled());
                    Assert.Equal(BTW_CONFIG_RETCODE.BTW_CONFIG_RETCODE_SUCCESS, config.ConnectToInternet());
                    Assert.True(device.StatusChanged.WaitOne(10000));
                    Assert.Equal(new[] { device.Address.ToString("x12") + " window 81000181" }, device.Statuses);
                    Assert.Equal(BTW_ITEM_STATE.BTW_ITEM_STATE_DISCONNECTED, config.getDialupConnectionState());
                }
                finally
                {
                    config.BluetoothEnableRadio(true);
                }
            }
        }

        [Fact]
        public void DialNumber_needs_dial_up_and_a_number_and_hangs_up()
        {
            using (PairedDevice phone = new PairedDevice(Phone, "DialUp"), headset = new PairedDevice(HandsFree, "HandsFree"))
            {
                BTWConfig config = phone.Open();
                Assert.Equal(BTW_CONFIG_RETCODE.BTW_CONFIG_RETCODE_SUCCESS, config.DialNumber("5551234", 1));
                Assert.Equal(BTW_CONFIG_RETCODE.BTW_CONFIG_RETCODE_SUCCESS, config.DialNumber("", 0));
                Assert.Equal(BTW_CONFIG_RETCODE.BTW_CONFIG_RETCODE_CONNECTION_FAILED, config.DialNumber("", 1));
                // The headset has no DialUp service, so dialing through it fails with
                // UNABLE_TO_CONNECT_TO_DUN rather than a connection error.
                Assert.Equal(BTW_CONFIG_RETCODE.BTW_CONFIG_RETCODE_UNABLE_TO_CONNECT_TO_DUN, headset.Open().DialNumber("5551234", 1));
            }
        }

        [Fact]
        public void Battery_level_is_unknown_until_the_headset_is_connected()
        {
            using (PairedDevice device = new PairedDevice(HandsFree, "Headset"))
            {
                // The Battery value is written after pairing, into the device's own key, yet reads
                // as 0 until the headset link is up; it gives 80 after the status callback.
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(device.Key, true))
                    key.SetValue("Battery", 80, RegistryValueKind.DWord);
                BTWConfig config = device.Open();
                Assert.Equal(0u, config.GapGetBatteryLevel());
                config.ConnectMonoHeadset();
                Assert.True(device.StatusChanged.WaitOne(10000));
                Assert.Equal(80u, config.GapGetBatteryLevel());
            }
        }

        [Fact]
        public void Headset_settings_are_kept_for_a_new_instance_and_SCMS_only_by_the_stereo_save()
        {
            // 0x240418 is the stereo-headset class in the theory above, the case where
            // IsSCMSVisible gives 1.
            using (PairedDevice device = new PairedDevice(0x240418, "AudioSink"))
            {
                BTWConfig config = device.Open();
                Assert.Equal(1, config.IsSCMSVisible());
                config.SetDeviceTrust(true);
                config.SetContactAccess(BTW_HEADSET_CONTACT_ACCESS.BTW_HEADSET_CONTACT_ACCESS);
                config.SetDefaultSkypeApplication(1);
                config.SetAudioNotification(1);
                config.SetSCMSSetting(1);
                config.SaveMonoHeadsetConfig();
                BTWConfig mono = device.Open();
                Assert.True(mono.IsDeviceTrusted());
                Assert.Equal(BTW_HEADSET_CONTACT_ACCESS.BTW_HEADSET_CONTACT_ACCESS, mono.GetContactAccess());
                Assert.Equal(1, mono.GetDefaultSkypeApplication());
                Assert.Equal(1, mono.GetAudioNotification());
                // Visual notification was never set, so it reads as 0.
                Assert.Equal(0, mono.GetVisualNotification());
                // SaveMonoHeadsetConfig stores the other settings but not SCMS; only
                // SaveStereoHeadsetConfig below makes the new instance read 1.
                Assert.Equal(0, mono.GetSCMSSetting());
                config.SaveStereoHeadsetConfig();
                Assert.Equal(1, device.Open().GetSCMSSetting());
            }
        }

        [Fact]
        public void Root_folder_has_a_default_and_is_kept_once_written()
        {
            const string FileExchange = "Software\\Talvalio\\BTConfig\\FileExchange";
            // Keeps the value already in the registry so finally can put it back, or delete it
            // when there was none. DeleteValue with false does not throw for a missing value.
            object before = Registry.GetValue("HKEY_CURRENT_USER\\" + FileExchange, "RootFolder", null);
            using (PairedDevice device = new PairedDevice(Phone, "FTP"))
            {
                try
                {
                    BTWConfig config = device.Open();
                    config.ReadFileExchangeSettings();
                    // A non-empty root folder is expected even before the test writes one.
                    Assert.False(string.IsNullOrEmpty(config.GetRootFolder()));
                    config.SetRootFolder(device.Storage);
                    config.WriteFileExchangeSettings();
                    BTWConfig again = device.Open();
                    again.ReadFileExchangeSettings();
                    Assert.Equal(device.Storage, again.GetRootFolder());
                }
                finally
                {
                    using (RegistryKey key = Registry.CurrentUser.CreateSubKey(FileExchange))
                    {
                        if (before != null)
                            key.SetValue("RootFolder", before);
                        else
                            key.DeleteValue("RootFolder", false);
                    }
                }
            }
        }
    }
}
