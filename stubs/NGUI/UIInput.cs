// Stand-in for NGUI's UIInput with this project's native soft-keyboard additions (statics set by JavaMrg).
using System;
using UnityEngine;

public class UIInput : MonoBehaviour
{
    public enum SoftKBType { HalfType, SystemType }

    public delegate char OnValidate(string text, int charIndex, char addedChar);

    // Shows the native half keyboard; its argument list is what JavaMrg.showHalfKB hands to Java.
    public static Action<string[]> ShowHalfKBAction;
    public static UIInput curIMEInput;
    public static string imeText = string.Empty;
    public static bool isIuputing;
    public static bool isSend;

    public string value { get; set; } = string.Empty;

    // A click reported by the native box: the input takes the text typed there.
    public void OnImeClick(int x, int y)
    {
        if (imeText != null) value = imeText;
    }
}
