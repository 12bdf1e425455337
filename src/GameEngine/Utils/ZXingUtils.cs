/*
 * Builds a QR code texture for a text with ZXing, trims a fixed border from it and caches the
 * result. The 256 by 256 code is written into a temporary texture and copied, minus 30 pixels on
 * each side, into a 196 by 196 texture kept across calls. The temporary is then destroyed. Asking
 * again for the same text returns the cached texture without encoding.
 */
using UnityEngine;
using ZXing;
using ZXing.Common;
using ZXing.QrCode;

namespace GameEngine.Utils
{
    /// <summary>
    /// 二维码功能基于第三方库ZXing实现
    /// 原链接https://github.com/zxing/zxing
    /// </summary>
    public class ZXingUtils
    {
        static string _lastEncodeText = string.Empty;
        static Texture2D encoded;
        static Texture2D cropped;

        /// <summary>
        /// Returns width times height pixels rendering the text as a QR code.
        /// </summary>
        static Color32[] Encode(string textForEncoding, int width, int height)
        {
            var writer = new BarcodeWriter
            {
                Format = BarcodeFormat.QR_CODE,
                Options = new QrCodeEncodingOptions
                {
                    Height = height,
                    Width = width
                }
            };
            return writer.Write(textForEncoding);
        }

        /// <summary> 根据文字生成二维码图片 </summary>
        public static Texture2D GetLastBuildTextureByText(string textForEncoding)
        {
            // One texture object serves every text, so a texture returned earlier changes when a
            // different text is encoded.
            if (textForEncoding == _lastEncodeText && cropped != null)
                return cropped;

            if (encoded == null)
                encoded = new Texture2D(256, 256);

            var color32 = Encode(textForEncoding, encoded.width, encoded.height);
            encoded.SetPixels32(color32);
            encoded.Apply();

            int sidewidth = 30;
            int upwidth = 30;

            if (cropped == null)
            {
                int width = encoded.width - sidewidth * 2;
                int height = encoded.height - upwidth * 2;
                cropped = new Texture2D(width, height);
            }
            
            var pixels = encoded.GetPixels32();
            Color32[] croppedPixels = cropped.GetPixels32();
            for (int i = 0;i < cropped.height;i++)
            {
                for (int j=0;j < cropped.width;j++)
                {
                    int croppedIndex = i * cropped.width + j;
                    // Skips upwidth full rows and sidewidth columns: for i = 0 and j = 0 the
                    // source index is 30 + 256 × 30 = 7710.
                    int index = sidewidth + i * encoded.width+ j+ encoded.width* upwidth;
                    croppedPixels[croppedIndex] = pixels[index];
                }
            }
            cropped.SetPixels32(croppedPixels);
            cropped.Apply();

            // Destroyed on every call, so the next call that encodes creates it again.
            Object.Destroy(encoded);
            encoded = null;
            _lastEncodeText = textForEncoding;
            return cropped;
        }
    }
}
