/*
 * Holds device and network details for the game in static fields. Hardware details are read once
 * from SystemInfo and Screen when the class initializes, while network type, IP, MAC, battery and
 * Wi-Fi values sit in public static fields that these methods or callers fill in. JavaMrg supplies
 * the device model, MAC address and network state.
 */
using System;
using UnityEngine;
using System.Net;
using GameEngine;

namespace GameEngine.Utils
{
    public class PhoneUtil
    {
        /// <summary>
        /// 手机处理器频率
        /// </summary>
        public static int processorFrequency = SystemInfo.processorFrequency;
        /// <summary>
        /// 手机处理器
        /// </summary>
        public static int processorCount = SystemInfo.processorCount;
        /// <summary>
        /// 手机处理器类型
        /// </summary>
        public static string processorType = SystemInfo.processorType;
        /// <summary>
        /// 操作系统
        /// </summary>
        public static string operatingSystem = SystemInfo.operatingSystem;
        /// <summary>
        /// 显卡
        /// </summary>
        public static string graphicsDeviceName = SystemInfo.graphicsDeviceName;
        /// <summary>
        /// 内存大小
        /// </summary>
        public static int memorySize = SystemInfo.systemMemorySize;


        /// <summary>
        /// Read by GetBattery; no method in this class assigns it, so it stays 0 until a caller
        /// does.
        /// </summary>
        public static int Battery;
        public static string device_id = "none";
        public static string os_version = "2.3.4";
        //设备型号
        public static string device = SystemInfo.deviceModel;
        //设备类型
        public static string device_type = SystemInfo.deviceType.ToString();
        /// <summary>
        /// Captured once, e.g. "1920*1080", so a later resolution or orientation change is not
        /// reflected.
        /// </summary>
        public static string screen = Screen.width + "*" + Screen.height;

        public static string mno = "中国移动";
        /// <summary>
        /// Default until GetNetWorkType or ReceiveNetWorkType replaces it.
        /// </summary>
        public static string nm = "WIFI";
        public static string ip = string.Empty;
        public static string mac_address = string.Empty;
        public static string processInfo = string.Empty;
        //phone is suspend
        public static Boolean isInBackground = false;
        public static string WifiName = null;
        /// <summary>
        /// Signal level read by GetPhoneWifiValue, which expects values from 0 downward.
        /// </summary>
        public static int WifiStrength = 0;
        public static int WifiSpeed = 0;

        /// <summary>
        /// 手机震动
        /// </summary>
        public static void Vibrate()
        {
            Handheld.Vibrate();
        }

        /// <summary>
        /// 设置屏幕长亮
        /// </summary>
        public static void DonotSleep()
        {
            // The display stays on for as long as this setting holds, until another timeout is
            // assigned.
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
        }
        /// <summary>
        /// 获取设备信息
        /// </summary>
        public static string getDeviceModel()
        {
            string text = "none";

            String deviceModel = JavaMrg.getInstance().getDeviceModel();

            // Joins the model from JavaMrg and the cached fields with '#', e.g.
            // model#processor#gpu#4096MB; the initial "none" is always replaced.
            text = deviceModel + "#" + processorType + "#" + graphicsDeviceName + "#" + memorySize + "MB";

            return text;
        }

        /// <summary>
        /// 将指定文本拷贝到手机里
        /// </summary>
        public static void CopyTextToPhone(string text)
        {
        }


        /// <summary>
        /// 获取操作系统版本
        /// </summary>
        public static void GetOSVersion()
        {
        }
        /// <summary>
        /// 获取应用版本
        /// </summary>
        public static void GetAppVersion()
        {
        }

        /// <summary>
        /// 获取语音初始化状态
        /// </summary>
        public static void GetSpeechInitState()
        {
        }

        public static void ReceiveAppVersion(string str)
        {
        }
        /// <summary>
        /// 获取运营商
        /// </summary>
        public static void GetOperator()
        {
        }
        /// <summary>
        /// 获取网络类型
        /// </summary>
        public static void GetNetWorkType()
        {
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {//没网
                nm = "NONE";
            }
            else if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
            {//WIFI
                nm = "WIFI";
            }
            else if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
            {//3G
                nm = "3G";
            }
            else
            {//没网
                nm = "NONE";
            }


        }
        /// <summary>
        /// 获取手机电量
        /// </summary>
        public static float GetBattery()
        {
            // The int field is widened to float.
            return Battery;
        }
        /// <summary>
        /// 手机Wifi信号值
        /// </summary>
        /// <returns></returns>
        public static int GetPhoneWifiValue()
        {
            // Bands are checked from strongest down and the first match wins, so shared edges go
            // to the higher level: -50 gives 5, -70 gives 4 and -100 gives 2, while positive
            // values and anything below -100 give 0.
            if (WifiStrength <= 0 && WifiStrength >= -50)
            {
                return 5;
            }
            if (WifiStrength <= -50 && WifiStrength >= -70)
            {
                return 4;
            }
            if (WifiStrength <= -70 && WifiStrength >= -80)
            {
                return 3;
            }
            if (WifiStrength <= -80 && WifiStrength >= -100)
            {
                return 2;
            }
            if (WifiStrength <= -80 && WifiStrength >= -100)
            {
                return 1;
            }
            if (WifiStrength == -200)
            {
                return 0;
            }
            return 0;
        }
        /// <summary>
        /// 手机GPRS信号值
        /// </summary>
        /// <returns></returns>
        public static int GetSingelValue()
        {
            // Always reports 2, whatever the signal.
            return 2;
        }

        public static void ReceiveNetWorkType(string str)
        {
            // Stored as given, so nm may hold any string a caller sends.
            nm = str;
        }
        public static void GetIPAddress()
        {
            // Tries Unity's player address first; if that is empty, it resolves the host name and
            // takes the first address DNS returns, and any exception leaves ip empty.
            ip = Network.player.ipAddress;
            if (ip == null || ip == string.Empty)
            {
                try
                {
                    String HostName = Dns.GetHostName(); 
                    if (HostName != null)
                    {
                        IPAddress[] ips = Dns.GetHostAddresses(HostName);
                        if (ips.Length > 0)
                        {
                            ip = ips[0].ToString();
                        }
                    }
                    else
                    {
                        ip = string.Empty; 
                    }
                }
                catch (Exception)
                {
                    ip = string.Empty ;
                }
            }
        } 
        /// <summary>
        /// 获取Mac地址
        /// 新方法
        /// </summary>
        /// <returns></returns>
        public static string GetMacAddressByNetworkInformation()
        {
            string macAddress = mac_address;
            // A cached non-empty value skips the JavaMrg call.
            if (macAddress != string.Empty)//先从mac_address中获取
            {
                return macAddress;
            }


            macAddress = JavaMrg.getInstance().getMacAddress();
            if (macAddress == string.Empty)
            {
                // An empty answer becomes "none" and is not cached, so the next call asks again.
                macAddress = "none";
            }
            else
            {
                mac_address = macAddress;
            }

            return macAddress;
        }

        public static string getNetworkState()
        {
            string ns = "none";

            ns = JavaMrg.getInstance().getNetworkState();
            // An empty state is reported as "none".
            if (ns == string.Empty)
            {
                ns = "none";
            }
            return ns;
        }
        public static void StartPopMessage(int waitVigourTime, bool[] setMsgs)
        {
        }
        public static void GetProcessInfo()
        {
        }

        public static void bugAlert(string bugMsg)
        {

        }

        public static void restartGame()
        {
        }


        public static void StartTalk()
        {

        }
        public static void StopTalk()
        {

        }
        public static void EndTalk(string str)
        {

        }
        public static void PlayTalk(string talkpath)
        {

        }
        public static void SetVolume(float valume)
        {

        }

    }
}
