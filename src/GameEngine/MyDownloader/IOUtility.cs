using System;
using System.IO;
using UnityEngine;

namespace GameEngine.MyDownloader
{
	/// <summary>
	/// Converts between bool values and the strings "Yes" and "No".
	/// </summary>
	public static class BoolFormatter
	{
		private const string Yes = "Yes";
		private const string No = "No";

		public static bool FromString(string s)
		{
			// Anything other than exactly "Yes", including "yes" or null, gives false.
			if (s == Yes)
				return true;

			return false;
		}

		/// <summary>
		/// a nicer ToString
		/// </summary>
		/// <returns>If true, returns "Yes", else "No".</returns>
		public static string ToString(bool v)
		{
			if (v == true)
				return Yes;

			return No;
		}
	}

	/// <summary>
	/// Some util functions for path 
	/// </summary>
	public static class PathHelper
	{
		public static string separate = "/";

		public static string dataPath = Application.dataPath;
		public static string persistentPath = Application.persistentDataPath;

		public static string resPath = FileUtils.resRoot;

		/// <summary>
		/// Ensures that path ends with the directory separator char, so we know, that it is a path.
		/// </summary>
		public static string GetWithBackslash(string path)
		{
			// DirectorySeparatorChar is '\' on Windows and '/' elsewhere, unlike the fixed "/" in
			// separate.
			if (!path.EndsWith(Path.DirectorySeparatorChar.ToString()))
			{
				path += Path.DirectorySeparatorChar;
			}

			return path;
		}
	}

	/// <summary>
	/// This class provides static function to shorten a timespan string (in days, hours, minutes and seconds.)
	/// </summary>
	public static class TimeSpanFormatter
	{
		/// <summary>
		/// Converts timespan into a "?" or "XXX days YY:MM:SS" forma
		/// </summary>
		public static string ToString(TimeSpan ts)
		{
			// MaxValue stands for an unknown span and is shown as "?".
			if (ts == TimeSpan.MaxValue)
			{
				return "?";
			}
			var tsString = ts.ToString();
			// Cuts the fractional seconds at a '.' after the last ':', e.g. "00:01:05.2500000" becomes
			// "00:01:05"; the '.' of "1.02:03:04" separates the days and stays.
			int fractionIndex = tsString.LastIndexOf('.');
			if (fractionIndex > tsString.LastIndexOf(':'))
				return tsString.Remove(fractionIndex);

			return tsString;
		}
	}
}
