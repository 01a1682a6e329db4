/*
 * Writes text to a new .txt file in a folder under the user's Templates directory and opens it
 * with its associated program.
 */
using System;
using System.IO;
using System.Diagnostics;

namespace CYVETO.WinControls.Utils
{
	public class LogPreview
	{
		public LogPreview()
		{
		}


		public static void Show(string retezec, string fileName)
		{
			string dirLoc = Environment.GetFolderPath(Environment.SpecialFolder.Templates) + "\\LanbeVanTemp\\";
			if (!Directory.Exists(dirLoc))
				Directory.CreateDirectory(dirLoc);

			int duplicity = 1;
			string fileLoc = dirLoc + fileName + ".txt";
			// Taken names get a counter: protokol.txt, then protokol_1.txt, protokol_2.txt and so
			// on.
			while (File.Exists(fileLoc))
			{
				fileLoc = dirLoc + fileName + "_" + duplicity + ".txt";
				duplicity++;
			}

			StreamWriter writer = File.CreateText(fileLoc);
        
			writer.Write(retezec);
			writer.Close();

			Process.Start(fileLoc);
		}

		public static void Show(string retezec)
		{
			Show(retezec, "protokol");
		}
	}
}
