/*
 * Resolves standard-specific support folders from ProgramInformation.Standard. The settings folder
 * is created on demand.
 */
using TelbeRen.DormeDor.Base;
using System;

namespace TelbeRen.FrameGeneratorWpfBase
{
	public static class SupportDirectories
	{
		public static string ProgramData => Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
		public static string AppData => Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

		public static string Settings
		{
			get
			{
				// The folder is checked and created on every read, so callers can write into it
				// right away; Pattern below does no such creation.
				var path = VFDirectories.Settings(ProgramInformation.Standard);
				if (!System.IO.Directory.Exists(path))
				{
					System.IO.Directory.CreateDirectory(path);
				}
				return path;
			}
		}

		public static string Pattern
		{
			get
			{
				return VFDirectories.Pattern(ProgramInformation.Standard);
			}
		}
	}
}
