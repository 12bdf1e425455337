using System.Linq;
using System.Net;
using GameEngine.Utils;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Fly text (needs ShaderMgr) and the phone info (needs JavaMrg, which needs EventDispatcher): out of
    /// the build until the load system lands (tests/Game.Tests/Game.Tests.csproj).
    /// </summary>
    public partial class UtilsBridgeTests
    {
        [Fact]
        public void FlyText_BuildsTextAndIconQuads_MovesFades_ReprintsAfterRebuild_DisposeFreesIt()
        {
            StartGame("");
            var atlas = new GameObject("atlas").AddComponent<UIAtlas>();
            atlas.texture = new Texture2D(256, 128);
            atlas.spriteList.Add(new UISpriteData { name = "gold", x = 64, y = 32, width = 32, height = 16 });
            var font = new Font("Arial");
            FlyTextProcess.Init(font, atlas);

            FlyText ft = FlyTextProcess.displayText("ab", 0.1f, Color.red, Vector2.one, "gold", 1f);
            ft.pos = new Vector3(1, 2, 0);
            Frames(1);
            Mesh text = GameObject.Find("FlyText").GetComponentInChildren<MeshFilter>().mesh;
            Mesh icon = GameObject.Find("FlyIcon").GetComponent<MeshFilter>().mesh;
            Assert.Equal(2 * 5 * 4, text.vertices.Length);
            Assert.Equal(Color.red, text.colors[4 * 4]);
            Assert.Equal(4, icon.vertices.Length);
            // The icon is 1 high and 2 wide (the sprite's 32 x 16), left of the centred text.
            Assert.Equal(new Vector2(0.25f, 0.75f), icon.uv[0]);
            Assert.Equal(new Vector2(0.375f, 0.625f), icon.uv[3]);
            Assert.Equal(2f, icon.vertices[1].x - icon.vertices[0].x, 4);
            Assert.True(icon.vertices[1].x < 1);

            ft.color = new Color(1, 0, 0, 0.5f);
            Frames(1);
            Assert.All(text.colors, c => Assert.Equal(0.5f, c.a));
            Assert.Equal(0.5f, icon.colors[0].a);

            // Many other glyphs fill the font texture: it is rebuilt, and the text reprints at update.
            Vector2 uvBefore = text.uv[4 * 4];
            font.RequestCharactersInTexture(new string(Enumerable.Range(0x4e00, 600).Select(i => (char)i).ToArray()));
            ft.update();
            CharacterInfo a;
            font.GetCharacterInfo('a', out a);
            Assert.NotEqual(uvBefore, text.uv[4 * 4]);
            Assert.Equal(new Vector2(a.uv.xMin, a.uv.yMin), text.uv[4 * 4 + 1]);

            ft.dispose();
            Frames(1);
            Assert.Null(GameObject.Find("FlyText"));
            Assert.Equal(0, icon.vertexCount);
        }

        [Fact]
        public void PhoneUtil_DeviceFields_NetworkType_Addresses_WifiValueAsWritten()
        {
            StartGame("");
            Assert.Equal(SystemInfo.deviceModel, PhoneUtil.device);
            Assert.Equal(SystemInfo.processorCount, PhoneUtil.processorCount);
            Assert.Equal("#" + SystemInfo.processorType + "#" + SystemInfo.graphicsDeviceName + "#" + SystemInfo.systemMemorySize + "MB", PhoneUtil.getDeviceModel());

            Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
            PhoneUtil.GetNetWorkType();
            Assert.Equal("3G", PhoneUtil.nm);
            Application.internetReachability = NetworkReachability.NotReachable;
            PhoneUtil.GetNetWorkType();
            Assert.Equal("NONE", PhoneUtil.nm);
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

            // No address from Unity's network layer: the host name's first address.
            PhoneUtil.GetIPAddress();
            IPAddress[] ips = Dns.GetHostAddresses(Dns.GetHostName());
            Assert.Equal(ips.Length > 0 ? ips[0].ToString() : "", PhoneUtil.ip);

            Assert.Equal("none", PhoneUtil.GetMacAddressByNetworkInformation());
            Assert.Equal(string.Empty, PhoneUtil.mac_address);
            Assert.Equal("none", PhoneUtil.getNetworkState());

            // setWifiInfo drops what Java sends, so the strength stays as set here.
            JavaMrg.getInstance().setWifiInfo("home:-90:54");
            foreach (var p in new[] { (0, 5), (-45, 5), (-50, 5), (-60, 4), (-75, 3), (-90, 2), (-100, 2), (-101, 0), (-200, 0), (10, 0) })
            {
                PhoneUtil.WifiStrength = p.Item1;
                Assert.Equal(p.Item2, PhoneUtil.GetPhoneWifiValue());
            }
            PhoneUtil.WifiStrength = 0;
        }
    }
}
