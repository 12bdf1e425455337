using System;
using System.IO;
using System.Collections;
using Pathfinding.Ionic.Zip;
using GameEngine.Utils;
using System.Collections.Generic;

namespace GameEngine.MyDownloader
{

	public class ZipUtils
	{
		public static int unzip_state = 0;
		public static Dictionary<int, string> zipFileDict = null;

		
		public static int unzip_num_per_frame = 5;
		public static void SetZipFilePath(int packId, string path)
		{
			if (zipFileDict == null)
			{
				zipFileDict = new Dictionary<int, string>();
			}
			zipFileDict[packId] = path;
		}

		static void onUnzipError(string msg)
		{
			Logger.Error(msg, new object[0]);
			unzip_state = -1;
		}

		static bool IsUnderRoot(string root, string path)
		{
			string rootFull = Path.GetFullPath(root + "/");
			string pathFull = Path.GetFullPath(path);
			return pathFull.StartsWith(rootFull, StringComparison.Ordinal);
		}
		//按照指定的Id解压文件
		public static IEnumerator UnzipFile(int packageId)
		{
			string fileName = zipFileDict[packageId];
			string unzipPath = FileUtils.packResRoot;
			Logger.Info(string.Format("UnzipFile packageId {0},{1} ", packageId, fileName), new object[0]);
			Logger.Info(string.Format("unzipPath  {0}", unzipPath), new object[0]);
			int file_num = 0;
			int unzip_num = 0;
			unzip_state = 0;
			ZipInputStream s = null;
			try
			{
				s = new ZipInputStream(File.OpenRead(fileName));
			}
			catch (Exception ex)
			{
				onUnzipError("read zip file failed: " + ex.ToString());
				yield break;
			}
			if (s == null)
			{
				onUnzipError("ZipInputStream is null " + fileName);
				yield break;
			}
			if (s.CanRead == false)
			{
				s.Close();
				onUnzipError("ZipInputStream CanRead is false " + fileName);
				yield break;
			}
			if (s.Length == 0)
			{
				s.Close();
				onUnzipError("ZipInputStream Length is 0 " + fileName);
				yield break;
			}
			ZipEntry theEntry;
			while ((theEntry = s.GetNextEntry()) != null)
			{
				unzip_state = 1;
				string directoryName = string.Empty;
				string pathToDirectory = string.Empty;
				string entryFileName = Path.GetFileName(theEntry.FileName);
				if (entryFileName != String.Empty)
				{
					bool entryInRoot;
					try
					{
						entryInRoot = IsUnderRoot(unzipPath, unzipPath + "/" + theEntry.FileName);
					}
					catch (Exception)
					{
						entryInRoot = false;
					}
					if (!entryInRoot)
					{
						s.Close();
						onUnzipError("zip entry outside unzip dir: " + theEntry.FileName);
						yield break;
					}
					directoryName = Path.GetDirectoryName(unzipPath + "/" + theEntry.FileName);
					pathToDirectory = Path.GetDirectoryName(unzipPath + "/" + theEntry.FileName);
					try
					{
#if UNITY_IPHONE
						UnityEngine.iOS.Device.SetNoBackupFlag(pathToDirectory);
#endif
						//如果解压缩目录不存在则先创建目录
						if (!Directory.Exists(directoryName))
						{
							Directory.CreateDirectory(directoryName);
						}

					}
					catch (Exception ex)
					{
						s.Close();
						onUnzipError("create dir failed: " + ex.ToString() + pathToDirectory);
						yield break;
					}
#if UNITY_IPHONE
				UnityEngine.iOS.Device.SetNoBackupFlag(directoryName);
#endif
					string savePathName = unzipPath + "/" + theEntry.FileName;
					if (!File.Exists(savePathName))
					{
						FileStream streamWriter = null;
						try
						{
							streamWriter = File.Create(savePathName);
							int size = 2048;
							byte[] data = new byte[2048];
							while (true)
							{
								size = s.Read(data, 0, data.Length);
								if (size > 0)
								{
									streamWriter.Write(data, 0, size);
								}
								else
								{
									break;
								}
							}
							streamWriter.Close();
						}
						catch (Exception ex)
						{
							// A half-written file would count as unzipped next time: close and drop it.
							if (streamWriter != null)
							{
								streamWriter.Close();
								File.Delete(savePathName);
							}
							s.Close();
							onUnzipError("unzip file failed: " + ex.ToString() + savePathName);
							yield break;
						}
#if UNITY_IPHONE
						UnityEngine.iOS.Device.SetNoBackupFlag(savePathName);
#endif
					}
					file_num++;
					unzip_num++;
					//防止文件数目达到上百，导致卡顿
					if (unzip_num > unzip_num_per_frame)
					{
						unzip_num = 0;
						yield return null;
					}
				}
			}
			s.Close();


			if (DriverInfo.instance.localPackInfo != null)
			{
				DriverInfo.instance.localPackInfo.SetPackLoaded(packageId);
				DriverInfo.instance.saveNewLoaclPackageInfo();
				unzip_state = 2;// 执行记录的也表明已经解压成功，可以再下一个包中继续解压文件
				Logger.Info(string.Format("Save packageId {0} ", packageId), new object[0]);
			}
			else
			{
				unzip_state = 2;
			}
			yield return null;
		}
	}

}
